/*
 * Turns text chunks from a receiver into typed events. Each of the three public entry methods adds
 * the chunk to a buffer shared across calls and cuts out complete sentences, either at terminator
 * characters or at a marker string. It checks each sentence's XOR checksum, raises RawSentence and
 * dispatches on a type substring to a field parser. The parsers split the sentence into positional
 * fields, check the field count and that the fields they need are non-empty, convert coordinates
 * and angles, and raise one or more events. Indexes, lengths, flags and defaults come from
 * DataReader and type strings from StringTable, so the sentence layout lives in that data. State
 * carried between calls: the buffer, the last fix sentence, a correction age and a switch that
 * picks which sentence kind feeds satellite info.
 */
using System;
using System.Text;
using Dialogs;

namespace Telemetry
{
	/// <summary>
	/// Events are raised on the thread that calls a parse method, before that call returns. The
	/// buffer belongs to the instance, so feeding two unrelated streams into one instance would
	/// splice their partial sentences together.
	/// </summary>
	public class NmeaParser
	{
		/// <summary>
		/// ParseErrorStatistics and ParseDatedPosition fill all four values, taking the horizontal
		/// one as the larger of x and y. ParseVerticalError and ParseHeightError parse one field
		/// into the third parameter and fill the other three from DataReader floats.
		/// </summary>
		public delegate void ErrorStatisticsHandler(float dXRMS, float dYRMS, float dHRMS, float dVRMS);

		/// <summary>
		/// ParseDilutionOfPrecision passes three parsed values plus a flag and value read from
		/// DataReader. ParseDopMagnitude passes a computed horizontal magnitude first and a
		/// computed total last.
		/// </summary>
		public delegate void DilutionOfPrecisionHandler(float dPDOP, float dHDOP, float dVDOP, bool bGDOP, float dGDOP);

		/// <summary>
		/// Shared by Position3D and PositionRaw. ParseFixAndPosition and ParseRawPosition pass
		/// latitude and longitude through DegreesToRadians. ParseDatedPosition scales them by a
		/// ratio of two DataReader doubles instead.
		/// </summary>
		public delegate void Position3DHandler(double dLat, double dLon, double dH);

		public delegate void PositionHandler(double dLat, double dLon);

		/// <summary>
		/// Carries up to four satellites from one sentence. Slots missing from the sentence keep
		/// DataReader defaults, plus the same numbering offset. The two flags let a listener group
		/// the sentences of one multi-sentence set.
		/// </summary>
		public delegate void SatellitesInViewHandler(PrecisionClass type, int iSV1, double dAz1, double dElev1, int iSNR1, int iSV2, double dAz2, double dElev2, int iSNR2, int iSV3, double dAz3, double dElev3, int iSNR3, int iSV4, double dAz4, double dElev4, int iSNR4, bool bFirstGSVSentence, bool bLastGSVSentence);

		public delegate void PositionWithBaseHandler(double dLat, double dLon, double dH, string sBase);

		public delegate void NoDataHandler();

		/// <summary>
		/// The time is UTC. Its date comes from the system clock, except in ParseDatedPosition,
		/// which takes day and month from the sentence.
		/// </summary>
		public delegate void FixHandler(SignalQuality quality, short iAGE, DateTime dt);

		public delegate void CovarianceHandler(double dCovXX, double dCovXY, double dCovXZ, double dCovYY, double dCovYZ, double dCovZZ);

		public delegate void LevelPairHandler(int iLevelA, int iLevelB);

		public delegate void SatellitesUsedHandler(short iUsedSatellites);

		public delegate void ModeIndicatorHandler(string sBase);

		/// <summary>
		/// The angle is in radians. Each bool records whether a status field equalled a particular
		/// StringTable string, not whether the value is usable.
		/// </summary>
		public delegate void VelocityHandler(bool bDirection, double dAngle, bool bSpeed, double dSpeed);

		public delegate void LevelHandler(int iLevel);

		public delegate void SentenceHandler(string sentence);

		/// <summary>
		/// vData is the remainder of the sentence text re-encoded with a DataReader code page.
		/// iBytes is the count parsed from the sentence and is not checked against vData.Length.
		/// </summary>
		public delegate void BinaryMessageHandler(int iMsgGroup, int iMsgType, int iBytes, byte[] vData);

		public delegate void AttitudeHandler(double dPitch, double dRoll, double dTilt, double dOrientation, bool bInterference);

		public delegate void TextMessageHandler(string message);

		public delegate void PositionWithHeightHandler(double dLat, double dLon, double dHeight);

		/// <summary>
		/// Switches which of two sentence types ParseSentencesByMarker sends to ParseSatelliteInfo.
		/// One type is used while this is false, the other while it is true, and a third sentence
		/// type rewrites it. parseAllSentences overrides the switch.
		/// </summary>
		private bool secondarySourceActive;

		/// <summary>
		/// When true, ParseSentencesByMarker lets both gated sentence types through regardless of
		/// secondarySourceActive.
		/// </summary>
		private bool parseAllSentences;

		/// <summary>
		/// When true, ParseFixAndPosition stops raising Position3D and ParseRawPosition becomes
		/// active. Positions then reach listeners through PositionRaw.
		/// </summary>
		private bool rawPositionEnabled;

		/// <summary>
		/// Text received but not yet consumed as a sentence. All three entry methods share it, so
		/// switching entry methods mid-stream carries the other method's leftovers over.
		/// </summary>
		private string buffer;

		/// <summary>
		/// Written by ParseFixAndPosition (only while Position3D has handlers) and by
		/// ParseSatelliteInfo. It holds the whole sentence even when that sentence produced no
		/// position. LastSentenceWithChecksum reads it.
		/// </summary>
		private string lastSentence;

		/// <summary>
		/// The set of characters that end a sentence for the two delimiter-based entry methods. The
		/// constructor builds it.
		/// </summary>
		private char[] terminators;

		/// <summary>
		/// Set by ParseSatelliteInfo and read as the fix age by ParseDatedPosition. The reported
		/// age is therefore as current as the latest satellite-info sentence processed before the
		/// position.
		/// </summary>
		private short correctionAge;

		public event ErrorStatisticsHandler ErrorStatistics;

		public event DilutionOfPrecisionHandler DilutionOfPrecision;

		public event Position3DHandler Position3D;

		/// <summary>
		/// Raised only by ParseRawPosition, and only while rawPositionEnabled is true.
		/// </summary>
		public event Position3DHandler PositionRaw;

		public event PositionHandler Position;

		public event SatellitesInViewHandler SatellitesInView;

		public event PositionWithBaseHandler PositionWithBase;

		/// <summary>
		/// Raised when a position sentence parses but its position fields are empty.
		/// ParseFixAndPosition and ParseDatedPosition then still follow it with FixReceived.
		/// </summary>
		public event NoDataHandler NoData;

		public event FixHandler FixReceived;

		public event CovarianceHandler Covariance;

		public event LevelPairHandler LevelPair;

		public event SatellitesUsedHandler SatellitesUsed;

		public event ModeIndicatorHandler ModeIndicator;

		public event VelocityHandler Velocity;

		public event LevelHandler Level;

		/// <summary>
		/// Raised for each sentence that passes its checksum, after trimming to the start and end
		/// characters, and before any type-specific event.
		/// </summary>
		public event SentenceHandler RawSentence;

		/// <summary>
		/// Receives sentences that failed the checksum, untrimmed, and trimmed sentences whose type
		/// matched no branch.
		/// </summary>
		public event SentenceHandler UnknownSentence;

		public event TextMessageHandler TextMessage;

		public event BinaryMessageHandler BinaryMessage;

		public event AttitudeHandler Attitude;

		public event PositionWithHeightHandler PositionWithHeight;

		/// <summary>
		/// Every initial value comes from DataReader, including the two flags, the starting
		/// correction age and the terminator characters.
		/// </summary>
		public NmeaParser()
		{
			buffer = "";
			secondarySourceActive = DataReader.ReadInt(15836) != 0;
			lastSentence = "";
			parseAllSentences = DataReader.ReadInt(15840) != 0;
			rawPositionEnabled = DataReader.ReadInt(15844) != 0;
			// The array length and both slot indexes are data-driven. Any slot left unassigned
			// holds '\0', which IndexOfAny would then also treat as a terminator.
			char[] endings = new char[DataReader.ReadInt(15848)];
			endings[DataReader.ReadInt(15852)] = (char)DataReader.ReadInt(15856);
			endings[DataReader.ReadInt(15860)] = (char)DataReader.ReadInt(15864);
			terminators = endings;
			correctionAge = (short)DataReader.ReadInt(15868);
		}

		/// <summary>
		/// Cuts sentences at any terminator character and handles the basic set of position,
		/// satellite, DOP, error and velocity types. An exception anywhere, including inside an
		/// event handler, is swallowed and ends this call; the buffer keeps whatever it held at
		/// that point.
		/// </summary>
		public void ParseDelimitedSentences(string data)
		{
			try
			{
				// Earlier leftovers are kept only when longer than the DataReader threshold.
				// Otherwise the new chunk replaces the buffer and the shorter leftover is
				// discarded.
				if (buffer.Length > DataReader.ReadInt(13048))
				{
					buffer += data;
				}
				else
				{
					buffer = data;
				}
				for (int end = buffer.IndexOfAny(terminators); end >= DataReader.ReadInt(13104); end = buffer.IndexOfAny(terminators))
				{
					// The second Substring argument is a length, not an end index. The piece runs
					// for end characters from the configured start position.
					data = buffer.Substring(DataReader.ReadInt(13052), end);
					if (HasValidChecksum(data))
					{
						// When the first start character is absent, IndexOf returns a negative
						// value and the alternate start character is searched instead.
						int start = data.IndexOf((char)DataReader.ReadInt(13056));
						if (start < DataReader.ReadInt(13060))
						{
							start = data.IndexOf((char)DataReader.ReadInt(13064));
						}
						// The sentence is cut at the first occurrence of the end character. If
						// that character is missing, the negative length throws and the catch
						// below ends the call.
						data = data.Substring(start, data.IndexOf((char)DataReader.ReadInt(13068)) - start);
						if (RawSentence != null)
						{
							RawSentence(data);
						}
						string type = data.Substring(DataReader.ReadInt(13072), DataReader.ReadInt(13076));
						// Branches are tested in order and the first match wins. Some handlers
						// accept two type strings, and the four satellite-in-view types differ
						// only in the PrecisionClass passed along.
						if (type == StringTable.GetString(25394) || type == StringTable.GetString(25407))
						{
							ParseFixAndPosition(data);
						}
						else if (type == StringTable.GetString(25420) || type == StringTable.GetString(25433))
						{
							ParsePositionOnly(data);
						}
						else if (type == StringTable.GetString(25446))
						{
							ParseSatellitesInView(data, (PrecisionClass)DataReader.ReadInt(13080));
						}
						else if (type == StringTable.GetString(25459))
						{
							ParseSatellitesInView(data, (PrecisionClass)DataReader.ReadInt(13084));
						}
						else if (type == StringTable.GetString(25472))
						{
							ParseSatellitesInView(data, (PrecisionClass)DataReader.ReadInt(13088));
						}
						else if (type == StringTable.GetString(25485))
						{
							ParseSatellitesInView(data, (PrecisionClass)DataReader.ReadInt(13092));
						}
						else if (type == StringTable.GetString(25498) || type == StringTable.GetString(25511))
						{
							ParseDilutionOfPrecision(data);
						}
						else if (type == StringTable.GetString(25524) || type == StringTable.GetString(25537))
						{
							ParseErrorStatistics(data);
						}
						else if (type == StringTable.GetString(25550))
						{
							ParseVerticalError(data);
						}
						else if (type == StringTable.GetString(25563) || type == StringTable.GetString(25576))
						{
							ParseVelocity(data);
						}
						else if (type == StringTable.GetString(25589))
						{
							ParseHeightError(data);
						}
						else if (UnknownSentence != null)
						{
							UnknownSentence(data);
						}
					}
					else if (UnknownSentence != null)
					{
						UnknownSentence(data);
					}
					// If text remains past the terminator, the buffer drops everything up to end
					// plus a DataReader offset and the loop searches again. Otherwise the buffer
					// is emptied and the loop stops.
					if (buffer.Length > end + DataReader.ReadInt(13096))
					{
						buffer = buffer.Substring(end + DataReader.ReadInt(13100));
						continue;
					}
					buffer = "";
					break;
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Same framing and consumption as ParseDelimitedSentences, with its own DataReader
		/// offsets. It adds position-with-base, covariance, attitude, raw position and binary
		/// message types. The error type handled by ParseHeightError is not dispatched here.
		/// </summary>
		public void ParseDelimitedSentencesExtended(string data)
		{
			try
			{
				if (buffer.Length > DataReader.ReadInt(13108))
				{
					buffer += data;
				}
				else
				{
					buffer = data;
				}
				for (int end = buffer.IndexOfAny(terminators); end >= DataReader.ReadInt(13184); end = buffer.IndexOfAny(terminators))
				{
					data = buffer.Substring(DataReader.ReadInt(13112), end);
					if (HasValidChecksum(data))
					{
						int start = data.IndexOf((char)DataReader.ReadInt(13116));
						if (start < DataReader.ReadInt(13120))
						{
							start = data.IndexOf((char)DataReader.ReadInt(13124));
						}
						data = data.Substring(start, data.IndexOf((char)DataReader.ReadInt(13128)) - start);
						if (RawSentence != null)
						{
							RawSentence(data);
						}
						string type = data.Substring(DataReader.ReadInt(13132), DataReader.ReadInt(13136));
						if (type == StringTable.GetString(25394) || type == StringTable.GetString(25407))
						{
							ParseFixAndPosition(data);
						}
						else if (type == StringTable.GetString(25420) || type == StringTable.GetString(25433))
						{
							ParsePositionOnly(data);
						}
						else if (type == StringTable.GetString(25446))
						{
							ParseSatellitesInView(data, (PrecisionClass)DataReader.ReadInt(13140));
						}
						else if (type == StringTable.GetString(25459))
						{
							ParseSatellitesInView(data, (PrecisionClass)DataReader.ReadInt(13144));
						}
						else if (type == StringTable.GetString(25472))
						{
							ParseSatellitesInView(data, (PrecisionClass)DataReader.ReadInt(13148));
						}
						else if (type == StringTable.GetString(25485))
						{
							ParseSatellitesInView(data, (PrecisionClass)DataReader.ReadInt(13152));
						}
						else if (type == StringTable.GetString(25498) || type == StringTable.GetString(25511))
						{
							ParseDilutionOfPrecision(data);
						}
						else if (type == StringTable.GetString(25524) || type == StringTable.GetString(25537))
						{
							ParseErrorStatistics(data);
						}
						else if (type == StringTable.GetString(25550))
						{
							ParseVerticalError(data);
						}
						else if (type == StringTable.GetString(25602))
						{
							ParsePositionWithBase(data);
						}
						else if (type == StringTable.GetString(25615))
						{
							ParseCovariance(data);
						}
						else if (type == StringTable.GetString(25563) || type == StringTable.GetString(25576))
						{
							ParseVelocity(data);
						}
						else if (type == StringTable.GetString(25628))
						{
							ParseAttitude(data);
						}
						else if (type == StringTable.GetString(25641))
						{
							ParseRawPosition(data);
						}
						else if (type == StringTable.GetString(25654))
						{
							// Binary messages are told apart by a second substring. Each match
							// passes its own DataReader message type. A binary sentence whose
							// inner type matches none of the three is dropped without reaching
							// UnknownSentence.
							type = data.Substring(DataReader.ReadInt(13156), DataReader.ReadInt(13160));
							if (type == StringTable.GetString(25667))
							{
								ParseBinaryMessage(data, DataReader.ReadInt(13164));
							}
							else if (type == StringTable.GetString(25690))
							{
								ParseBinaryMessage(data, DataReader.ReadInt(13168));
							}
							else if (type == StringTable.GetString(25713))
							{
								ParseBinaryMessage(data, DataReader.ReadInt(13172));
							}
						}
						else if (UnknownSentence != null)
						{
							UnknownSentence(data);
						}
					}
					else if (UnknownSentence != null)
					{
						UnknownSentence(data);
					}
					if (buffer.Length > end + DataReader.ReadInt(13176))
					{
						buffer = buffer.Substring(end + DataReader.ReadInt(13180));
						continue;
					}
					buffer = "";
					break;
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Cuts sentences at LicenseFiles.SentenceMarker instead of terminator characters. It
		/// verifies them with HasValidMarkerChecksum and dispatches a partly different set of
		/// types, including the gated satellite-info pair and a second family chosen by another
		/// substring.
		/// </summary>
		public void ParseSentencesByMarker(string data)
		{
			try
			{
				if (buffer.Length > DataReader.ReadInt(13188))
				{
					buffer += data;
				}
				else
				{
					buffer = data;
				}
				int end = buffer.IndexOf(LicenseFiles.SentenceMarker);
				// A marker counts only when the character a DataReader distance before it differs
				// from a configured value. Other occurrences are skipped by searching again from a
				// DataReader step past the rejected one.
				while (end >= DataReader.ReadInt(13196) && buffer[end - DataReader.ReadInt(13200)] != DataReader.ReadInt(13204))
				{
					end = buffer.IndexOf(LicenseFiles.SentenceMarker, end + DataReader.ReadInt(13192));
				}
				while (end >= DataReader.ReadInt(13280))
				{
					data = buffer.Substring(DataReader.ReadInt(13208), end);
					if (HasValidMarkerChecksum(data))
					{
						int start = data.IndexOf((char)DataReader.ReadInt(13212));
						// Unlike the delimiter methods, the end is the last occurrence of the
						// character, so earlier occurrences stay inside the sentence.
						data = data.Substring(start, data.LastIndexOf((char)DataReader.ReadInt(13216)) - start);
						if (RawSentence != null)
						{
							RawSentence(data);
						}
						string type = data.Substring(DataReader.ReadInt(13220), DataReader.ReadInt(13224));
						// When the type matches but the gate is closed, evaluation falls through
						// to the later branches. The sentence may then reach the second-family
						// check and end at UnknownSentence.
						if (type == StringTable.GetString(25394) && (parseAllSentences || !secondarySourceActive))
						{
							ParseSatelliteInfo(data);
						}
						else if (type == StringTable.GetString(25736) && (parseAllSentences || !secondarySourceActive))
						{
							// Receiving this type changes the gate for all later sentences, across
							// calls, until another such sentence arrives or the instance is
							// replaced.
							secondarySourceActive = DataReader.ReadInt(13228) != 0;
						}
						else if (type == StringTable.GetString(25407) && (parseAllSentences || secondarySourceActive))
						{
							ParseSatelliteInfo(data);
						}
						else if (type == StringTable.GetString(25446))
						{
							ParseSatellitesInView(data, (PrecisionClass)DataReader.ReadInt(13232));
						}
						else if (type == StringTable.GetString(25459))
						{
							ParseSatellitesInView(data, (PrecisionClass)DataReader.ReadInt(13236));
						}
						else if (type == StringTable.GetString(25472))
						{
							ParseSatellitesInView(data, (PrecisionClass)DataReader.ReadInt(13240));
						}
						else if (type == StringTable.GetString(25485))
						{
							ParseSatellitesInView(data, (PrecisionClass)DataReader.ReadInt(13244));
						}
						else if (type == StringTable.GetString(25498) || type == StringTable.GetString(25511) || type == StringTable.GetString(25749))
						{
							ParseDilutionOfPrecision(data);
						}
						else if (type == StringTable.GetString(25563) || type == StringTable.GetString(25576))
						{
							ParseVelocity(data);
						}
						else
						{
							// The second family is recognised by a substring at a different
							// position and length from the first type check.
							type = data.Substring(DataReader.ReadInt(13248), DataReader.ReadInt(13252));
							if (type == StringTable.GetString(25762))
							{
								ParseDatedPosition(data);
							}
							else if (type == StringTable.GetString(25785))
							{
								ParseLevelPair(data);
							}
							else if (type == StringTable.GetString(25808))
							{
								ParseLatitudeLongitude(data);
							}
							else if (type == StringTable.GetString(25831))
							{
								ParseTextMessage(data);
							}
							else if (type == StringTable.GetString(25854))
							{
								ParseBinaryMessageAlt(data);
							}
							else if (type == StringTable.GetString(25877))
							{
								ParseDopMagnitude(data);
							}
							else if (UnknownSentence != null)
							{
								UnknownSentence(data);
							}
						}
					}
					else if (UnknownSentence != null)
					{
						UnknownSentence(data);
					}
					if (buffer.Length > end + DataReader.ReadInt(13256))
					{
						buffer = buffer.Substring(end + DataReader.ReadInt(13260));
						// After consuming, the marker search repeats with the same rule of
						// skipping markers preceded by the configured character.
						end = buffer.IndexOf(LicenseFiles.SentenceMarker);
						while (end >= DataReader.ReadInt(13268) && buffer[end - DataReader.ReadInt(13272)] != DataReader.ReadInt(13276))
						{
							end = buffer.IndexOf(LicenseFiles.SentenceMarker, end + DataReader.ReadInt(13264));
						}
						continue;
					}
					buffer = "";
					break;
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Write-only. Takes effect from the next sentence ParseSentencesByMarker processes.
		/// </summary>
		public bool ParseAllSentences
		{
			set
			{
				parseAllSentences = value;
			}
		}

		/// <summary>
		/// Write-only. Affects ParseFixAndPosition and ParseRawPosition from their next call.
		/// </summary>
		public bool RawPositionEnabled
		{
			set
			{
				rawPositionEnabled = value;
			}
		}

		/// <summary>
		/// Needs a minimum field count and three non-empty fields. Latitude and longitude are
		/// scaled by a ratio of two DataReader doubles, height is used as parsed, and the base
		/// field is passed through unchanged. Nothing is parsed without a PositionWithBase handler.
		/// </summary>
		public void ParsePositionWithBase(string sentence)
		{
			if (PositionWithBase != null)
			{
				string[] fields = SplitFields(sentence);
				if (fields.Length >= DataReader.ReadInt(13284))
				{
					if (fields[DataReader.ReadInt(13288)].Length > DataReader.ReadInt(13292) && fields[DataReader.ReadInt(13296)].Length > DataReader.ReadInt(13300) && fields[DataReader.ReadInt(13304)].Length > DataReader.ReadInt(13308))
					{
						double latitude = IntParser.ParseDouble(fields[DataReader.ReadInt(13312)]) * DataReader.ReadDouble(13316) / DataReader.ReadDouble(13324);
						double longitude = IntParser.ParseDouble(fields[DataReader.ReadInt(13332)]) * DataReader.ReadDouble(13336) / DataReader.ReadDouble(13344);
						double height = IntParser.ParseDouble(fields[DataReader.ReadInt(13352)]);
						PositionWithBase(latitude, longitude, height, fields[DataReader.ReadInt(13356)]);
					}
				}
			}
		}

		/// <summary>
		/// Raises Covariance only when the field count is met and all six value fields are
		/// non-empty. The nested checks mean any empty field drops the whole sentence.
		/// </summary>
		public void ParseCovariance(string sentence)
		{
			if (Covariance != null)
			{
				string[] fields = SplitFields(sentence);
				if (fields.Length >= DataReader.ReadInt(13360) && fields[DataReader.ReadInt(13364)].Length > DataReader.ReadInt(13368) && fields[DataReader.ReadInt(13372)].Length > DataReader.ReadInt(13376))
				{
					if (fields[DataReader.ReadInt(13380)].Length > DataReader.ReadInt(13384))
					{
						if (fields[DataReader.ReadInt(13388)].Length > DataReader.ReadInt(13392))
						{
							if (fields[DataReader.ReadInt(13396)].Length > DataReader.ReadInt(13400))
							{
								if (fields[DataReader.ReadInt(13404)].Length > DataReader.ReadInt(13408))
								{
									double covXX = IntParser.ParseDouble(fields[DataReader.ReadInt(13412)]);
									double covXY = IntParser.ParseDouble(fields[DataReader.ReadInt(13416)]);
									double covXZ = IntParser.ParseDouble(fields[DataReader.ReadInt(13420)]);
									double covYY = IntParser.ParseDouble(fields[DataReader.ReadInt(13424)]);
									double covYZ = IntParser.ParseDouble(fields[DataReader.ReadInt(13428)]);
									double covZZ = IntParser.ParseDouble(fields[DataReader.ReadInt(13432)]);
									Covariance(covXX, covXY, covXZ, covYY, covYZ, covZZ);
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// The horizontal value is the larger of the x and y values, e.g. x 0.8 and y 1.2 give 1.2.
		/// Values parse as double and are narrowed to float.
		/// </summary>
		public void ParseErrorStatistics(string sentence)
		{
			if (ErrorStatistics != null)
			{
				string[] fields = SplitFields(sentence);
				if (fields.Length >= DataReader.ReadInt(13436) && fields[DataReader.ReadInt(13440)].Length > DataReader.ReadInt(13444))
				{
					if (fields[DataReader.ReadInt(13448)].Length > DataReader.ReadInt(13452))
					{
						if (fields[DataReader.ReadInt(13456)].Length > DataReader.ReadInt(13460))
						{
							double xRms = IntParser.ParseDouble(fields[DataReader.ReadInt(13464)]);
							double yRms = IntParser.ParseDouble(fields[DataReader.ReadInt(13468)]);
							float hRms = (float)Math.Max(xRms, yRms);
							float vRms = (float)IntParser.ParseDouble(fields[DataReader.ReadInt(13472)]);
							ErrorStatistics((float)xRms, (float)yRms, hRms, vRms);
						}
					}
				}
			}
		}

		/// <summary>
		/// The last two event arguments come from DataReader, not from the sentence.
		/// </summary>
		public void ParseDilutionOfPrecision(string sentence)
		{
			if (DilutionOfPrecision != null)
			{
				string[] fields = SplitFields(sentence);
				if (fields.Length >= DataReader.ReadInt(13476))
				{
					if (fields[DataReader.ReadInt(13480)].Length > DataReader.ReadInt(13484))
					{
						if (fields[DataReader.ReadInt(13488)].Length > DataReader.ReadInt(13492) && fields[DataReader.ReadInt(13496)].Length > DataReader.ReadInt(13500))
						{
							float pdop = (float)IntParser.ParseDouble(fields[DataReader.ReadInt(13504)]);
							float hdop = (float)IntParser.ParseDouble(fields[DataReader.ReadInt(13508)]);
							float vdop = (float)IntParser.ParseDouble(fields[DataReader.ReadInt(13512)]);
							DilutionOfPrecision(pdop, hdop, vdop, DataReader.ReadInt(13516) != 0, DataReader.ReadFloat(13520));
						}
					}
				}
			}
		}

		/// <summary>
		/// The one parsed field is passed as the third (horizontal) argument. The other three
		/// arguments are DataReader floats.
		/// </summary>
		public void ParseVerticalError(string sentence)
		{
			if (ErrorStatistics != null)
			{
				string[] fields = SplitFields(sentence);
				if (fields.Length >= DataReader.ReadInt(13524))
				{
					if (fields[DataReader.ReadInt(13528)].Length > DataReader.ReadInt(13532))
					{
						float hRms = (float)IntParser.ParseDouble(fields[DataReader.ReadInt(13536)]);
						ErrorStatistics(DataReader.ReadFloat(13540), DataReader.ReadFloat(13544), hRms, DataReader.ReadFloat(13548));
					}
				}
			}
		}

		/// <summary>
		/// Parses a fix sentence into time, position, age, quality, satellite count and mode.
		/// Nothing happens, not even recording lastSentence, without a Position3D handler. Called
		/// outside the parse loops, conversion exceptions reach the caller.
		/// </summary>
		public void ParseFixAndPosition(string sentence)
		{
			if (Position3D != null)
			{
				lastSentence = sentence;
				string[] fields = SplitFields(sentence);
				if (fields.Length >= DataReader.ReadInt(13552))
				{
					// Defaults to the current UTC time. When the time field is present, only the
					// hour, minute, second and millisecond are replaced, so the date always comes
					// from the clock.
					DateTime time = DateTime.Now.ToUniversalTime();
					bool valid = (byte)DataReader.ReadInt(13556) != 0;
					if (fields[DataReader.ReadInt(13560)].Length > DataReader.ReadInt(13564))
					{
						int hour = Convert.ToInt32(fields[DataReader.ReadInt(13568)].Substring(DataReader.ReadInt(13572), DataReader.ReadInt(13576)));
						int minute = Convert.ToInt32(fields[DataReader.ReadInt(13580)].Substring(DataReader.ReadInt(13584), DataReader.ReadInt(13588)));
						int second = Convert.ToInt32(fields[DataReader.ReadInt(13592)].Substring(DataReader.ReadInt(13596), DataReader.ReadInt(13600)));
						int millisecond = DataReader.ReadInt(13604);
						// The remainder of the time field from a DataReader offset is converted as
						// a whole integer, e.g. a remainder of "25" yields 25. DateTime throws for
						// values above 999.
						if (fields[DataReader.ReadInt(13608)].Length > DataReader.ReadInt(13612))
						{
							millisecond = Convert.ToInt32(fields[DataReader.ReadInt(13616)].Substring(DataReader.ReadInt(13620)));
						}
						// A seconds value at the threshold resets and carries into minutes, and
						// minutes carry into hours. Hours are not carried, so an hour pushed out
						// of range makes the DateTime constructor throw.
						if (second >= DataReader.ReadInt(13624))
						{
							second = DataReader.ReadInt(13628);
							minute += DataReader.ReadInt(13632);
						}
						if (minute >= DataReader.ReadInt(13636))
						{
							minute = DataReader.ReadInt(13640);
							hour += DataReader.ReadInt(13644);
						}
						time = new DateTime(time.Year, time.Month, time.Day, hour, minute, second, millisecond);
					}
					double latitude;
					double longitude;
					double height;
					// All five position fields must be non-empty. Otherwise DataReader fallback
					// coordinates are used and valid keeps its initial value.
					if (fields[DataReader.ReadInt(13648)].Length > DataReader.ReadInt(13652) && fields[DataReader.ReadInt(13656)].Length > DataReader.ReadInt(13660) && fields[DataReader.ReadInt(13664)].Length > DataReader.ReadInt(13668) && fields[DataReader.ReadInt(13672)].Length > DataReader.ReadInt(13676) && fields[DataReader.ReadInt(13680)].Length > DataReader.ReadInt(13684))
					{
						// Left-pads the part before the StringTable separator to a fixed width.
						// The degree prefix then always has the same length and the fixed
						// Substring below cuts degrees from minutes correctly.
						int pointIndex = fields[DataReader.ReadInt(13688)].IndexOf(StringTable.GetString(18840));
						string padded = "";
						if (pointIndex >= DataReader.ReadInt(13692))
						{
							padded = fields[DataReader.ReadInt(13696)].Substring(DataReader.ReadInt(13700), pointIndex);
							padded = padded.PadLeft(DataReader.ReadInt(13704), (char)DataReader.ReadInt(13708));
							fields[DataReader.ReadInt(13712)] = padded + fields[DataReader.ReadInt(13716)].Substring(pointIndex);
						}
						// Degrees are the fixed-length prefix and minutes the rest, divided by a
						// DataReader divisor. Their sum goes to DegreesToRadians.
						double degrees = IntParser.ParseDouble(fields[DataReader.ReadInt(13720)].Substring(DataReader.ReadInt(13724), DataReader.ReadInt(13728)));
						double minutes = IntParser.ParseDouble(fields[DataReader.ReadInt(13732)].Substring(DataReader.ReadInt(13736)));
						latitude = CoordinateFormatter.DegreesToRadians(degrees + minutes / DataReader.ReadDouble(13740));
						// A hemisphere character equal to the configured value negates the angle.
						if (fields[DataReader.ReadInt(13748)][DataReader.ReadInt(13752)] == DataReader.ReadInt(13756))
						{
							latitude = -latitude;
						}
						pointIndex = fields[DataReader.ReadInt(13760)].IndexOf(StringTable.GetString(18840));
						padded = "";
						if (pointIndex >= DataReader.ReadInt(13764))
						{
							padded = fields[DataReader.ReadInt(13768)].Substring(DataReader.ReadInt(13772), pointIndex);
							padded = padded.PadLeft(DataReader.ReadInt(13776), (char)DataReader.ReadInt(13780));
							fields[DataReader.ReadInt(13784)] = padded + fields[DataReader.ReadInt(13788)].Substring(pointIndex);
						}
						degrees = IntParser.ParseDouble(fields[DataReader.ReadInt(13792)].Substring(DataReader.ReadInt(13796), DataReader.ReadInt(13800)));
						minutes = IntParser.ParseDouble(fields[DataReader.ReadInt(13804)].Substring(DataReader.ReadInt(13808)));
						longitude = CoordinateFormatter.DegreesToRadians(degrees + minutes / DataReader.ReadDouble(13812));
						if (fields[DataReader.ReadInt(13820)][DataReader.ReadInt(13824)] == DataReader.ReadInt(13828))
						{
							longitude = -longitude;
						}
						// A second height field, when present, is added to the first.
						height = IntParser.ParseDouble(fields[DataReader.ReadInt(13832)]);
						if (fields[DataReader.ReadInt(13836)].Length > DataReader.ReadInt(13840))
						{
							height += IntParser.ParseDouble(fields[DataReader.ReadInt(13844)]);
						}
						valid = (byte)DataReader.ReadInt(13848) != 0;
					}
					else
					{
						latitude = DataReader.ReadDouble(13852);
						longitude = DataReader.ReadDouble(13860);
						height = DataReader.ReadDouble(13868);
					}
					// The cast truncates toward zero, e.g. 3.7 gives age 3. ParseSatelliteInfo
					// rounds up instead.
					short age;
					if (fields[DataReader.ReadInt(13876)].Length > DataReader.ReadInt(13880))
					{
						age = (short)IntParser.ParseDouble(fields[DataReader.ReadInt(13884)]);
					}
					else
					{
						age = (short)DataReader.ReadInt(13888);
					}
					string mode = fields[DataReader.ReadInt(13892)];
					// Quality starts at a DataReader default. It changes only when the field's
					// character matches one of five configured values, checked in order with the
					// first match winning.
					SignalQuality quality = (SignalQuality)DataReader.ReadInt(13896);
					if (fields[DataReader.ReadInt(13900)].Length > DataReader.ReadInt(13904))
					{
						if (fields[DataReader.ReadInt(13908)][DataReader.ReadInt(13912)] == DataReader.ReadInt(13916))
						{
							quality = (SignalQuality)DataReader.ReadInt(13920);
						}
						else if (fields[DataReader.ReadInt(13924)][DataReader.ReadInt(13928)] == DataReader.ReadInt(13932))
						{
							quality = (SignalQuality)DataReader.ReadInt(13936);
						}
						else if (fields[DataReader.ReadInt(13940)][DataReader.ReadInt(13944)] == DataReader.ReadInt(13948))
						{
							quality = (SignalQuality)DataReader.ReadInt(13952);
						}
						else if (fields[DataReader.ReadInt(13956)][DataReader.ReadInt(13960)] == DataReader.ReadInt(13964))
						{
							quality = (SignalQuality)DataReader.ReadInt(13968);
						}
						else if (fields[DataReader.ReadInt(13972)][DataReader.ReadInt(13976)] == DataReader.ReadInt(13980))
						{
							quality = (SignalQuality)DataReader.ReadInt(13984);
						}
					}
					short usedSatellites;
					if (fields[DataReader.ReadInt(13988)].Length > DataReader.ReadInt(13992))
					{
						// Convert.ToInt16 throws on non-numeric text or values outside the short
						// range.
						usedSatellites = Convert.ToInt16(fields[DataReader.ReadInt(13996)]);
					}
					else
					{
						usedSatellites = (short)DataReader.ReadInt(14000);
					}
					// For a valid fix Position3D is raised unless raw mode is on, then fix,
					// satellite count and mode follow. For an invalid fix these follow NoData, but
					// only when NoData has a handler; otherwise no event is raised.
					if (valid)
					{
						if (!rawPositionEnabled)
						{
							Position3D(latitude, longitude, height);
						}
						FixReceived(quality, age, time);
						SatellitesUsed(usedSatellites);
						ModeIndicator(mode);
					}
					else if (NoData != null)
					{
						NoData();
						FixReceived(quality, age, time);
						SatellitesUsed(usedSatellites);
						ModeIndicator(mode);
					}
				}
			}
		}

		/// <summary>
		/// Two-dimensional variant without the padding step. The degree prefix is cut at a fixed
		/// length. The method runs only when Position3D has handlers, yet raises Position.
		/// </summary>
		public void ParsePositionOnly(string sentence)
		{
			if (Position3D != null)
			{
				string[] fields = SplitFields(sentence);
				if (fields.Length >= DataReader.ReadInt(14004))
				{
					double latitude;
					double longitude;
					bool valid = (byte)DataReader.ReadInt(14008) != 0;
					if (fields[DataReader.ReadInt(14012)].Length > DataReader.ReadInt(14016) && fields[DataReader.ReadInt(14020)].Length > DataReader.ReadInt(14024) && fields[DataReader.ReadInt(14028)].Length > DataReader.ReadInt(14032) && fields[DataReader.ReadInt(14036)].Length > DataReader.ReadInt(14040))
					{
						double degrees = IntParser.ParseDouble(fields[DataReader.ReadInt(14044)].Substring(DataReader.ReadInt(14048), DataReader.ReadInt(14052)));
						double minutes = IntParser.ParseDouble(fields[DataReader.ReadInt(14056)].Substring(DataReader.ReadInt(14060)));
						latitude = CoordinateFormatter.DegreesToRadians(degrees + minutes / DataReader.ReadDouble(14064));
						if (fields[DataReader.ReadInt(14072)][DataReader.ReadInt(14076)] == DataReader.ReadInt(14080))
						{
							latitude = -latitude;
						}
						degrees = IntParser.ParseDouble(fields[DataReader.ReadInt(14084)].Substring(DataReader.ReadInt(14088), DataReader.ReadInt(14092)));
						minutes = IntParser.ParseDouble(fields[DataReader.ReadInt(14096)].Substring(DataReader.ReadInt(14100)));
						longitude = CoordinateFormatter.DegreesToRadians(degrees + minutes / DataReader.ReadDouble(14104));
						if (fields[DataReader.ReadInt(14112)][DataReader.ReadInt(14116)] == DataReader.ReadInt(14120))
						{
							longitude = -longitude;
						}
						valid = (byte)DataReader.ReadInt(14124) != 0;
					}
					else
					{
						latitude = DataReader.ReadDouble(14128);
						longitude = DataReader.ReadDouble(14136);
					}
					// Invalid or empty positions raise NoData only. No fix or satellite events
					// come from this method.
					if (valid)
					{
						Position(latitude, longitude);
					}
					else if (NoData != null)
					{
						NoData();
					}
				}
			}
		}

		/// <summary>
		/// Fills up to four satellite slots from one sentence and raises SatellitesInView once.
		/// Without a handler it returns before splitting.
		/// </summary>
		public void ParseSatellitesInView(string sentence, PrecisionClass system)
		{
			if (SatellitesInView == null)
			{
				return;
			}
			int sv1 = DataReader.ReadInt(14144);
			double azimuth1 = DataReader.ReadDouble(14148);
			double elevation1 = DataReader.ReadDouble(14156);
			int snr1 = DataReader.ReadInt(14164);
			int sv2 = DataReader.ReadInt(14168);
			double azimuth2 = DataReader.ReadDouble(14172);
			double elevation2 = DataReader.ReadDouble(14180);
			int snr2 = DataReader.ReadInt(14188);
			int sv3 = DataReader.ReadInt(14192);
			double azimuth3 = DataReader.ReadDouble(14196);
			double elevation3 = DataReader.ReadDouble(14204);
			int snr3 = DataReader.ReadInt(14212);
			int sv4 = DataReader.ReadInt(14216);
			double azimuth4 = DataReader.ReadDouble(14220);
			double elevation4 = DataReader.ReadDouble(14228);
			int snr4 = DataReader.ReadInt(14236);
			bool firstSentence = DataReader.ReadInt(14240) != 0;
			bool lastSentenceOfSet = DataReader.ReadInt(14244) != 0;
			string[] fields = SplitFields(sentence);
			if (fields[DataReader.ReadInt(14248)].Length > DataReader.ReadInt(14252))
			{
				// The first flag tests one character of a field. The last flag is true when two
				// fields hold identical text.
				firstSentence = fields[DataReader.ReadInt(14256)][DataReader.ReadInt(14260)] == DataReader.ReadInt(14264);
				lastSentenceOfSet = fields[DataReader.ReadInt(14268)] == fields[DataReader.ReadInt(14272)];
			}
			for (int slot = DataReader.ReadInt(14280); slot <= DataReader.ReadInt(14448); slot += DataReader.ReadInt(14444))
			{
				// A slot is read only when the field count covers its four fields, computed from
				// the slot index times a stride, and its first field is non-empty. Otherwise the
				// slot keeps its defaults.
				if (fields.Length - DataReader.ReadInt(14284) >= slot * DataReader.ReadInt(14288) + DataReader.ReadInt(14292) && fields[slot * DataReader.ReadInt(14296)].Length > DataReader.ReadInt(14300))
				{
					if (slot == DataReader.ReadInt(14304))
					{
						sv1 = IntParser.ParseInt(fields[slot * DataReader.ReadInt(14308)]);
						elevation1 = IntParser.ParseDouble(fields[slot * DataReader.ReadInt(14312) + DataReader.ReadInt(14316)]);
						azimuth1 = IntParser.ParseDouble(fields[slot * DataReader.ReadInt(14320) + DataReader.ReadInt(14324)]);
						snr1 = IntParser.ParseInt(fields[slot * DataReader.ReadInt(14328) + DataReader.ReadInt(14332)]);
						// Only the first slot's satellite number can override the system argument,
						// and the override applies to the whole sentence.
						if (sv1 >= DataReader.ReadInt(14336) && sv1 <= DataReader.ReadInt(14340))
						{
							system = (PrecisionClass)DataReader.ReadInt(14344);
						}
					}
					else if (slot == DataReader.ReadInt(14348))
					{
						sv2 = IntParser.ParseInt(fields[slot * DataReader.ReadInt(14352)]);
						elevation2 = IntParser.ParseDouble(fields[slot * DataReader.ReadInt(14356) + DataReader.ReadInt(14360)]);
						azimuth2 = IntParser.ParseDouble(fields[slot * DataReader.ReadInt(14364) + DataReader.ReadInt(14368)]);
						snr2 = IntParser.ParseInt(fields[slot * DataReader.ReadInt(14372) + DataReader.ReadInt(14376)]);
					}
					else if (slot == DataReader.ReadInt(14380))
					{
						sv3 = IntParser.ParseInt(fields[slot * DataReader.ReadInt(14384)]);
						elevation3 = IntParser.ParseDouble(fields[slot * DataReader.ReadInt(14388) + DataReader.ReadInt(14392)]);
						azimuth3 = IntParser.ParseDouble(fields[slot * DataReader.ReadInt(14396) + DataReader.ReadInt(14400)]);
						snr3 = IntParser.ParseInt(fields[slot * DataReader.ReadInt(14404) + DataReader.ReadInt(14408)]);
					}
					else if (slot == DataReader.ReadInt(14412))
					{
						sv4 = IntParser.ParseInt(fields[slot * DataReader.ReadInt(14416)]);
						elevation4 = IntParser.ParseDouble(fields[slot * DataReader.ReadInt(14420) + DataReader.ReadInt(14424)]);
						azimuth4 = IntParser.ParseDouble(fields[slot * DataReader.ReadInt(14428) + DataReader.ReadInt(14432)]);
						snr4 = IntParser.ParseInt(fields[slot * DataReader.ReadInt(14436) + DataReader.ReadInt(14440)]);
					}
				}
			}
			// The three checks are independent. When more than one matches, the last match sets
			// the offset. The offset is added to all four numbers, including default ones in empty
			// slots.
			int offset = DataReader.ReadInt(14452);
			if ((int)system == DataReader.ReadInt(14456) && sv1 < DataReader.ReadInt(14460))
			{
				offset = DataReader.ReadInt(14464);
			}
			if ((int)system == DataReader.ReadInt(14468) && sv1 < DataReader.ReadInt(14472))
			{
				offset = DataReader.ReadInt(14476);
			}
			if ((int)system == DataReader.ReadInt(14480) && sv1 < DataReader.ReadInt(14484))
			{
				offset = DataReader.ReadInt(14488);
			}
			SatellitesInView(system, sv1 + offset, azimuth1, elevation1, snr1, sv2 + offset, azimuth2, elevation2, snr2, sv3 + offset, azimuth3, elevation3, snr3, sv4 + offset, azimuth4, elevation4, snr4, firstSentence, lastSentenceOfSet);
		}

		/// <summary>
		/// Needs four non-empty fields. The angle goes from degrees to radians, and the two status
		/// fields become bools by comparison with StringTable strings.
		/// </summary>
		public void ParseVelocity(string sentence)
		{
			if (Velocity != null)
			{
				string[] fields = SplitFields(sentence);
				if (fields.Length >= DataReader.ReadInt(14492))
				{
					if (fields[DataReader.ReadInt(14496)].Length > DataReader.ReadInt(14500))
					{
						if (fields[DataReader.ReadInt(14504)].Length > DataReader.ReadInt(14508))
						{
							if (fields[DataReader.ReadInt(14512)].Length > DataReader.ReadInt(14516))
							{
								if (fields[DataReader.ReadInt(14520)].Length > DataReader.ReadInt(14524))
								{
									double angle = IntParser.ParseDouble(fields[DataReader.ReadInt(14528)]);
									angle = CoordinateFormatter.DegreesToRadians(angle);
									bool hasDirection = fields[DataReader.ReadInt(14532)] == StringTable.GetString(25900);
									double speed = IntParser.ParseDouble(fields[DataReader.ReadInt(14536)]);
									bool hasSpeed = fields[DataReader.ReadInt(14540)] == StringTable.GetString(25903);
									Velocity(hasDirection, angle, hasSpeed, speed);
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Each of the four angles is converted from degrees to radians. The interference flag is
		/// true only when its field equals a particular StringTable string.
		/// </summary>
		private void ParseAttitude(string sentence)
		{
			if (Attitude != null)
			{
				string[] fields = SplitFields(sentence);
				if (fields.Length >= DataReader.ReadInt(14544))
				{
					if (fields[DataReader.ReadInt(14548)].Length > DataReader.ReadInt(14552))
					{
						if (fields[DataReader.ReadInt(14556)].Length > DataReader.ReadInt(14560) && fields[DataReader.ReadInt(14564)].Length > DataReader.ReadInt(14568))
						{
							double pitch = CoordinateFormatter.DegreesToRadians(IntParser.ParseDouble(fields[DataReader.ReadInt(14572)]));
							double roll = CoordinateFormatter.DegreesToRadians(IntParser.ParseDouble(fields[DataReader.ReadInt(14576)]));
							double tilt = CoordinateFormatter.DegreesToRadians(IntParser.ParseDouble(fields[DataReader.ReadInt(14580)]));
							double orientation = CoordinateFormatter.DegreesToRadians(IntParser.ParseDouble(fields[DataReader.ReadInt(14584)]));
							bool interference = fields[DataReader.ReadInt(14592)] == StringTable.GetString(1988);
							Attitude(pitch, roll, tilt, orientation, interference);
						}
					}
				}
			}
		}

		/// <summary>
		/// Gated by rawPositionEnabled instead of a handler check. Coordinates are plain degrees
		/// with no minutes split. When the three position fields are empty, NoData is raised
		/// instead.
		/// </summary>
		private void ParseRawPosition(string sentence)
		{
			if (rawPositionEnabled)
			{
				string[] fields = SplitFields(sentence);
				if (fields.Length >= DataReader.ReadInt(14596))
				{
					if (fields[DataReader.ReadInt(14600)].Length > DataReader.ReadInt(14604) && fields[DataReader.ReadInt(14608)].Length > DataReader.ReadInt(14612) && fields[DataReader.ReadInt(14616)].Length > DataReader.ReadInt(14620))
					{
						double latitude = CoordinateFormatter.DegreesToRadians(IntParser.ParseDouble(fields[DataReader.ReadInt(14624)]));
						double longitude = CoordinateFormatter.DegreesToRadians(IntParser.ParseDouble(fields[DataReader.ReadInt(14628)]));
						double height = IntParser.ParseDouble(fields[DataReader.ReadInt(14632)]);
						PositionRaw(latitude, longitude, height);
					}
					else
					{
						NoData();
					}
				}
			}
		}

		private void ParseBinaryMessage(string sentence, int messageType)
		{
			if (BinaryMessage != null)
			{
				string[] fields = SplitFields(sentence);
				if (fields.Length >= DataReader.ReadInt(14644))
				{
					int byteCount = IntParser.ParseInt(fields[DataReader.ReadInt(14648)]);
					// Strips leading fields by cutting after a separator character, up to a
					// DataReader count. It stops early if the separator runs out, leaving the
					// remaining text as the payload.
					for (int skipped = DataReader.ReadInt(14652); skipped <= DataReader.ReadInt(14672); skipped += DataReader.ReadInt(14668))
					{
						int separator = sentence.IndexOf((char)DataReader.ReadInt(14656));
						if (separator < DataReader.ReadInt(14660))
						{
							break;
						}
						sentence = sentence.Substring(separator + DataReader.ReadInt(14664));
					}
					// The payload is the sentence text converted with a DataReader code page, so
					// the listener receives re-encoded text bytes.
					byte[] payload = Encoding.GetEncoding(DataReader.ReadInt(14676)).GetBytes(sentence);
					BinaryMessage(DataReader.ReadInt(14680), messageType, byteCount, payload);
				}
			}
		}

		/// <summary>
		/// Checks only the field count, not that the field is non-empty, before parsing its value
		/// into the third argument.
		/// </summary>
		private void ParseHeightError(string sentence)
		{
			if (ErrorStatistics != null)
			{
				string[] fields = SplitFields(sentence);
				if (fields.Length >= DataReader.ReadInt(14684))
				{
					float hRms = (float)IntParser.ParseDouble(fields[DataReader.ReadInt(14688)]);
					ErrorStatistics(DataReader.ReadFloat(14692), DataReader.ReadFloat(14696), hRms, DataReader.ReadFloat(14700));
				}
			}
		}

		/// <summary>
		/// Splits with its own DataReader separator instead of SplitFields. A leading sign
		/// character on a coordinate field flips the sign and is removed before degrees and minutes
		/// are cut. The base argument is always empty.
		/// </summary>
		public void ParseLatitudeLongitude(string sentence)
		{
			if (PositionWithBase != null)
			{
				string text = sentence;
				char[] separators = new char[DataReader.ReadInt(14704)];
				separators[DataReader.ReadInt(14708)] = (char)DataReader.ReadInt(14712);
				string[] fields = text.Split(separators);
				if (fields.Length >= DataReader.ReadInt(14716))
				{
					int sign = DataReader.ReadInt(14720);
					if (fields[DataReader.ReadInt(14724)][DataReader.ReadInt(14728)] == DataReader.ReadInt(14732))
					{
						sign = DataReader.ReadInt(14736);
						fields[DataReader.ReadInt(14740)] = fields[DataReader.ReadInt(14744)].Substring(DataReader.ReadInt(14748));
					}
					double degrees = IntParser.ParseDouble(fields[DataReader.ReadInt(14752)].Substring(DataReader.ReadInt(14756), DataReader.ReadInt(14760)));
					double minutes = IntParser.ParseDouble(fields[DataReader.ReadInt(14764)].Substring(DataReader.ReadInt(14768)));
					// The result is sign times (degrees plus minutes over a divisor), scaled by a
					// ratio of two DataReader doubles, with no DegreesToRadians call.
					double latitude = sign * (degrees + minutes / DataReader.ReadDouble(14772)) * DataReader.ReadDouble(14780) / DataReader.ReadDouble(14788);
					sign = DataReader.ReadInt(14796);
					if (fields[DataReader.ReadInt(14800)][DataReader.ReadInt(14804)] == DataReader.ReadInt(14808))
					{
						sign = DataReader.ReadInt(14812);
						fields[DataReader.ReadInt(14816)] = fields[DataReader.ReadInt(14820)].Substring(DataReader.ReadInt(14824));
					}
					degrees = IntParser.ParseDouble(fields[DataReader.ReadInt(14828)].Substring(DataReader.ReadInt(14832), DataReader.ReadInt(14836)));
					minutes = IntParser.ParseDouble(fields[DataReader.ReadInt(14840)].Substring(DataReader.ReadInt(14844)));
					double longitude = sign * (degrees + minutes / DataReader.ReadDouble(14848)) * DataReader.ReadDouble(14856) / DataReader.ReadDouble(14864);
					double height = IntParser.ParseDouble(fields[DataReader.ReadInt(14872)]);
					PositionWithBase(latitude, longitude, height, "");
				}
			}
		}

		/// <summary>
		/// Each level is optional. An empty field leaves its DataReader default, and a present one
		/// is converted with Convert.ToInt32 and multiplied by a DataReader factor.
		/// </summary>
		public void ParseLevelPair(string sentence)
		{
			if (LevelPair != null)
			{
				string[] fields = SplitFields(sentence);
				if (fields.Length >= DataReader.ReadInt(14876))
				{
					int levelA = DataReader.ReadInt(14880);
					int levelB = DataReader.ReadInt(14884);
					if (fields[DataReader.ReadInt(14888)].Length > DataReader.ReadInt(14892))
					{
						levelA = Convert.ToInt32(fields[DataReader.ReadInt(14896)]) * DataReader.ReadInt(14900);
					}
					if (fields[DataReader.ReadInt(14904)].Length > DataReader.ReadInt(14908))
					{
						levelB = Convert.ToInt32(fields[DataReader.ReadInt(14912)]) * DataReader.ReadInt(14916);
					}
					LevelPair(levelA, levelB);
				}
			}
		}

		/// <summary>
		/// Runs without any handler check. It always records lastSentence and updates correctionAge
		/// when the field count is met, and raises SatellitesUsed and ModeIndicator.
		/// </summary>
		public void ParseSatelliteInfo(string sentence)
		{
			lastSentence = sentence;
			string[] fields = SplitFields(sentence);
			if (fields.Length >= DataReader.ReadInt(14920))
			{
				short usedSatellites;
				string mode = fields[DataReader.ReadInt(14924)];
				if (fields[DataReader.ReadInt(14928)].Length > DataReader.ReadInt(14932))
				{
					usedSatellites = Convert.ToInt16(fields[DataReader.ReadInt(14936)]);
				}
				else
				{
					usedSatellites = (short)DataReader.ReadInt(14940);
				}
				if (fields[DataReader.ReadInt(14944)].Length > DataReader.ReadInt(14948))
				{
					// Rounds up, e.g. 2.1 gives an age of 3. ParseFixAndPosition truncates
					// instead.
					correctionAge = (short)Math.Ceiling(IntParser.ParseDouble(fields[DataReader.ReadInt(14952)]));
				}
				else
				{
					correctionAge = (short)DataReader.ReadInt(14956);
				}
				SatellitesUsed(usedSatellites);
				ModeIndicator(mode);
			}
		}

		/// <summary>
		/// Handles two forms, chosen by whether a field equals one of two StringTable strings. The
		/// first form yields time, quality, optional covariance, position and error statistics. The
		/// second yields covariance only.
		/// </summary>
		public void ParseDatedPosition(string sentence)
		{
			if (Position3D != null)
			{
				string[] fields = SplitFields(sentence);
				if (fields.Length >= DataReader.ReadInt(14960))
				{
					if (fields[DataReader.ReadInt(14964)] == StringTable.GetString(18368))
					{
						DateTime time = DateTime.Now.ToUniversalTime();
						bool valid = (byte)DataReader.ReadInt(14968) != 0;
						if (fields[DataReader.ReadInt(14972)].Length > DataReader.ReadInt(14976))
						{
							if (fields[DataReader.ReadInt(14980)].Length > DataReader.ReadInt(14984))
							{
								int hour = Convert.ToInt32(fields[DataReader.ReadInt(14988)].Substring(DataReader.ReadInt(14992), DataReader.ReadInt(14996)));
								int minute = Convert.ToInt32(fields[DataReader.ReadInt(15000)].Substring(DataReader.ReadInt(15004), DataReader.ReadInt(15008)));
								int second = Convert.ToInt32(fields[DataReader.ReadInt(15012)].Substring(DataReader.ReadInt(15016), DataReader.ReadInt(15020)));
								int millisecond = DataReader.ReadInt(15024);
								if (fields[DataReader.ReadInt(15028)].Length > DataReader.ReadInt(15032))
								{
									millisecond = Convert.ToInt32(fields[DataReader.ReadInt(15036)].Substring(DataReader.ReadInt(15040)));
								}
								int day = Convert.ToInt32(fields[DataReader.ReadInt(15044)].Substring(DataReader.ReadInt(15048), DataReader.ReadInt(15052)));
								int month = Convert.ToInt32(fields[DataReader.ReadInt(15056)].Substring(DataReader.ReadInt(15060), DataReader.ReadInt(15064)));
								// The year comes from the clock while day and month come from the
								// sentence. A sentence dated in the last days of a year but
								// processed after the clock's new year gets the following year.
								time = new DateTime(time.Year, month, day, hour, minute, second, millisecond);
							}
						}
						// Uses the age stored by the latest ParseSatelliteInfo call, not a value
						// from this sentence.
						short age = correctionAge;
						SignalQuality quality = (SignalQuality)DataReader.ReadInt(15092);
						if (fields[DataReader.ReadInt(15096)].Length > DataReader.ReadInt(15100))
						{
							// The first check tests one character. The others accept either of two
							// whole-field strings, and the first match wins.
							if (fields[DataReader.ReadInt(15104)][DataReader.ReadInt(15108)] == DataReader.ReadInt(15112))
							{
								quality = (SignalQuality)DataReader.ReadInt(15116);
							}
							else if (fields[DataReader.ReadInt(15120)] == StringTable.GetString(25906) || fields[DataReader.ReadInt(15124)] == StringTable.GetString(3292))
							{
								quality = (SignalQuality)DataReader.ReadInt(15128);
							}
							else if (fields[DataReader.ReadInt(15132)] == StringTable.GetString(25913) || fields[DataReader.ReadInt(15136)] == StringTable.GetString(530))
							{
								quality = (SignalQuality)DataReader.ReadInt(15140);
							}
							else if (fields[DataReader.ReadInt(15144)] == StringTable.GetString(25920) || fields[DataReader.ReadInt(15148)] == StringTable.GetString(18641))
							{
								quality = (SignalQuality)DataReader.ReadInt(15152);
							}
							else if (fields[DataReader.ReadInt(15156)] == StringTable.GetString(25927) || fields[DataReader.ReadInt(15160)] == StringTable.GetString(18368))
							{
								quality = (SignalQuality)DataReader.ReadInt(15164);
							}
						}
						if (fields[DataReader.ReadInt(15168)].Length > DataReader.ReadInt(15172))
						{
							if (fields[DataReader.ReadInt(15176)].Length > DataReader.ReadInt(15180))
							{
								if (fields[DataReader.ReadInt(15184)].Length > DataReader.ReadInt(15188))
								{
									// Covariance is raised here, before Position3D, and only when
									// all six covariance fields are non-empty.
									if (fields[DataReader.ReadInt(15192)].Length > DataReader.ReadInt(15196) && fields[DataReader.ReadInt(15200)].Length > DataReader.ReadInt(15204) && fields[DataReader.ReadInt(15208)].Length > DataReader.ReadInt(15212))
									{
										double covXX = IntParser.ParseDouble(fields[DataReader.ReadInt(15216)]);
										double covXY = IntParser.ParseDouble(fields[DataReader.ReadInt(15220)]);
										double covXZ = IntParser.ParseDouble(fields[DataReader.ReadInt(15224)]);
										double covYY = IntParser.ParseDouble(fields[DataReader.ReadInt(15228)]);
										double covYZ = IntParser.ParseDouble(fields[DataReader.ReadInt(15232)]);
										double covZZ = IntParser.ParseDouble(fields[DataReader.ReadInt(15236)]);
										Covariance(covXX, covXY, covXZ, covYY, covYZ, covZZ);
									}
								}
							}
						}
						double latitude;
						double longitude;
						double height;
						if (fields[DataReader.ReadInt(15240)].Length > DataReader.ReadInt(15244) && fields[DataReader.ReadInt(15248)].Length > DataReader.ReadInt(15252) && fields[DataReader.ReadInt(15256)].Length > DataReader.ReadInt(15260))
						{
							// A leading sign character negates the coordinate and is stripped
							// before the fixed-length degree prefix is cut. Latitude and longitude
							// are handled the same way.
							int sign = DataReader.ReadInt(15264);
							if (fields[DataReader.ReadInt(15268)][DataReader.ReadInt(15272)] == DataReader.ReadInt(15276))
							{
								sign = DataReader.ReadInt(15280);
								fields[DataReader.ReadInt(15284)] = fields[DataReader.ReadInt(15288)].Substring(DataReader.ReadInt(15292));
							}
							double degrees = IntParser.ParseDouble(fields[DataReader.ReadInt(15296)].Substring(DataReader.ReadInt(15300), DataReader.ReadInt(15304)));
							double minutes = IntParser.ParseDouble(fields[DataReader.ReadInt(15308)].Substring(DataReader.ReadInt(15312)));
							latitude = sign * (degrees + minutes / DataReader.ReadDouble(15316)) * DataReader.ReadDouble(15324) / DataReader.ReadDouble(15332);
							sign = DataReader.ReadInt(15340);
							if (fields[DataReader.ReadInt(15344)][DataReader.ReadInt(15348)] == DataReader.ReadInt(15352))
							{
								sign = DataReader.ReadInt(15356);
								fields[DataReader.ReadInt(15360)] = fields[DataReader.ReadInt(15364)].Substring(DataReader.ReadInt(15368));
							}
							degrees = IntParser.ParseDouble(fields[DataReader.ReadInt(15372)].Substring(DataReader.ReadInt(15376), DataReader.ReadInt(15380)));
							minutes = IntParser.ParseDouble(fields[DataReader.ReadInt(15384)].Substring(DataReader.ReadInt(15388)));
							longitude = sign * (degrees + minutes / DataReader.ReadDouble(15392)) * DataReader.ReadDouble(15400) / DataReader.ReadDouble(15408);
							height = IntParser.ParseDouble(fields[DataReader.ReadInt(15416)]);
							valid = (byte)DataReader.ReadInt(15420) != 0;
						}
						else
						{
							latitude = DataReader.ReadDouble(15424);
							longitude = DataReader.ReadDouble(15432);
							height = DataReader.ReadDouble(15440);
						}
						// Unlike ParseFixAndPosition, this path does not check rawPositionEnabled
						// before raising Position3D.
						if (valid)
						{
							Position3D(latitude, longitude, height);
							FixReceived(quality, age, time);
						}
						else if (NoData != null)
						{
							NoData();
							FixReceived(quality, age, time);
						}
						// Error statistics are parsed and raised after the position, whether or
						// not it was valid. Horizontal is again the larger of x and y.
						double xRms = IntParser.ParseDouble(fields[DataReader.ReadInt(15448)]);
						double yRms = IntParser.ParseDouble(fields[DataReader.ReadInt(15452)]);
						float hRms = (float)Math.Max(xRms, yRms);
						float vRms = (float)IntParser.ParseDouble(fields[DataReader.ReadInt(15456)]);
						ErrorStatistics((float)xRms, (float)yRms, hRms, vRms);
						return;
					}
					// The second form raises only Covariance, and only when its six fields are
					// non-empty.
					if (fields[DataReader.ReadInt(15460)] == StringTable.GetString(18429) && fields[DataReader.ReadInt(15464)].Length > DataReader.ReadInt(15468) && fields[DataReader.ReadInt(15472)].Length > DataReader.ReadInt(15476) && fields[DataReader.ReadInt(15480)].Length > DataReader.ReadInt(15484))
					{
						if (fields[DataReader.ReadInt(15488)].Length > DataReader.ReadInt(15492))
						{
							if (fields[DataReader.ReadInt(15496)].Length > DataReader.ReadInt(15500) && fields[DataReader.ReadInt(15504)].Length > DataReader.ReadInt(15508))
							{
								double covXX = IntParser.ParseDouble(fields[DataReader.ReadInt(15512)]);
								double covXY = IntParser.ParseDouble(fields[DataReader.ReadInt(15516)]);
								double covXZ = IntParser.ParseDouble(fields[DataReader.ReadInt(15520)]);
								double covYY = IntParser.ParseDouble(fields[DataReader.ReadInt(15524)]);
								double covYZ = IntParser.ParseDouble(fields[DataReader.ReadInt(15528)]);
								double covZZ = IntParser.ParseDouble(fields[DataReader.ReadInt(15532)]);
								Covariance(covXX, covXY, covXZ, covYY, covYZ, covZZ);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// The horizontal value is sqrt(a²+b²) and the total is sqrt(h²+c²), e.g. 3, 4 and 12 give
		/// 5 and 13. The event receives horizontal, a, b, a DataReader flag and the total, so c
		/// appears only inside the total.
		/// </summary>
		public void ParseDopMagnitude(string sentence)
		{
			if (DilutionOfPrecision != null)
			{
				string[] fields = SplitFields(sentence);
				if (fields.Length >= DataReader.ReadInt(15536))
				{
					float first = (float)IntParser.ParseDouble(fields[DataReader.ReadInt(15540)]);
					float second = (float)IntParser.ParseDouble(fields[DataReader.ReadInt(15544)]);
					float third = (float)IntParser.ParseDouble(fields[DataReader.ReadInt(15548)]);
					float horizontal = (float)Math.Sqrt(first * first + second * second);
					float total = (float)Math.Sqrt(horizontal * horizontal + third * third);
					DilutionOfPrecision(horizontal, first, second, DataReader.ReadInt(15552) != 0, total);
				}
			}
		}

		public void ParseTextMessage(string sentence)
		{
			if (TextMessage != null)
			{
				string[] fields = SplitFields(sentence);
				if (fields.Length >= DataReader.ReadInt(15556))
				{
					if (fields[DataReader.ReadInt(15560)].Length > DataReader.ReadInt(15564))
					{
						TextMessage(fields[DataReader.ReadInt(15568)]);
					}
				}
			}
		}

		/// <summary>
		/// Same payload stripping as ParseBinaryMessage, but the message group, type and byte count
		/// all come from sentence fields.
		/// </summary>
		public void ParseBinaryMessageAlt(string sentence)
		{
			if (BinaryMessage != null)
			{
				string[] fields = SplitFields(sentence);
				if (fields.Length >= DataReader.ReadInt(15572))
				{
					int messageGroup = IntParser.ParseInt(fields[DataReader.ReadInt(15576)]);
					int messageType = IntParser.ParseInt(fields[DataReader.ReadInt(15580)]);
					int byteCount = IntParser.ParseInt(fields[DataReader.ReadInt(15584)]);
					for (int skipped = DataReader.ReadInt(15588); skipped <= DataReader.ReadInt(15608); skipped += DataReader.ReadInt(15604))
					{
						int separator = sentence.IndexOf((char)DataReader.ReadInt(15592));
						if (separator < DataReader.ReadInt(15596))
						{
							break;
						}
						sentence = sentence.Substring(separator + DataReader.ReadInt(15600));
					}
					byte[] payload = Encoding.GetEncoding(DataReader.ReadInt(15612)).GetBytes(sentence);
					BinaryMessage(messageGroup, messageType, byteCount, payload);
				}
			}
		}

		/// <summary>
		/// Returns the recorded sentence followed by a StringTable separator and its computed
		/// checksum. When the sentence is not longer than the threshold, it returns an empty string
		/// instead.
		/// </summary>
		public string LastSentenceWithChecksum
		{
			get
			{
				if (lastSentence.Length > DataReader.ReadInt(15616))
				{
					return lastSentence + StringTable.GetString(22264) + ComputeChecksum(lastSentence);
				}
				return "";
			}
		}

		/// <summary>
		/// After this, LastSentenceWithChecksum returns an empty string until a fix or
		/// satellite-info sentence is parsed again.
		/// </summary>
		public void ClearLastSentence()
		{
			lastSentence = "";
		}

		/// <summary>
		/// String.Split keeps empty entries, so an empty field still takes its slot. The fixed
		/// indexes used by every parser therefore stay aligned.
		/// </summary>
		private string[] SplitFields(string sentence)
		{
			string text = sentence;
			char[] separators = new char[DataReader.ReadInt(15620)];
			separators[DataReader.ReadInt(15624)] = (char)DataReader.ReadInt(15628);
			return text.Split(separators);
		}

		private bool HasValidChecksum(string sentence)
		{
			if (sentence.Length > DataReader.ReadInt(15632))
			{
				string checksum = ComputeChecksum(sentence);
				if (checksum.Length > DataReader.ReadInt(15636))
				{
					// The text after the checksum delimiter must equal the computed string
					// exactly. The comparison is ordinal, so letter case set by the format string
					// matters.
					return sentence.Substring(sentence.IndexOf((char)DataReader.ReadInt(15640)) + DataReader.ReadInt(15644)) == checksum;
				}
				return DataReader.ReadInt(15648) != 0;
			}
			return DataReader.ReadInt(15652) != 0;
		}

		/// <summary>
		/// The delimiter must sit at a fixed distance from the end, and the expected checksum is
		/// the text after it. The checksum is computed over a slice that excludes that tail,
		/// starting after a given start byte.
		/// </summary>
		private bool HasValidMarkerChecksum(string sentence)
		{
			if (sentence.Length > DataReader.ReadInt(15704))
			{
				if (sentence[sentence.Length - DataReader.ReadInt(15708)] == DataReader.ReadInt(15712))
				{
					string expected = sentence.Substring(sentence.Length - DataReader.ReadInt(15716));
					string actual = ComputeChecksumAfter(sentence.Substring(DataReader.ReadInt(15720), sentence.Length - DataReader.ReadInt(15724)), (byte)DataReader.ReadInt(15728));
					if (expected.Length > DataReader.ReadInt(15732))
					{
						return expected == actual;
					}
					return DataReader.ReadInt(15736) != 0;
				}
			}
			return DataReader.ReadInt(15740) != 0;
		}

		/// <summary>
		/// XORs each character after a start character until the stop character. Two start
		/// characters are recognised, and meeting one again does not reset the running value.
		/// Assigning the first value when the checksum is 0 matches XOR, since 0 XOR x equals x;
		/// e.g. 0x41 then 0x42 give 0x03.
		/// </summary>
		private string ComputeChecksum(string sentence)
		{
			int checksum = DataReader.ReadInt(15744);
			bool inside = (byte)DataReader.ReadInt(15748) != 0;
			string text = sentence;
			int index = DataReader.ReadInt(15752);
			while (index < text.Length)
			{
				char value = text[index];
				if (value == DataReader.ReadInt(15756) || value == DataReader.ReadInt(15760))
				{
					inside = (byte)DataReader.ReadInt(15764) != 0;
				}
				else
				{
					if (value == DataReader.ReadInt(15768))
					{
						break;
					}
					if (inside)
					{
						if (checksum == 0)
						{
							// Convert.ToByte throws for characters above 255.
							checksum = Convert.ToByte(value);
						}
						else
						{
							checksum ^= Convert.ToByte(value);
						}
					}
				}
				index += DataReader.ReadInt(15772);
			}
			// Returns an empty string when no start character was seen, which HasValidChecksum
			// treats as "no checksum".
			if (inside)
			{
				return checksum.ToString(StringTable.GetString(23429));
			}
			return "";
		}

		/// <summary>
		/// Byte-level variant. Only the first occurrence of startByte opens the region, and later
		/// occurrences are XORed in like any other byte. There is no stop byte: everything to the
		/// end of the slice counts.
		/// </summary>
		private string ComputeChecksumAfter(string sentence, byte startByte)
		{
			int checksum = DataReader.ReadInt(15776);
			bool inside = (byte)DataReader.ReadInt(15780) != 0;
			byte[] bytes = Encoding.GetEncoding(DataReader.ReadInt(15784)).GetBytes(sentence);
			for (int index = DataReader.ReadInt(15788); index < bytes.Length; index += DataReader.ReadInt(15796))
			{
				byte value = bytes[index];
				if (value == startByte && !inside)
				{
					inside = (byte)DataReader.ReadInt(15792) != 0;
				}
				else if (inside)
				{
					if (checksum == 0)
					{
						checksum = value;
					}
					else
					{
						checksum ^= value;
					}
				}
			}
			if (inside)
			{
				return checksum.ToString(StringTable.GetString(23429));
			}
			return "";
		}
	}
}
