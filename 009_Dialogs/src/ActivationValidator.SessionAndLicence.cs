/*
 * Overrides session-channel hooks to query the channel through Log.TryConfigure and send commands
 * through ReadField, taking every literal string and number from StringTable and ValueTable by id.
 * The query methods share one pattern. Each sets Marker, sends a request ending in
 * Separators.Delimiter, finds a key in the response and cuts out the text after it with
 * TrimAtSeparator. IsActive3 and LastValue are set in Initialize and ApplyState and cleared in
 * Reset2. CurrentState is set by LoadState and checked by the command methods before they send
 * anything. When IsActive3 is set, several methods call CheckSettings instead of sending their own
 * command.
 */
using System;

namespace Dialogs
{
public partial class ActivationValidator : SessionChannel
{
public override void Initialize(string name,
            DateTime date,
            short code)
{
base.Initialize(name,date,code);
// Keeps the name in LastValue so ProcessAmount can later prefix it to its request.
IsActive3=ValueTable.GetInt(28812)!=0;
LastValue=name;
}
public override string ReadValue()
{
string result="";
Marker=StringTable.Get(28698);
if(Log!=null)
{
string response;
if(Log.TryConfigure(StringTable.Get(28765)+Separators.Delimiter,out response))
{
// The result stays empty when Log is null, the request fails, or the key is not found at or beyond
// the table threshold.
int index=response.IndexOf(StringTable.Get(28820));
if(index>=ValueTable.GetInt(28816))
{
response=response.Substring(index+ValueTable.GetInt(28820));
result=TrimAtSeparator(response);
}
}
}
return result;
}
public override void SetStatusCode(short status)
{
string message;
// The first matching status id picks the message. Any status that matches none of them gets the
// default message in the final branch.
if(status==ValueTable.GetInt(28824))
{
message=StringTable.Get(24245);
}else if(status==ValueTable.GetInt(28828))
{
message=StringTable.Get(24250);
}else if(status==ValueTable.GetInt(28832))
{
message=StringTable.Get(24255);
}else if(status==ValueTable.GetInt(28836))
{
message=StringTable.Get(28895);
}else if(status==ValueTable.GetInt(28840))
{
message=StringTable.Get(28902);
}else if(status==ValueTable.GetInt(28844))
{
message=StringTable.Get(28909);
}else if(status==ValueTable.GetInt(28848))
{
message=StringTable.Get(23351);
}else if(status==ValueTable.GetInt(28852))
{
message=StringTable.Get(23358);
}else if(status==ValueTable.GetInt(28856))
{
message=StringTable.Get(23367);
}else
{
message=StringTable.Get(23376);
}
string command=StringTable.Get(28916)
+message;
bool sent=ReadField(command,ValueTable.GetInt(28860)!=0);
}
public override void ApplyState(bool active,
            string value,
            out bool result)
{
base.ApplyState(active,value,out result);
LastValue=value;
IsActive3=active;
// When active, only one command is sent and result keeps the value the base call gave it.
if(IsActive3)
{
string command=StringTable.Get(28971);
bool accepted=ReadField(command,ValueTable.GetInt(28864)!=0);
return;
}
if(ActivationState.ProductFlags.IsEnabled)
{
CheckSettings();
string request=StringTable.Get(29024)
+value;
ReadField(request,ValueTable.GetInt(28868)!=0);
// The level from ActivationState is turned into a status message and sent as its own command.
SetStatusCode(ActivationState.ProductFlags.Level);
if(CurrentState==OnOffState.On)
{
request=StringTable.Get(29081);
bool accepted=ReadField(request,ValueTable.GetInt(28876)!=0);
}
request=StringTable.Get(29140);
string reply;
bool confirmed=ReadField(request,ValueTable.GetInt(28880)!=0,ValueTable.GetInt(28884)!=0,
ValueTable.GetInt(28888)!=0,out reply);
// If the confirming read fails, result is overwritten from the table and Reset2 clears IsActive3
// and LastValue again.
if(!confirmed)
{
result=ValueTable.GetInt(28892)!=0;
Reset2();
}
}
}
public override void Reset2()
{
// CheckSettings runs only when inactive, and the command only when CurrentState is Off. The base
// reset runs before this class clears its own fields.
if(!IsActive3)
{
CheckSettings();
}
if(CurrentState==OnOffState.Off)
{
string command=StringTable.Get(25143);
bool result=ReadField(command,ValueTable.GetInt(28900)!=0);
}
base.Reset2();
IsActive3=ValueTable.GetInt(28904)!=0;
LastValue="";
}
public override bool ProcessAmount(string text,
            short code,
            double amount)
{
// If the base rejects the amount, nothing is sent and the table fallback below is returned.
if(base.ProcessAmount(text,code,amount))
{
bool result=ValueTable.GetInt(28908)!=0;
// The amount is scaled by a table factor and formatted with a table format string before it is
// appended to the command.
string command=StringTable.Get(23383)
+(amount*ValueTable.GetDouble(28912)).ToString(StringTable.Get(21228));
bool sent=ReadField(command,ValueTable.GetInt(28920)!=0);
if(IsActive3)
{
CheckSettings();
string reply=LastValue;
// Both LastValue and text are cut to table-defined substrings when they exceed their limits, which
// keeps the combined request bounded.
if(reply.Length>ValueTable.GetInt(28924))
{
reply=reply.Substring(ValueTable.GetInt(28928),ValueTable.GetInt(28932));
}
if(text.Length>ValueTable.GetInt(28936))
{
text=text.Substring(ValueTable.GetInt(28940),ValueTable.GetInt(28944));
}
command=StringTable.Get(29024)
+reply+text;
bool accepted=ReadField(command,ValueTable.GetInt(28948)!=0);
command=StringTable.Get(29140);
string answer;
result=ReadField(command,ValueTable.GetInt(28952)!=0,ValueTable.GetInt(28956)!=0,ValueTable.GetInt(28960)!=0,out answer);
}else if(CurrentState==OnOffState.On)
{
command=StringTable.Get(29199);
result=ReadField(command,ValueTable.GetInt(28968)!=0);
}
return result;
}
return ValueTable.GetInt(28972)!=0;
}
public override void WriteAmount(string text,
            double amount)
{
// In every branch the base WriteAmount still runs afterwards.
if(IsActive3)
{
CheckSettings();
}else if(CurrentState==OnOffState.On)
{
string command=StringTable.Get(29260);
ReadField(command,ValueTable.GetInt(28980)!=0);
command=StringTable.Get(29319)
+text;
bool sent=ReadField(command,ValueTable.GetInt(28984)!=0);
}
base.WriteAmount(text,amount);
}
public override void ReportPending()
{
if(IsActive3)
{
CheckSettings();
}else if(CurrentState==OnOffState.On)
{
string command=StringTable.Get(29380);
bool accepted=ReadField(command,ValueTable.GetInt(28992)!=0);
}
base.ReportPending();
}
public override bool IsReadable
{
get{
return IsArchived;}
}
public override bool IsRunning
{
get{
return IsDeleted;}
}
public override bool TryParseRange(out long first,out long last)
{
// Returns fixed table values without querying the channel.
last=ValueTable.GetInt(28996);
first=ValueTable.GetInt(29000);
return ValueTable.GetInt(29004)!=0;
}
public virtual void LoadState()
{
// Starting from Off means any failed lookup or check leaves the state Off.
CurrentState=OnOffState.Off;
Marker=StringTable.Get(29443);
if(Log!=null)
{
string response;
if(Log.TryConfigure(StringTable.Get(29512)+Separators.Delimiter,out response))
{
int index=response.IndexOf(StringTable.Get(29569));
if(index>=ValueTable.GetInt(29012))
{
response=response.Substring(index+ValueTable.GetInt(29016));
response=TrimAtSeparator(response);
if(response.Length>=ValueTable.GetInt(29020))
{
// A number is parsed only when the character at a table position equals a table code.
if(response[ValueTable.GetInt(29024)]==ValueTable.GetInt(29028))
{
double version=NumberParser.ParseDouble(response.Substring(ValueTable.GetInt(29032),ValueTable.GetInt(29036)));
if(version>=ValueTable.GetDouble(29040))
{
CurrentState=OnOffState.On;
}
// IsVerified equals the table flag when the version is below the second threshold, and its
// negation otherwise.
IsVerified=(version<ValueTable.GetDouble(29052))==(ValueTable.GetInt(29060)!=0);
}
}
}
}
}
}
public override bool TryRestoreDate()
{
// The date is only restored while EndedAt's year equals a table value. Otherwise the method
// returns at the end without querying.
if(EndedAt.Year==ValueTable.GetInt(29064))
{
try{
Marker=StringTable.Get(29646);
if(Log!=null)
{
string response;
if(Log.TryConfigure(StringTable.Get(29661)+Separators.Delimiter,out response))
{
int index=response.IndexOf(Marker);
if(index>=ValueTable.GetInt(29068))
{
// The cut starts at Marker itself rather than after it, so Marker heads the first split part.
response=response.Substring(index);
string[] parts=response.Split(new char[]{(char)ValueTable.GetInt(29080)});
if(parts.Length>ValueTable.GetInt(29084))
{
if(parts[ValueTable.GetInt(29088)].Length>ValueTable.GetInt(29092))
{
if(parts[ValueTable.GetInt(29096)].Length>ValueTable.GetInt(29100))
{
if(parts[ValueTable.GetInt(29104)].Length>ValueTable.GetInt(29108))
{
int year=NumberParser.ParseInt(parts[ValueTable.GetInt(29112)]);
int month=NumberParser.ParseInt(parts[ValueTable.GetInt(29116)]);
int day=NumberParser.ParseInt(parts[ValueTable.GetInt(29120)]);
// An out-of-range year, month or day makes the DateTime constructor throw.
EndedAt=new DateTime(year,month,day);
return ValueTable.GetInt(29124)!=0;
}
}
}
}
return ValueTable.GetInt(29128)!=0;
}
return ValueTable.GetInt(29132)!=0;
}
}
return ValueTable.GetInt(29136)!=0;
}finally{
// Clears Marker on every exit, including returns and exceptions from parsing or building the date.
Marker="";
}
}
return ValueTable.GetInt(29140)!=0;
}
protected override bool TryMatchToken(string token)
{
bool result=ValueTable.GetInt(29144)!=0;
try
{
Marker=StringTable.Get(29686);
if(Log!=null)
{
string response;
// The token is embedded in the request. A match requires a key string beyond a table index, and
// then the expiry date is re-read.
if(Log.TryConfigure(StringTable.Get(29729)+token+Separators.Delimiter,out response))
{
if(response.IndexOf(StringTable.Get(7234))>ValueTable.GetInt(29148))
{
ReadExpiryDate();
result=ValueTable.GetInt(29152)!=0;
}
}
}
}finally{
Marker="";
}
return result;
}
protected override void ReadExpiryDate()
{
// The base reads first, and this override may then replace StartedAt and IsTemporary.
base.ReadExpiryDate();
Marker=StringTable.Get(29762);
if(Log!=null)
{
string response;
if(Log.TryConfigure(StringTable.Get(29819)
+Separators.Delimiter,out response))
{
int index=response.IndexOf(StringTable.Get(29864));
if(index>=ValueTable.GetInt(29156))
{
response=response.Substring(index+ValueTable.GetInt(29160));
response=TrimAtSeparator(response);
// A sentinel string or a response of the wrong length leaves StartedAt as the base set it.
if(response!=StringTable.Get(9898)
&&response.Length==ValueTable.GetInt(29164))
{
// Year, month and day come from fixed table positions within the trimmed response.
int year=NumberParser.ParseInt(response.Substring(ValueTable.GetInt(29168),ValueTable.GetInt(29172)));
int month=NumberParser.ParseInt(response.Substring(ValueTable.GetInt(29176),ValueTable.GetInt(29180)));
int day=NumberParser.ParseInt(response.Substring(ValueTable.GetInt(29184),ValueTable.GetInt(29188)));
IsTemporary=ValueTable.GetInt(29192)!=0;
StartedAt=new DateTime(year,month,day);
}
}
}
}
}
public string GetPayload()
{
Marker=StringTable.Get(29929);
string result="";
if(Log!=null)
{
string response;
if(Log.TryConfigure(StringTable.Get(29988)
+Separators.Delimiter,out response))
{
int index=response.IndexOf(StringTable.Get(30035));
if(index>=ValueTable.GetInt(29196))
{
response=response.Substring(index+ValueTable.GetInt(29200));
result=TrimAtSeparator(response);
}
}
}
return result;
}
public int ReadCount()
{
// The table default is returned whenever the count cannot be found in the response.
int result=ValueTable.GetInt(29204);
Marker=StringTable.Get(30102);
if(Log!=null)
{
string response;
if(Log.TryConfigure(StringTable.Get(30151)
+Separators.Delimiter,out response))
{
int index=response.IndexOf(StringTable.Get(30188));
if(index>=ValueTable.GetInt(29208))
{
response=response.Substring(index+ValueTable.GetInt(29212));
response=TrimAtSeparator(response);
result=NumberParser.ParseInt(response);
}
}
}
return result;
}
}
}
