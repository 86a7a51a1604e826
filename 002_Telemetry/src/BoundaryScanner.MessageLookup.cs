/*
 * Translates a key string into a message string by testing it, in a fixed order, against 56 key
 * entries read from StringTable and returning the message entry paired with the first match. Both
 * keys and messages come from StringTable by integer index, so the mapping depends on that table's
 * contents rather than on literals written here. A key that matches none of the entries gets one
 * shared default entry.
 */
namespace Telemetry
{
  /// <summary>
  /// Inherits from BaseLogger; the part shown adds only a private lookup helper.
  /// </summary>
  public class BoundaryScanner : BaseLogger
  {
    /// <summary>
    /// Compares with ==, which for strings is ordinal, case-sensitive value equality, so a key that
    /// differs only in letter case does not match. Each test fetches its key from StringTable
    /// again, so one call can make up to 56 key lookups plus one for the result.
    /// </summary>
    private string LookupMessage(string key)
    {
      // Tests run top to bottom and return on the first match, so if two key entries held the same
      // text, only the earlier pair could ever be reached. Example: a key equal to entry 530 fails
      // this test, matches the next one, returns entry 22500 and skips the rest.
      if (key == StringTable.GetString(1988))
        return StringTable.GetString(22489);
      if (key == StringTable.GetString(530))
        return StringTable.GetString(22500);
      if (key == StringTable.GetString(3292))
        return StringTable.GetString(22511);
      if (key == StringTable.GetString(18641))
        return StringTable.GetString(22522);
      if (key == StringTable.GetString(18112))
        return StringTable.GetString(22533);
      if (key == StringTable.GetString(18368))
        return StringTable.GetString(22542);
      if (key == StringTable.GetString(16673))
        return StringTable.GetString(22553);
      if (key == StringTable.GetString(18429))
        return StringTable.GetString(22564);
      if (key == StringTable.GetString(18432))
        return StringTable.GetString(22583);
      if (key == StringTable.GetString(18435))
        return StringTable.GetString(22596);
      if (key == StringTable.GetString(18438))
        return StringTable.GetString(22609);
      // Key indices jump around while message indices rise through the list, so one pair's indices
      // can't be derived from its neighbours'; each pairing holds only as written.
      if (key == StringTable.GetString(22309))
        return StringTable.GetString(22622);
      if (key == StringTable.GetString(19407))
        return StringTable.GetString(22653);
      if (key == StringTable.GetString(19412))
        return StringTable.GetString(22676);
      if (key == StringTable.GetString(22314))
        return StringTable.GetString(22701);
      if (key == StringTable.GetString(22319))
        return StringTable.GetString(22716);
      if (key == StringTable.GetString(20982))
        return StringTable.GetString(22731);
      if (key == StringTable.GetString(19417))
        return StringTable.GetString(22744);
      if (key == StringTable.GetString(19422))
        return StringTable.GetString(22759);
      if (key == StringTable.GetString(19181))
        return StringTable.GetString(22768);
      if (key == StringTable.GetString(21052))
        return StringTable.GetString(22783);
      if (key == StringTable.GetString(22324))
        return StringTable.GetString(22802);
      if (key == StringTable.GetString(21086))
        return StringTable.GetString(22831);
      if (key == StringTable.GetString(21047))
        return StringTable.GetString(22852);
      if (key == StringTable.GetString(22329))
        return StringTable.GetString(22875);
      if (key == StringTable.GetString(22334))
        return StringTable.GetString(22886);
      // Order matters only for duplicate key texts. Moving a pair changes which message wins if
      // its key text also appears in another pair.
      if (key == StringTable.GetString(22339))
        return StringTable.GetString(22901);
      if (key == StringTable.GetString(22344))
        return StringTable.GetString(22920);
      if (key == StringTable.GetString(22349))
        return StringTable.GetString(22949);
      if (key == StringTable.GetString(22354))
        return StringTable.GetString(22964);
      if (key == StringTable.GetString(22359))
        return StringTable.GetString(22981);
      if (key == StringTable.GetString(22364))
        return StringTable.GetString(22998);
      if (key == StringTable.GetString(22369))
        return StringTable.GetString(23015);
      if (key == StringTable.GetString(22374))
        return StringTable.GetString(23028);
      if (key == StringTable.GetString(22379))
        return StringTable.GetString(23043);
      if (key == StringTable.GetString(22384))
        return StringTable.GetString(23060);
      if (key == StringTable.GetString(22389))
        return StringTable.GetString(23081);
      if (key == StringTable.GetString(22394))
        return StringTable.GetString(23096);
      if (key == StringTable.GetString(22399))
        return StringTable.GetString(23123);
      if (key == StringTable.GetString(22404))
        return StringTable.GetString(23148);
      if (key == StringTable.GetString(22409))
        return StringTable.GetString(23175);
      if (key == StringTable.GetString(22414))
        return StringTable.GetString(23202);
      if (key == StringTable.GetString(22419))
        return StringTable.GetString(23227);
      if (key == StringTable.GetString(22424))
        return StringTable.GetString(23254);
      if (key == StringTable.GetString(22429))
        return StringTable.GetString(23269);
      if (key == StringTable.GetString(22434))
        return StringTable.GetString(23284);
      if (key == StringTable.GetString(22439))
        return StringTable.GetString(23299);
      if (key == StringTable.GetString(22444))
        return StringTable.GetString(23316);
      if (key == StringTable.GetString(22449))
        return StringTable.GetString(23325);
      if (key == StringTable.GetString(22454))
        return StringTable.GetString(23334);
      if (key == StringTable.GetString(22459))
        return StringTable.GetString(23343);
      if (key == StringTable.GetString(22464))
        return StringTable.GetString(23352);
      if (key == StringTable.GetString(22469))
        return StringTable.GetString(23361);
      if (key == StringTable.GetString(22474))
        return StringTable.GetString(23378);
      if (key == StringTable.GetString(22479))
        return StringTable.GetString(23401);
      // Last of the 56 pairs. A pair added after this one would still be tested before the default
      // below.
      if (key == StringTable.GetString(22484))
        return StringTable.GetString(23410);
      // Reached by every key that equals none of the key entries above. Callers receive this one
      // shared entry, so an unknown key can't be told apart from a known key whose paired message
      // has the same text.
      return StringTable.GetString(9312);
    }
  }
}
