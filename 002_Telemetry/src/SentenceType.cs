/*
 * Kinds of sentence, where Unknown is 0, so an unset value reads as Unknown.
 */
namespace Telemetry {
  public enum SentenceType {
    Unknown,
    Gga,
    Rmc,
    Gsa,
    Gsv,
    Vtg,
  }
}
