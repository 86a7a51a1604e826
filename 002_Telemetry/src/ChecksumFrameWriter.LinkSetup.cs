using System;
namespace Telemetry
{
public partial class ChecksumFrameWriter : BaseLogger
{
protected override void WritePayload(byte[] data)
{
// An empty payload produces no frame and no trace output.
if (data.Length != 0)
{
// The frame length is the payload length plus a fixed overhead from the table. Every offset below
// must fit inside that total, or the writes throw IndexOutOfRangeException.
var frame = new byte[data.Length + DataReader.ReadInt(5580)];
ulong checksum = ComputeChecksum(data);
frame[DataReader.ReadInt(5584)] = (byte)DataReader.ReadInt(5588);
frame[DataReader.ReadInt(5592)] = (byte)DataReader.ReadInt(5596);
frame[DataReader.ReadInt(5600)] = (byte)DataReader.ReadInt(5604);
frame[DataReader.ReadInt(5608)] = (byte)DataReader.ReadInt(5612);
frame[DataReader.ReadInt(5616)] = (byte)DataReader.ReadInt(5620);
frame[DataReader.ReadInt(5624)] = (byte)DataReader.ReadInt(5628);
// The length is an int, so GetBytes yields 4 bytes in machine byte order, which is little-endian
// on x86/x64 Windows.
Array.Copy(BitConverter.GetBytes(data.Length), DataReader.ReadInt(5632), frame, DataReader.ReadInt(5636), DataReader.ReadInt(5640));
Array.Copy(data, DataReader.ReadInt(5644), frame, DataReader.ReadInt(5648), data.Length);
// The destination offset is shifted by data.Length, so the checksum always starts right after the
// payload. GetBytes of a ulong yields 8 bytes in machine byte order, and only the count read here
// is copied.
Array.Copy(BitConverter.GetBytes(checksum), DataReader.ReadInt(5652), frame, DataReader.ReadInt(5656) + data.Length, DataReader.ReadInt(5660));
// The end marker sits after the checksum and, like it, moves with the payload length.
frame[data.Length + DataReader.ReadInt(5664)] = (byte)DataReader.ReadInt(5668);
Logger2.Write(frame);
if (ConnectionInfo.Flags2.LogTraffic)
{
TracePayload(data);
}
}
}
protected override string ResolveLabel()
{
return Logger.DefaultLabel;
}
protected override void ReleaseResources()
{
CloseConnection();
}
/// <summary>
/// The per-byte table value is recomputed bit by bit on every call and not cached, so the cost
/// grows with payload length times the bit loop count.
/// </summary>
ulong ComputeChecksum(byte[] data)
{
ulong tableValue;
ulong crc = (ulong)DataReader.ReadInt(5672);
for (int index = DataReader.ReadInt(5676); index < data.Length; index += DataReader.ReadInt(5692))
{
long shifted = (long)(crc >> DataReader.ReadInt(5680)) & DataReader.ReadInt(5684);
tableValue = ShiftChecksum((int)((long)(crc ^ data[index]) & DataReader.ReadInt(5688)));
crc = (ulong)shifted ^ tableValue;
}
return crc;
}
ulong ShiftChecksum(int value)
{
ulong result = (ulong)value;
for (int bit = DataReader.ReadInt(5696); bit > DataReader.ReadInt(5716); bit -= DataReader.ReadInt(5712))
{
if (((long)result & DataReader.ReadInt(5700)) != 0L)
{
// When the tested bit is set, the value is shifted and XORed with SessionTimeout, so every
// checksum depends on that member's value.
result = (result >> DataReader.ReadInt(5704)) ^ SessionTimeout;
}
else
{
result >>= DataReader.ReadInt(5708);
}
}
return result;
}
/// <summary>
/// Each command is sent only if the previous one succeeded, so the first failure skips the rest.
/// The extra commands run only in one Mode value.
/// </summary>
protected bool ValidateState()
{
string command = StringTable.GetString(12691);
bool ok = ReadNamedValue(command, DataReader.ReadInt(5400) != 0);
if ((int)Mode == DataReader.ReadInt(5404))
{
if (ok)
{
if (ConnectionInfo.Flags2.Extra.PrimaryOption == 0)
{
command = StringTable.GetString(12732);
}
else
{
command = StringTable.GetString(12795);
}
ok = ReadNamedValue(command, DataReader.ReadInt(5408) != 0);
}
if (ok)
{
if (ConnectionInfo.Flags2.Extra.Format == DataReader.ReadInt(5412))
{
command = StringTable.GetString(12860);
}
else if (ConnectionInfo.Flags2.Extra.Format == DataReader.ReadInt(5416))
{
command = StringTable.GetString(12913);
}
else if (ConnectionInfo.Flags2.Extra.Format == DataReader.ReadInt(5420))
{
command = StringTable.GetString(12966);
}
else if (ConnectionInfo.Flags2.Extra.Format == DataReader.ReadInt(5424))
{
command = StringTable.GetString(13019);
}
else
{
command = StringTable.GetString(13074);
}
ok = ReadNamedValue(command, DataReader.ReadInt(5428) != 0);
}
if (ok)
{
if (ConnectionInfo.Flags2.Extra.SecondaryOption == 0)
{
command = StringTable.GetString(13127);
}
else
{
command = StringTable.GetString(13192);
}
ok = ReadNamedValue(command, DataReader.ReadInt(5432) != 0);
}
}
return ok;
}
public override bool Apply(bool saveResponse)
{
bool result = DataReader.ReadInt(5436) != 0;
// IsBusy is set for the duration of the call and put back to its earlier value before returning.
bool wasBusy = IsBusy;
IsBusy = DataReader.ReadInt(5440) != 0;
if ((int)ConnectionInfo.Flags2.Phase == DataReader.ReadInt(5444))
{
string command;
if (result && (int)ConnectionInfo.Flags2.Extra.Code == 0)
{
command = StringTable.GetString(13265) + ConnectionInfo.Flags2.Identifier;
result = ReadNamedValue(command, DataReader.ReadInt(5448) != 0);
}
if (result && (int)ConnectionInfo.Flags2.Extra.Code == 0)
{
command = StringTable.GetString(13312) + ConnectionInfo.Flags2.Extra.FirstParameter + StringTable.GetString(65) + ConnectionInfo.Flags2.Extra.SecondParameter;
result = ReadNamedValue(command, DataReader.ReadInt(5452) != 0);
}
if (result && (int)ConnectionInfo.Flags2.Extra.Code == 0)
{
command = StringTable.GetString(13375);
result = ReadNamedValue(command, DataReader.ReadInt(5456) != 0);
}
result = Evaluate();
}
else if ((int)ConnectionInfo.Flags2.Phase == DataReader.ReadInt(5460))
{
result = Evaluate();
}
// The response is stored only when the caller asks for it.
if (saveResponse)
{
SaveResponse((CorrectionFlags)DataReader.ReadInt(5464));
}
IsBusy = wasBusy;
return result;
}
public override bool Evaluate()
{
if ((int)ConnectionInfo.Flags2.Phase == DataReader.ReadInt(5468))
{
bool ok = DataReader.ReadInt(5472) != 0;
string command;
if ((int)ConnectionInfo.LinkType == DataReader.ReadInt(5476))
{
if (ok)
{
string modeName;
if ((int)ConnectionInfo.Flags2.Mode == DataReader.ReadInt(5480))
{
modeName = StringTable.GetString(11303);
}
else if ((int)ConnectionInfo.Flags2.Mode == DataReader.ReadInt(5484))
{
modeName = StringTable.GetString(13422);
}
else if ((int)ConnectionInfo.Flags2.Mode == DataReader.ReadInt(5488))
{
modeName = StringTable.GetString(11312);
}
else if ((int)ConnectionInfo.Flags2.Mode == DataReader.ReadInt(5492))
{
modeName = StringTable.GetString(11323);
}
else if ((int)ConnectionInfo.Flags2.Mode == DataReader.ReadInt(5496))
{
modeName = StringTable.GetString(11330);
}
else if ((int)ConnectionInfo.Flags2.Mode == DataReader.ReadInt(5500))
{
modeName = StringTable.GetString(3270);
}
else if ((int)ConnectionInfo.Flags2.Mode == DataReader.ReadInt(5504))
{
modeName = StringTable.GetString(11345);
}
else
{
modeName = StringTable.GetString(11362);
}
command = StringTable.GetString(11373) + modeName;
ok = ReadNamedValue(command, DataReader.ReadInt(5508) != 0);
}
if (ok)
{
command = StringTable.GetString(11219);
ok = ReadNamedValue(command, DataReader.ReadInt(5512) != 0);
}
}
if (ok && (int)ConnectionInfo.LinkType == DataReader.ReadInt(5516))
{
GetStoredCount();
// The longer timeout applies only to this one command and is restored right after it.
Logger2.SetTimeout(DataReader.ReadInt(5520));
command = StringTable.GetString(13441);
ok = ReadNamedValue(command, DataReader.ReadInt(5524) != 0);
Logger2.RestoreTimeout();
}
if (ok)
{
command = StringTable.GetString(11270);
ok = ReadNamedValue(command, DataReader.ReadInt(5528) != 0);
}
return ok;
}
if ((int)ConnectionInfo.Flags2.Phase == DataReader.ReadInt(5532))
{
// The state is captured before FinishLoad, so SaveResponse follows the state this method was
// entered with.
bool wasEnabled = Enabled;
if (Enabled)
{
FinishLoad();
}
Refresh();
string response = ExtractValue();
if (wasEnabled)
{
SaveResponse((CorrectionFlags)DataReader.ReadInt(5536));
}
return ParseResponse(response);
}
return DataReader.ReadInt(5540) != 0;
}
public override void Refresh()
{
if ((int)ConnectionInfo.Flags2.Phase == DataReader.ReadInt(5544))
{
ReadNamedValue(StringTable.GetString(11892), DataReader.ReadInt(5548) != 0);
return;
}
if ((int)ConnectionInfo.Flags2.Phase == DataReader.ReadInt(5552))
{
ResetState();
}
}
public override bool IsComplete()
{
if ((int)ConnectionInfo.Flags2.Phase == DataReader.ReadInt(5556))
{
// Two stored-count values are accepted as complete, and the first value has its own fixed result.
if (GetStoredCount() != DataReader.ReadInt(5560))
{
return GetStoredCount() == DataReader.ReadInt(5564);
}
return DataReader.ReadInt(5568) != 0;
}
if ((int)ConnectionInfo.Flags2.Phase == DataReader.ReadInt(5572))
{
return CheckReady();
}
return DataReader.ReadInt(5576) != 0;
}
}
}
