/*
 * Turns numeric status codes into display text and decodes raw session data, as one part of
 * ActivationValidator, which derives from SessionChannel. GetString2 first narrows a code through
 * range checks. It then matches the code's offset from a base against switches, and each match
 * returns either a keyword via GetKeyword or a string from StringTable. ReadVector pulls three
 * floats from a byte buffer and forwards them, with a magnitude derived from two of them, to
 * UpdateRms, while ReadTimestamp builds a DateTime from a day count and milliseconds. Every
 * constant, index, bound and threshold comes from ValueTable, so behavior follows that table's
 * contents.
 */
using System;

namespace Dialogs
{
  public partial class ActivationValidator : SessionChannel
  {
    /// <summary>
    /// Two lookups in sequence: ValueTable yields an index, which then selects an entry of
    /// RecordParserBase.Keywords; an index outside the array throws IndexOutOfRangeException, and a
    /// null array throws NullReferenceException.
    /// </summary>
    private static string GetKeyword(int key)
    {
      return RecordParserBase.Keywords[ValueTable.GetInt32(key)];
    }

    /// <summary>
    /// Upper bounds split codes into groups, and within a group the code minus a base value selects
    /// a case; a group may try several switches in turn, each with its own base, before falling
    /// back to the keyword at 30068 when none matches.
    /// </summary>
    private string GetString2(int code)
    {
      // Without the keyword array no lookup is tried and the code comes back as its decimal text,
      // so 42 yields "42".
      if (RecordParserBase.Keywords != null)
      {
        if (code <= ValueTable.GetInt32(29716))
        {
          if (code <= ValueTable.GetInt32(29720))
          {
            // Offsets missing every case here fall through to the next switch instead of
            // returning; a code equal to the base at 29724 plus 6 returns StringTable entry 31301,
            // while plus 8 is then tested against the base at 29728.
            switch (code - ValueTable.GetInt32(29724))
            {
              case 0:
                return GetKeyword(29764);
              case 1:
                return GetKeyword(29768);
              case 2:
                return GetKeyword(29772);
              case 3:
                return GetKeyword(29776);
              case 4:
                return GetKeyword(29780);
              case 5:
                return GetKeyword(29784);
              case 6:
                return StringTable.GetString(31301);
              case 7:
                return StringTable.GetString(31328);
            }
            switch (code - ValueTable.GetInt32(29728))
            {
              case 0:
                return GetKeyword(29788);
              case 1:
                return GetKeyword(29792);
              case 2:
                return GetKeyword(29796);
              case 3:
                return GetKeyword(29800);
              case 9:
                return GetKeyword(29804);
              case 10:
                return GetKeyword(29808);
            }
            // Reached for codes in this group that match neither switch above.
            return GetKeyword(30068);
          }
          switch (code - ValueTable.GetInt32(29732))
          {
            case 0:
              return GetKeyword(29812);
            case 1:
              return GetKeyword(29816);
            case 2:
              return GetKeyword(29820);
          }
          switch (code - ValueTable.GetInt32(29736))
          {
            case 0:
              return GetKeyword(29824);
            case 1:
              return GetKeyword(29828);
            case 2:
              return GetKeyword(29832);
            case 3:
              return GetKeyword(29836);
            case 4:
              return GetKeyword(29840);
            case 5:
              return GetKeyword(29844);
            case 6:
              return GetKeyword(29848);
            case 7:
              return GetKeyword(29852);
            case 8:
              return GetKeyword(29856);
            case 9:
              return GetKeyword(29860);
            case 10:
              return GetKeyword(29864);
            case 11:
              return GetKeyword(29868);
            case 12:
              return GetKeyword(29872);
            case 13:
              return GetKeyword(29876);
            case 14:
              return GetKeyword(29880);
            case 15:
              return GetKeyword(29884);
            case 16:
              return GetKeyword(29888);
            case 17:
              return GetKeyword(29892);
          }
          // Default for codes in this group that match neither switch above.
          return GetKeyword(30068);
        }
        if (code <= ValueTable.GetInt32(29740))
        {
          switch (code - ValueTable.GetInt32(29744))
          {
            case 0:
              return GetKeyword(29896);
            case 1:
              return GetKeyword(29900);
            case 2:
              return GetKeyword(29904);
            case 3:
              return GetKeyword(29908);
            case 4:
              return GetKeyword(29912);
            case 5:
              return GetKeyword(29916);
            case 6:
              return GetKeyword(29920);
            case 7:
              return GetKeyword(29924);
            case 8:
              return GetKeyword(29928);
            case 9:
              return GetKeyword(29932);
            case 10:
              return GetKeyword(29936);
            case 11:
              return GetKeyword(29940);
          }
          switch (code - ValueTable.GetInt32(29748))
          {
            case 0:
              return GetKeyword(29944);
            case 1:
              return GetKeyword(29948);
            case 2:
              return GetKeyword(29952);
            case 3:
              return GetKeyword(29956);
            case 4:
              return GetKeyword(29960);
            case 5:
              return GetKeyword(29964);
            case 6:
              return GetKeyword(29968);
            case 7:
              return GetKeyword(29972);
            case 8:
              return GetKeyword(29976);
            case 9:
              return GetKeyword(29980);
            case 10:
              return GetKeyword(29984);
            case 11:
              return GetKeyword(29988);
            case 12:
              return GetKeyword(29992);
            case 13:
              return GetKeyword(29996);
            case 14:
              return GetKeyword(30000);
            case 15:
              return GetKeyword(30004);
            case 16:
              return GetKeyword(30008);
            case 17:
              return GetKeyword(30012);
            case 18:
              return GetKeyword(30016);
            case 19:
              return GetKeyword(30020);
            case 20:
              return GetKeyword(30024);
            case 21:
              return StringTable.GetString(31401);
            case 22:
              return StringTable.GetString(31456);
            // Offsets 23 to 28, 37 and 38 have no case here and end at the default keyword below.
            case 29:
              return StringTable.GetString(31497);
            case 30:
              return StringTable.GetString(31552);
            case 31:
              return StringTable.GetString(31593);
            case 32:
              return StringTable.GetString(31666);
            case 33:
              return StringTable.GetString(31729);
            case 34:
              return StringTable.GetString(31780);
            case 35:
              return StringTable.GetString(31829);
            case 36:
              return StringTable.GetString(31874);
            case 39:
              return StringTable.GetString(31913);
          }
          return GetKeyword(30068);
        }
        switch (code - ValueTable.GetInt32(29752))
        {
          case 0:
            return GetKeyword(30028);
          case 1:
            return GetKeyword(30032);
          case 2:
            return GetKeyword(30036);
          // Offsets 3 to 5 are listed but give the same default as an unmatched code.
          case 3:
          case 4:
          case 5:
            return GetKeyword(30068);
          case 6:
            return GetKeyword(30040);
          case 7:
            return GetKeyword(30044);
          case 8:
            return StringTable.GetString(31950);
          case 9:
            return StringTable.GetString(32011);
        }
        switch (code - ValueTable.GetInt32(29756))
        {
          case 0:
            return StringTable.GetString(32058);
          case 1:
            return StringTable.GetString(32113);
          case 2:
            return StringTable.GetString(32160);
          case 3:
            return StringTable.GetString(32197);
          case 4:
            return StringTable.GetString(32224);
          case 5:
          case 6:
          case 7:
          case 8:
            return GetKeyword(30068);
          case 9:
            return StringTable.GetString(32249);
        }
        // Last switch tried for codes above both bounds; anything it misses gets the default
        // keyword.
        switch (code - ValueTable.GetInt32(29760))
        {
          case 0:
            return GetKeyword(30048);
          case 1:
            return GetKeyword(30052);
          case 2:
            return GetKeyword(30056);
          case 3:
            return GetKeyword(30060);
          case 4:
            return GetKeyword(30064);
          case 9:
            return StringTable.GetString(32330);
        }
        return GetKeyword(30068);
      }
      else
        return code.ToString();
    }

    /// <summary>
    /// True when the table value at 30072 is nonzero; no instance state is read, so all instances
    /// give the same answer.
    /// </summary>
    public override bool IsActive
    {
      get
      {
        return ValueTable.GetInt32(30072) != 0;
      }
    }

    /// <summary>
    /// Pause and ResetState2 run before ReadField, whose field name comes from StringTable and
    /// whose flag is the nonzero test of a table value.
    /// </summary>
    public override void OnStart()
    {
      this.Pause();
      this.ResetState2();
      bool result = this.ReadField(StringTable.GetString(32377), ValueTable.GetInt32(30076) != 0);
    }

    /// <summary>
    /// Reads three single-precision values at table-given positions past offset plus start, then
    /// hands UpdateRms the first two, a magnitude derived from them, and the third, in that order.
    /// </summary>
    private void ReadVector(byte[] buffer, int offset, int start)
    {
      // If the summed position reaches the buffer length nothing is read and UpdateRms is not
      // called; BitConverter.ToSingle needs four bytes from each position it reads.
      if (offset + start + ValueTable.GetInt32(30080) + ValueTable.GetInt32(30084) < buffer.Length)
      {
        float num1 = BitConverter.ToSingle(buffer, offset + start + ValueTable.GetInt32(30088));
        float num2 = BitConverter.ToSingle(buffer, offset + start + ValueTable.GetInt32(30092));
        float num3 = BitConverter.ToSingle(buffer, offset + start + ValueTable.GetInt32(30096));
        // The magnitude is the hypotenuse of the first two values when either exceeds its
        // threshold, otherwise a fixed table value; with 3 and 4 passing the test it is 5.
        // Comparisons are made in double.
        float num4 = (double) num1 > (double) ValueTable.GetSingle(30100) || (double) num2 > (double) ValueTable.GetSingle(30104) ? (float) Math.Sqrt((double) (num1 * num1 + num2 * num2)) : ValueTable.GetSingle(30108);
        this.UpdateRms(num1, num2, num4, num3);
      }
    }

    /// <summary>
    /// Result is a fixed base DateTime plus days scaled by a table factor, plus milliseconds; for
    /// days 2 and factor f it adds 2f days. The DateTime constructor and the Add calls throw
    /// ArgumentOutOfRangeException on invalid components or an out-of-range result.
    /// </summary>
    private DateTime ReadTimestamp(int days, int milliseconds)
    {
      DateTime dateTime = new DateTime(ValueTable.GetInt32(30112), ValueTable.GetInt32(30116), ValueTable.GetInt32(30120), ValueTable.GetInt32(30124), ValueTable.GetInt32(30128), ValueTable.GetInt32(30132));
      // The scaling multiplies in int before the conversion to double, so the product is bounded
      // by int range.
      DateTime dateTime2 = dateTime.AddDays((double) (days * ValueTable.GetInt32(30136)));
      return dateTime2.AddMilliseconds((double) milliseconds);
    }
  }
}
