/*
 * A two-state validity flag where Invalid is 0, so a default value reads as Invalid.
 */
namespace Telemetry {
  public enum Validity {
    Invalid,
    Valid,
  }
}
