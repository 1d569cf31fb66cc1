function RFEnv = WDP(ExeFile, WaveformFile, TxDataFile, TempWav, EqNf, EqNb, SymbolRate, Usage)
%WDP: Sets RF, Tx Data, Eq Nf and Eq Nb
%  The RF env will be computed and stored in temp waveform path specified. Similarly,
%  Tx Data. Waveform file must be given.
%  Tx Data is optional.
%  Eq Nf and Eq Nb if provided will be stored in the same directory as the waveform
%  file.

if nargin < 2 || isempty(WaveformFile)
  error('Waveform file must be given');
end

% The RF envelope is the magnitude of the analytic signal, a column per channel:
% keep DC (and Nyquist), double the positive frequencies, drop the negative ones.
[x, fs] = audioread(WaveformFile);
n = size(x, 1);
h = zeros(n, 1);
h(1) = 1;
if mod(n, 2) == 0
  h(2:n/2) = 2;
  h(n/2 + 1) = 1;
else
  h(2:(n + 1)/2) = 2;
end
RFEnv = abs(ifft(fft(x) .* repmat(h, 1, size(x, 2))));

if nargin >= 4 && ~isempty(TempWav)
  audiowrite(TempWav, RFEnv, fs);
  if ~isempty(TxDataFile)
    [~, name, ext] = fileparts(TxDataFile);
    copyfile(TxDataFile, fullfile(fileparts(TempWav), [name ext]));
  end
end

WaveformDir = fileparts(WaveformFile);
if nargin >= 5 && ~isempty(EqNf)
  StoreValue(fullfile(WaveformDir, 'EqNf.txt'), EqNf);
end
if nargin >= 6 && ~isempty(EqNb)
  StoreValue(fullfile(WaveformDir, 'EqNb.txt'), EqNb);
end
end

function StoreValue(FileName, Value)
%StoreValue: Writes Value, a number or text, to the text file FileName.
fid = fopen(FileName, 'w');
fprintf(fid, '%s\n', num2str(Value, 15));
fclose(fid);
end
