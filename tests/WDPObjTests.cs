using System;
using System.IO;
using System.Linq;
using MathWorks.MATLAB.NET.Arrays;
using Xunit;

namespace WDPPreProcessing.Tests
{
  /// <summary>
  /// Runs WDP through WDPObj, as a user does, on a WAV file of each test's own: a 1 kHz carrier
  /// whose amplitude follows a slow, known modulation.
  /// </summary>
  public class WDPObjTests : IDisposable
  {
    #region Tests

    /// <summary>
    /// All eight inputs: the envelope goes to TempWav, the Tx data file beside it, and Eq Nf and
    /// Eq Nb beside the waveform.
    /// </summary>
    [Fact]
    public void WDPStoresEnvelopeTxDataAndEqValues()
    {
      string waveformFile= MakeWaveform();
      string tempFolder= Directory.CreateDirectory(Path.Combine(folder, "temp")).FullName;
      string tempWav= Path.Combine(tempFolder, "envelope.wav");
      string txDataFile= Path.Combine(folder, "txdata.bin");
      File.WriteAllText(txDataFile, "0101");

      using WDPObj wdp= new WDPObj();
      MWArray result= wdp.WDP(new MWCharArray("WDP.exe"), new MWCharArray(waveformFile),
                              new MWCharArray(txDataFile), new MWCharArray(tempWav),
                              new MWNumericArray(3.25), new MWNumericArray(-7),
                              new MWNumericArray(1e6), new MWCharArray("radar"));

      double[] envelope= ((MWNumericArray)result).ToVector();
      double[] stored= ReadWav(tempWav);
      Assert.Equal(SampleRate, stored.Length);
      Assert.Equal(SampleRate, envelope.Length);
      for (int i= SampleRate / 20; i < SampleRate - SampleRate / 20; i++)
      {
        Assert.InRange(stored[i], Modulation(i) - 0.01, Modulation(i) + 0.01);
        Assert.InRange(envelope[i], stored[i] - 0.001, stored[i] + 0.001);
      }
      Assert.Equal("0101", File.ReadAllText(Path.Combine(tempFolder, "txdata.bin")));
      Assert.Equal("3.25", File.ReadAllText(Path.Combine(folder, "EqNf.txt")).Trim());
      Assert.Equal("-7", File.ReadAllText(Path.Combine(folder, "EqNb.txt")).Trim());
    }


    /// <summary>
    /// The standard and the argsOut interfaces return the envelope and store nothing; no figure
    /// is left open afterwards.
    /// </summary>
    [Fact]
    public void StandardInterfacesReturnTheEnvelopeOnly()
    {
      string waveformFile= MakeWaveform();

      using WDPObj wdp= new WDPObj();
      MWArray[] outputs= wdp.WDP(1, new MWCharArray("WDP.exe"), new MWCharArray(waveformFile));
      MWArray[] argsOut= null;
      wdp.WDP(1, ref argsOut, new MWArray[] { new MWCharArray("WDP.exe"), new MWCharArray(waveformFile) });
      wdp.WaitForFiguresToDie();

      double[] envelope= ((MWNumericArray)outputs[0]).ToVector();
      Assert.Equal(SampleRate, envelope.Length);
      Assert.InRange(envelope.Max(), 0.79, 0.81);
      Assert.Equal(envelope, ((MWNumericArray)argsOut[0]).ToVector());
      Assert.Equal(new[] { waveformFile }, Directory.GetFiles(folder));
    }


    /// <summary>
    /// Without a waveform file, or with an empty one, WDP raises its error.
    /// </summary>
    [Fact]
    public void WDPWithoutWaveformFileThrows()
    {
      using WDPObj wdp= new WDPObj();
      Assert.Equal("Waveform file must be given", Assert.ThrowsAny<Exception>(() => wdp.WDP()).Message);
      Assert.Equal("Waveform file must be given",
                   Assert.ThrowsAny<Exception>(() => wdp.WDP(new MWCharArray("WDP.exe"), new MWCharArray(""))).Message);
    }


    #endregion Tests

    #region Helpers

    /// <summary>
    /// The carrier's known amplitude at sample i.
    /// </summary>
    private static double Modulation(int i)
    {
      return 0.5 + 0.3 * Math.Sin(2 * Math.PI * 2 * i / SampleRate);
    }


    /// <summary>
    /// Writes one second of the modulated carrier as a 16-bit mono WAV file.
    /// </summary>
    private string MakeWaveform()
    {
      string fileName= Path.Combine(folder, "waveform.wav");
      using BinaryWriter writer= new BinaryWriter(File.Create(fileName));
      writer.Write("RIFF"u8);
      writer.Write(36 + 2 * SampleRate);
      writer.Write("WAVEfmt "u8);
      writer.Write(16);
      writer.Write((short)1);
      writer.Write((short)1);
      writer.Write(SampleRate);
      writer.Write(2 * SampleRate);
      writer.Write((short)2);
      writer.Write((short)16);
      writer.Write("data"u8);
      writer.Write(2 * SampleRate);
      for (int i= 0; i < SampleRate; i++)
      {
        writer.Write((short)Math.Round(32767 * Modulation(i) * Math.Sin(2 * Math.PI * 1000 * i / SampleRate)));
      }
      return fileName;
    }


    /// <summary>
    /// Reads the samples of a 16-bit mono WAV file.
    /// </summary>
    private static double[] ReadWav(string fileName)
    {
      byte[] bytes= File.ReadAllBytes(fileName);
      int data= bytes.AsSpan().IndexOf("data"u8) + 8;
      return Enumerable.Range(0, (bytes.Length - data) / 2)
                       .Select(i => BitConverter.ToInt16(bytes, data + 2 * i) / 32768.0)
                       .ToArray();
    }


    /// <summary>
    /// Removes the test's folder.
    /// </summary>
    public void Dispose()
    {
      Directory.Delete(folder, true);
    }


    #endregion Helpers

    #region Class Members

    private const int SampleRate= 8000;
    private readonly string folder= Directory.CreateTempSubdirectory("WDPTests").FullName;

    #endregion Class Members
  }
}
