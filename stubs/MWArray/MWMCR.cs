// Stand-in for the MATLAB Runtime's MWArray assembly, which runs the component's M-functions on GNU Octave.
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using MathWorks.MATLAB.NET.Arrays;

namespace MathWorks.MATLAB.NET.Utility
{
  /// <summary>
  /// The runtime instance of one component: it holds the component's M files and runs its
  /// M-functions, one octave-cli process per call.
  /// </summary>
  public class MWMCR
  {
    #region Constructors

    /// <summary>
    /// Unpacks the component's M files into a folder of its own.
    /// </summary>
    /// <param name="componentId">The component's id; not needed here.</param>
    /// <param name="ctfFilePath">The folder of the component's assembly; not needed here.</param>
    /// <param name="embeddedCtfStream">The embedded ctf, a zip archive of the component's M files.</param>
    /// <param name="isLibrary">Whether the component is a library; not needed here.</param>
    public MWMCR(string componentId, string ctfFilePath, Stream embeddedCtfStream, bool isLibrary)
    {
      mFilesPath= Directory.CreateTempSubdirectory("MWMCR").FullName;
      AppDomain.CurrentDomain.ProcessExit += (sender, e) => Directory.Delete(mFilesPath, true);
      ZipFile.ExtractToDirectory(embeddedCtfStream, mFilesPath);
    }


    #endregion Constructors

    #region Properties

    /// <summary>
    /// True: the stand-in runtime needs no start of its own.
    /// </summary>
    public static bool MCRAppInitialized
    {
      get { return true; }
    }


    #endregion Properties

    #region Methods

    /// <summary>
    /// Runs an M-function for its first output.
    /// </summary>
    /// <param name="functionName">The M-function's name.</param>
    /// <param name="argsIn">Its inputs.</param>
    /// <returns>Its first output.</returns>
    public MWArray EvaluateFunction(string functionName, params MWArray[] argsIn)
    {
      return EvaluateFunction(1, functionName, argsIn)[0];
    }


    /// <summary>
    /// Runs an M-function for the given number of outputs.
    /// </summary>
    /// <param name="numArgsOut">The number of outputs to ask for.</param>
    /// <param name="functionName">The M-function's name.</param>
    /// <param name="argsIn">Its inputs.</param>
    /// <returns>Its outputs.</returns>
    public MWArray[] EvaluateFunction(int numArgsOut, string functionName, params MWArray[] argsIn)
    {
      MWArray[] argsOut= null;
      EvaluateFunction(functionName, numArgsOut, ref argsOut, argsIn);
      return argsOut;
    }


    /// <summary>
    /// Runs an M-function in octave-cli. Octave's own output goes to this process's console;
    /// the outputs come back through a file: per output a line "char" or "double" and a line
    /// of its character codes or numbers, or after an error a line "error" and its message.
    /// </summary>
    /// <param name="functionName">The M-function's name.</param>
    /// <param name="numArgsOut">The number of outputs to ask for.</param>
    /// <param name="argsOut">Set to its outputs.</param>
    /// <param name="argsIn">Its inputs.</param>
    /// <exception cref="ApplicationException">The M code raised an error, or Octave is missing.</exception>
    public void EvaluateFunction(string functionName, int numArgsOut, ref MWArray[] argsOut,
                                 MWArray[] argsIn)
    {
      string resultFile= Path.GetTempFileName();
      string call= functionName + "(in{:});";
      if (numArgsOut > 0)
      {
        call= "out = cell(1, " + numArgsOut + "); [out{:}] = " + call;
      }
      string code=
        "addpath(" + new MWCharArray(mFilesPath).ToOctave() + ");" +
        "fid = fopen(" + new MWCharArray(resultFile).ToOctave() + ", 'w');" +
        "in = {" + string.Join(", ", argsIn.Select(a => a.ToOctave())) + "};" +
        "try;" + call +
        "  for k = 1:" + numArgsOut + ";" +
        "    if ischar(out{k}); fprintf(fid, 'char\\n'); fprintf(fid, '%d ', double(out{k}));" +
        "    else; fprintf(fid, 'double\\n'); fprintf(fid, '%.17g ', double(out{k})); end;" +
        "    fprintf(fid, '\\n');" +
        "  end;" +
        "catch err; fprintf(fid, 'error\\n%s', err.message); end;" +
        "fclose(fid);";

      ProcessStartInfo startInfo= new ProcessStartInfo("octave-cli");
      foreach (string arg in new[] { "--norc", "--quiet", "--no-history", "--eval", code })
      {
        startInfo.ArgumentList.Add(arg);
      }
      try
      {
        using (Process octave= Process.Start(startInfo))
        {
          octave.WaitForExit();
        }
      }
      catch (Win32Exception)
      {
        File.Delete(resultFile);
        throw new ApplicationException("GNU Octave must be installed: octave-cli was not found");
      }

      string[] lines= File.ReadAllLines(resultFile);
      File.Delete(resultFile);
      if (lines.Length > 0 && lines[0] == "error")
      {
        throw new ApplicationException(string.Join("\n", lines.Skip(1)));
      }
      argsOut= new MWArray[numArgsOut];
      for (int k= 0; k < numArgsOut; k++)
      {
        double[] values= lines[2 * k + 1].Split(' ', StringSplitOptions.RemoveEmptyEntries)
                                         .Select(v => double.Parse(v, CultureInfo.InvariantCulture))
                                         .ToArray();
        argsOut[k]= lines[2 * k] == "char"
                      ? new MWCharArray(new string(values.Select(v => (char)v).ToArray()))
                      : new MWNumericArray(values);
      }
    }


    /// <summary>
    /// Returns once no figure window of the component is open: each call's Octave process
    /// has ended before the call returns, so none is.
    /// </summary>
    public void WaitForFiguresToDie()
    {
    }


    #endregion Methods

    #region Class Members

    private readonly string mFilesPath;

    #endregion Class Members
  }
}
