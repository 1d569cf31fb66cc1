using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using MathWorks.MATLAB.NET.Arrays;
using MathWorks.MATLAB.NET.Utility;

#if SHARED
[assembly: MlApplicationAssemblyAttribute()]
#endif

namespace WDPPreProcessing
{
  /// <summary>
  /// The WDPObj class provides a CLS compliant, MWArray interface to the M-functions
  /// contained in the files:
  /// <newpara></newpara>
  /// C:\work for release 12 and fix\WDP_12\radar recordings\Post_vendor_screening\WDPPreProcessing.m
  /// <newpara></newpara>
  /// </summary>
  public class WDPObj : IDisposable
  {
    #region Constructors

    /// <summary internal= "true">
    /// The static constructor instantiates and initializes the MATLAB Common Runtime instance.
    /// </summary>
    static WDPObj()
    {
      if (MWMCR.MCRAppInitialized)
      {
        Assembly assembly= Assembly.GetExecutingAssembly();

        string ctfFilePath= assembly.Location;

        int lastDelimiter= ctfFilePath.LastIndexOf(Path.DirectorySeparatorChar);

        ctfFilePath= ctfFilePath.Remove(lastDelimiter, (ctfFilePath.Length - lastDelimiter));

        string ctfFileName = "WDPPreProcessing.ctf";

        Stream embeddedCtfStream = null;

        String[] resourceStrings = assembly.GetManifestResourceNames();

        foreach (String resourceName in resourceStrings)
        {
          if (resourceName.Contains(ctfFileName))
          {
            embeddedCtfStream = assembly.GetManifestResourceStream(resourceName);
            break;
          }
        }
        mcr = new MWMCR("",
                        ctfFilePath, embeddedCtfStream, true);
      }
      else
      {
        throw new ApplicationException("MWArray assembly could not be initialized");
      }
    }


    /// <summary>
    /// Constructs a new instance of the WDPObj class.
    /// </summary>
    public WDPObj()
    {
    }


    #endregion Constructors

    #region Finalize

    /// <summary internal= "true">
    /// Class destructor called by the CLR garbage collector.
    /// </summary>
    ~WDPObj()
    {
      Dispose(false);
    }


    /// <summary>
    /// Frees the native resources associated with this object
    /// </summary>
    public void Dispose()
    {
      Dispose(true);

      GC.SuppressFinalize(this);
    }


    /// <summary internal= "true">
    /// Internal dispose function
    /// </summary>
    /// <param name="disposing">Indicating whether free both managed and unmanaged resources or
    ///                         managed resources only.</param>
    protected virtual void Dispose(bool disposing)
    {
      if (! disposed)
      {
        disposed= true;
      }
    }


    #endregion Finalize

    #region Methods

    /// <summary>
    /// Provides a single output, 0-input interface to the WDP M-function.
    /// </summary>
    /// <returns>An MWArray containing the first output argument.</returns>
    ///
    public MWArray WDP()
    {
      return mcr.EvaluateFunction("WDP", new MWArray[]{});
    }


    /// <summary>
    /// Provides a single output, 1-input interface to the WDP M-function.
    /// </summary>
    /// <param name="ExeFile">Input argument #1</param>
    /// <returns>An MWArray containing the first output argument.</returns>
    ///
    public MWArray WDP(MWArray ExeFile)
    {
      return mcr.EvaluateFunction("WDP", ExeFile);
    }


    /// <summary>
    /// Provides a single output, 2-input interface to the WDP M-function.
    /// </summary>
    /// <param name="ExeFile">Input argument #1</param>
    /// <param name="WaveformFile">Input argument #2</param>
    /// <returns>An MWArray containing the first output argument.</returns>
    ///
    public MWArray WDP(MWArray ExeFile, MWArray WaveformFile)
    {
      return mcr.EvaluateFunction("WDP", ExeFile, WaveformFile);
    }


    /// <summary>
    /// Provides a single output, 3-input interface to the WDP M-function.
    /// </summary>
    /// <param name="ExeFile">Input argument #1</param>
    /// <param name="WaveformFile">Input argument #2</param>
    /// <param name="TxDataFile">Input argument #3</param>
    /// <returns>An MWArray containing the first output argument.</returns>
    ///
    public MWArray WDP(MWArray ExeFile, MWArray WaveformFile, MWArray TxDataFile)
    {
      return mcr.EvaluateFunction("WDP", ExeFile, WaveformFile, TxDataFile);
    }


    /// <summary>
    /// Provides a single output, 4-input interface to the WDP M-function.
    /// </summary>
    /// <param name="ExeFile">Input argument #1</param>
    /// <param name="WaveformFile">Input argument #2</param>
    /// <param name="TxDataFile">Input argument #3</param>
    /// <param name="TempWav">Input argument #4</param>
    /// <returns>An MWArray containing the first output argument.</returns>
    ///
    public MWArray WDP(MWArray ExeFile, MWArray WaveformFile, MWArray TxDataFile, 
                       MWArray TempWav)
    {
      return mcr.EvaluateFunction("WDP", ExeFile, WaveformFile, TxDataFile, TempWav);
    }


    /// <summary>
    /// Provides a single output, 5-input interface to the WDP M-function.
    /// </summary>
    /// <param name="ExeFile">Input argument #1</param>
    /// <param name="WaveformFile">Input argument #2</param>
    /// <param name="TxDataFile">Input argument #3</param>
    /// <param name="TempWav">Input argument #4</param>
    /// <param name="EqNf">Input argument #5</param>
    /// <returns>An MWArray containing the first output argument.</returns>
    ///
    public MWArray WDP(MWArray ExeFile, MWArray WaveformFile, MWArray TxDataFile, 
                       MWArray TempWav, MWArray EqNf)
    {
      return mcr.EvaluateFunction("WDP", ExeFile, WaveformFile, TxDataFile, TempWav, EqNf);
    }


    /// <summary>
    /// Provides a single output, 6-input interface to the WDP M-function.
    /// </summary>
    /// <param name="ExeFile">Input argument #1</param>
    /// <param name="WaveformFile">Input argument #2</param>
    /// <param name="TxDataFile">Input argument #3</param>
    /// <param name="TempWav">Input argument #4</param>
    /// <param name="EqNf">Input argument #5</param>
    /// <param name="EqNb">Input argument #6</param>
    /// <returns>An MWArray containing the first output argument.</returns>
    ///
    public MWArray WDP(MWArray ExeFile, MWArray WaveformFile, MWArray TxDataFile, 
                       MWArray TempWav, MWArray EqNf, MWArray EqNb)
    {
      return mcr.EvaluateFunction("WDP", ExeFile, WaveformFile, TxDataFile, TempWav, EqNf, 
                                  EqNb);
    }


    /// <summary>
    /// Provides a single output, 7-input interface to the WDP M-function.
    /// </summary>
    /// <param name="ExeFile">Input argument #1</param>
    /// <param name="WaveformFile">Input argument #2</param>
    /// <param name="TxDataFile">Input argument #3</param>
    /// <param name="TempWav">Input argument #4</param>
    /// <param name="EqNf">Input argument #5</param>
    /// <param name="EqNb">Input argument #6</param>
    /// <param name="SymbolRate">Input argument #7</param>
    /// <returns>An MWArray containing the first output argument.</returns>
    ///
    public MWArray WDP(MWArray ExeFile, MWArray WaveformFile, MWArray TxDataFile, 
                       MWArray TempWav, MWArray EqNf, MWArray EqNb, MWArray SymbolRate)
    {
      return mcr.EvaluateFunction("WDP", ExeFile, WaveformFile, TxDataFile, TempWav, EqNf, 
                                  EqNb, SymbolRate);
    }


    /// <summary>
    /// Provides a single output, 8-input interface to the WDP M-function.
    /// </summary>
    /// <param name="ExeFile">Input argument #1</param>
    /// <param name="WaveformFile">Input argument #2</param>
    /// <param name="TxDataFile">Input argument #3</param>
    /// <param name="TempWav">Input argument #4</param>
    /// <param name="EqNf">Input argument #5</param>
    /// <param name="EqNb">Input argument #6</param>
    /// <param name="SymbolRate">Input argument #7</param>
    /// <param name="Usage">Input argument #8</param>
    /// <returns>An MWArray containing the first output argument.</returns>
    ///
    public MWArray WDP(MWArray ExeFile, MWArray WaveformFile, MWArray TxDataFile, 
                       MWArray TempWav, MWArray EqNf, MWArray EqNb, MWArray SymbolRate, 
                       MWArray Usage)
    {
      return mcr.EvaluateFunction("WDP", ExeFile, WaveformFile, TxDataFile, TempWav, EqNf, 
                                  EqNb, SymbolRate, Usage);
    }


    /// <summary>
    /// Provides the standard 0-input interface to the WDP M-function.
    /// </summary>
    /// <param name="numArgsOut">The number of output arguments </param>
    /// supplied to this function. For example, set numArgsOut to 3 if
    /// you want this function to return 3 outputs: [a,b,c] = ....
    /// <returns>Array of MWArray output arguments.</returns>
    ///
    public MWArray[] WDP(int numArgsOut)
    {
      return mcr.EvaluateFunction(numArgsOut, "WDP", new MWArray[]{});
    }


    /// <summary>
    /// Provides the standard 1-input interface to the WDP M-function.
    /// </summary>
    /// <param name="numArgsOut">The number of output arguments </param>
    /// supplied to this function. For example, set numArgsOut to 3 if
    /// you want this function to return 3 outputs: [a,b,c] = ....
    /// <param name="ExeFile">Input argument #1</param>
    /// <returns>Array of MWArray output arguments.</returns>
    ///
    public MWArray[] WDP(int numArgsOut, MWArray ExeFile)
    {
      return mcr.EvaluateFunction(numArgsOut, "WDP", ExeFile);
    }


    /// <summary>
    /// Provides the standard 2-input interface to the WDP M-function.
    /// </summary>
    /// <param name="numArgsOut">The number of output arguments </param>
    /// supplied to this function. For example, set numArgsOut to 3 if
    /// you want this function to return 3 outputs: [a,b,c] = ....
    /// <param name="ExeFile">Input argument #1</param>
    /// <param name="WaveformFile">Input argument #2</param>
    /// <returns>Array of MWArray output arguments.</returns>
    ///
    public MWArray[] WDP(int numArgsOut, MWArray ExeFile, MWArray WaveformFile)
    {
      return mcr.EvaluateFunction(numArgsOut, "WDP", ExeFile, WaveformFile);
    }


    /// <summary>
    /// Provides the standard 3-input interface to the WDP M-function.
    /// </summary>
    /// <param name="numArgsOut">The number of output arguments </param>
    /// supplied to this function. For example, set numArgsOut to 3 if
    /// you want this function to return 3 outputs: [a,b,c] = ....
    /// <param name="ExeFile">Input argument #1</param>
    /// <param name="WaveformFile">Input argument #2</param>
    /// <param name="TxDataFile">Input argument #3</param>
    /// <returns>Array of MWArray output arguments.</returns>
    ///
    public MWArray[] WDP(int numArgsOut, MWArray ExeFile, MWArray WaveformFile, 
                         MWArray TxDataFile)
    {
      return mcr.EvaluateFunction(numArgsOut, "WDP", ExeFile, WaveformFile, TxDataFile);
    }


    /// <summary>
    /// Provides the standard 4-input interface to the WDP M-function.
    /// </summary>
    /// <param name="numArgsOut">The number of output arguments </param>
    /// supplied to this function. For example, set numArgsOut to 3 if
    /// you want this function to return 3 outputs: [a,b,c] = ....
    /// <param name="ExeFile">Input argument #1</param>
    /// <param name="WaveformFile">Input argument #2</param>
    /// <param name="TxDataFile">Input argument #3</param>
    /// <param name="TempWav">Input argument #4</param>
    /// <returns>Array of MWArray output arguments.</returns>
    ///
    public MWArray[] WDP(int numArgsOut, MWArray ExeFile, MWArray WaveformFile, 
                         MWArray TxDataFile, MWArray TempWav)
    {
      return mcr.EvaluateFunction(numArgsOut, "WDP", ExeFile, WaveformFile, TxDataFile, 
                                  TempWav);
    }


    /// <summary>
    /// Provides the standard 5-input interface to the WDP M-function.
    /// </summary>
    /// <param name="numArgsOut">The number of output arguments </param>
    /// supplied to this function. For example, set numArgsOut to 3 if
    /// you want this function to return 3 outputs: [a,b,c] = ....
    /// <param name="ExeFile">Input argument #1</param>
    /// <param name="WaveformFile">Input argument #2</param>
    /// <param name="TxDataFile">Input argument #3</param>
    /// <param name="TempWav">Input argument #4</param>
    /// <param name="EqNf">Input argument #5</param>
    /// <returns>Array of MWArray output arguments.</returns>
    ///
    public MWArray[] WDP(int numArgsOut, MWArray ExeFile, MWArray WaveformFile, 
                         MWArray TxDataFile, MWArray TempWav, MWArray EqNf)
    {
      return mcr.EvaluateFunction(numArgsOut, "WDP", ExeFile, WaveformFile, TxDataFile, 
                                  TempWav, EqNf);
    }


    /// <summary>
    /// Provides the standard 6-input interface to the WDP M-function.
    /// </summary>
    /// <param name="numArgsOut">The number of output arguments </param>
    /// supplied to this function. For example, set numArgsOut to 3 if
    /// you want this function to return 3 outputs: [a,b,c] = ....
    /// <param name="ExeFile">Input argument #1</param>
    /// <param name="WaveformFile">Input argument #2</param>
    /// <param name="TxDataFile">Input argument #3</param>
    /// <param name="TempWav">Input argument #4</param>
    /// <param name="EqNf">Input argument #5</param>
    /// <param name="EqNb">Input argument #6</param>
    /// <returns>Array of MWArray output arguments.</returns>
    ///
    public MWArray[] WDP(int numArgsOut, MWArray ExeFile, MWArray WaveformFile, 
                         MWArray TxDataFile, MWArray TempWav, MWArray EqNf, MWArray EqNb)
    {
      return mcr.EvaluateFunction(numArgsOut, "WDP", ExeFile, WaveformFile, TxDataFile, 
                                  TempWav, EqNf, EqNb);
    }


    /// <summary>
    /// Provides the standard 7-input interface to the WDP M-function.
    /// </summary>
    /// <param name="numArgsOut">The number of output arguments </param>
    /// supplied to this function. For example, set numArgsOut to 3 if
    /// you want this function to return 3 outputs: [a,b,c] = ....
    /// <param name="ExeFile">Input argument #1</param>
    /// <param name="WaveformFile">Input argument #2</param>
    /// <param name="TxDataFile">Input argument #3</param>
    /// <param name="TempWav">Input argument #4</param>
    /// <param name="EqNf">Input argument #5</param>
    /// <param name="EqNb">Input argument #6</param>
    /// <param name="SymbolRate">Input argument #7</param>
    /// <returns>Array of MWArray output arguments.</returns>
    ///
    public MWArray[] WDP(int numArgsOut, MWArray ExeFile, MWArray WaveformFile, 
                         MWArray TxDataFile, MWArray TempWav, MWArray EqNf, MWArray EqNb, 
                         MWArray SymbolRate)
    {
      return mcr.EvaluateFunction(numArgsOut, "WDP", ExeFile, WaveformFile, TxDataFile, 
                                  TempWav, EqNf, EqNb, SymbolRate);
    }


    /// <summary>
    /// Provides the standard 8-input interface to the WDP M-function.
    /// </summary>
    /// <param name="numArgsOut">The number of output arguments </param>
    /// supplied to this function. For example, set numArgsOut to 3 if
    /// you want this function to return 3 outputs: [a,b,c] = ....
    /// <param name="ExeFile">Input argument #1</param>
    /// <param name="WaveformFile">Input argument #2</param>
    /// <param name="TxDataFile">Input argument #3</param>
    /// <param name="TempWav">Input argument #4</param>
    /// <param name="EqNf">Input argument #5</param>
    /// <param name="EqNb">Input argument #6</param>
    /// <param name="SymbolRate">Input argument #7</param>
    /// <param name="Usage">Input argument #8</param>
    /// <returns>Array of MWArray output arguments.</returns>
    ///
    public MWArray[] WDP(int numArgsOut, MWArray ExeFile, MWArray WaveformFile, 
                         MWArray TxDataFile, MWArray TempWav, MWArray EqNf, MWArray EqNb, 
                         MWArray SymbolRate, MWArray Usage)
    {
      return mcr.EvaluateFunction(numArgsOut, "WDP", ExeFile, WaveformFile, TxDataFile, 
                                  TempWav, EqNf, EqNb, SymbolRate, Usage);
    }


    /// <summary>
    /// Provides an interface for the WDP M-function in which the input and output
    /// arguments are specified as an array of MWArrays.
    /// </summary>
    /// <remarks>
    /// <para>
    /// This method will allocate and return by reference the output argument
    /// array.</para>
    /// <para>
    /// M-Documentation as follows:
    ///   WDP: Sets RF, Tx Data, Eq Nf and Eq Nb
    ///   The RF env will be computed and stored in temp waveform path specified. Similarly,
    ///   Tx Data. Waveform file must be given.
    ///   Tx Data is optional.
    ///   Eq Nf and Eq Nb if provided will be stored in the same directory as the waveform
    ///   file.
    /// </para>
    /// </remarks>
    /// <param name="numArgsOut">The number of output arguments to return.</param>
    /// <param name="argsOut">Array of MWArray output arguments.</param>
    /// <param name="argsIn">Array of MWArray input arguments.</param>
    ///
    public void WDP(int numArgsOut, ref MWArray[] argsOut, MWArray[] argsIn)
    {
      mcr.EvaluateFunction("WDP", numArgsOut, ref argsOut, argsIn);
    }


    /// <summary>
    /// This method will cause a MATLAB figure window to behave like a modal dialog box.
    /// The method will not return until all the figure windows associated with this
    /// component have been closed.
    /// </summary>
    /// <remarks>
    /// An example of when this method is needed is when the main method
    /// of a .NET assembly would otherwise end while figures are still open.
    /// </remarks>
    ///
    public void WaitForFiguresToDie()
    {
      mcr.WaitForFiguresToDie();
    }



    #endregion Methods

    #region Class Members

    private static MWMCR mcr= null; 
    private bool disposed= false;

    #endregion Class Members
  }
}
