using System;
using System.Globalization;
using System.Linq;
using MathWorks.MATLAB.NET.Arrays;

namespace WDPPreProcessing.Example
{
  /// <summary>
  /// Runs WDP on the inputs given on the command line:
  /// ExeFile WaveformFile [TxDataFile TempWav EqNf EqNb SymbolRate Usage].
  /// EqNf, EqNb and SymbolRate go in as numbers, the others, and any empty argument, as text.
  /// </summary>
  public static class Program
  {
    #region Methods

    /// <summary>
    /// Prints the number of envelope samples and its peak, or WDP's error.
    /// </summary>
    /// <param name="args">WDP's inputs, in their order.</param>
    /// <returns>0, or 1 after an error.</returns>
    public static int Main(string[] args)
    {
      try
      {
        MWArray[] argsIn= new MWArray[args.Length];
        for (int i= 0; i < args.Length; i++)
        {
          bool isNumber= i >= 4 && i <= 6 && args[i].Length > 0;
          argsIn[i]= isNumber ? new MWNumericArray(double.Parse(args[i], CultureInfo.InvariantCulture))
                              : new MWCharArray(args[i]);
        }

        MWArray[] argsOut= null;
        using (WDPObj wdp= new WDPObj())
        {
          wdp.WDP(1, ref argsOut, argsIn);
        }

        double[] envelope= ((MWNumericArray)argsOut[0]).ToVector();
        Console.WriteLine("Envelope samples: {0}, peak: {1}", envelope.Length, envelope.Max());
        return 0;
      }
      catch (Exception e)
      {
        Console.Error.WriteLine(e.Message);
        return 1;
      }
    }


    #endregion Methods
  }
}
