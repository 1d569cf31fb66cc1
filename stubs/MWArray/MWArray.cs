// Stand-in for the MATLAB Runtime's MWArray assembly, which runs the component's M-functions on GNU Octave.
using System.Globalization;
using System.Linq;

namespace MathWorks.MATLAB.NET.Arrays
{
  /// <summary>
  /// A value passed to or returned from an M-function.
  /// </summary>
  public abstract class MWArray
  {
    #region Methods

    /// <summary internal= "true">
    /// The Octave expression that makes this value.
    /// </summary>
    internal abstract string ToOctave();

    #endregion Methods
  }


  /// <summary>
  /// Text, an Octave char array.
  /// </summary>
  public class MWCharArray : MWArray
  {
    #region Constructors

    /// <summary>
    /// Constructs a char array holding the given text.
    /// </summary>
    /// <param name="text">The text; empty text is an empty char array.</param>
    public MWCharArray(string text)
    {
      this.text= text;
    }


    #endregion Constructors

    #region Methods

    /// <summary>
    /// Returns the text held.
    /// </summary>
    public override string ToString()
    {
      return text;
    }


    /// <summary internal= "true">
    /// Written by character codes, so that no character of the text needs quoting.
    /// </summary>
    internal override string ToOctave()
    {
      return "char([" + string.Join(" ", text.Select(c => ((int)c).ToString(CultureInfo.InvariantCulture))) + "])";
    }


    #endregion Methods

    #region Class Members

    private readonly string text;

    #endregion Class Members
  }


  /// <summary>
  /// Numbers, an Octave row vector of doubles (a scalar when it holds one).
  /// </summary>
  public class MWNumericArray : MWArray
  {
    #region Constructors

    /// <summary>
    /// Constructs a numeric array holding the given numbers.
    /// </summary>
    /// <param name="values">The numbers, in column order.</param>
    public MWNumericArray(params double[] values)
    {
      this.values= values;
    }


    #endregion Constructors

    #region Methods

    /// <summary>
    /// Returns the numbers held, in column order.
    /// </summary>
    public double[] ToVector()
    {
      return values;
    }


    /// <summary internal= "true">
    /// Written in round-trip form.
    /// </summary>
    internal override string ToOctave()
    {
      return "[" + string.Join(" ", values.Select(v => v.ToString("R", CultureInfo.InvariantCulture))) + "]";
    }


    #endregion Methods

    #region Class Members

    private readonly double[] values;

    #endregion Class Members
  }
}
