/*
 * Kinds of position fix, numbered 0 (NoFix) to 4 (FixedRtk) by declaration order.
 */
using System;

namespace Telemetry {
  public enum FixQuality {
    NoFix,
    Single,
    Differential,
    FloatRtk,
    FixedRtk,
  }
}
