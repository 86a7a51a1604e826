namespace Geometry {
    /// <summary>
    /// Clips a segment against a rectangle by giving each endpoint a bit code for the sides it lies
    /// beyond. It then moves outside endpoints onto edge lines until the segment is either wholly
    /// inside or rejected.
    /// </summary>
    public class LineClipper {
        #region Outcode Constants

        private const byte OutcodeInside = 0;
        private const byte OutcodeLeft = 1;
        private const byte OutcodeRight = 2;
        private const byte OutcodeBottom = 0x4;
        private const byte OutcodeTop = 0x8;

        #endregion

        /// <summary>
        /// Uses else-if on each axis, so the code carries at most one bit for x and one for y.
        /// </summary>
        private static byte ComputeOutCode(BoundingRect bounds, double x,
            double y) {
            var code = (byte)Constants.c60edb5428a18f710e295da473bf33906(OutcodeInside);

            if (x < bounds.cc55eb25f94ccc7b41c620a4b581efe77) {
                code |= (byte)Constants.c60edb5428a18f710e295da473bf33906(OutcodeBottom);
            }
            else if (x > bounds.c00db0072e4d0de1bfec900fc21a82f8e) {
                code |= (byte)Constants.c60edb5428a18f710e295da473bf33906(OutcodeTop);
            }

            if (y < bounds.c9be04a0ad813eac590e622b21b071c09) {
                code |= (byte)Constants.c60edb5428a18f710e295da473bf33906(12);
            }
            else if (y > bounds.cc846a997a2ca0517e0c09a5587c92351) {
                code |= (byte)Constants.c60edb5428a18f710e295da473bf33906(16);
            }
            

            return code;
        }


        /// <summary>
        /// The endpoints are passed by ref and rewritten in place. On a false return they may
        /// already have been partly moved, so callers should not rely on their values then.
        /// </summary>
        public static bool
            ClipLine(BoundingRect bounds,
                 ref double x0, ref double y0,
                 ref double x1, ref double y1) {
            var outCode0 =
                ComputeOutCode(bounds, x0, y0);
            var outCode1 =
                ComputeOutCode(bounds, x1, y1);
            bool accept = Constants.c60edb5428a18f710e295da473bf33906(20) != 0;
            while (true) {
                // When neither code has a bit set, both endpoints are inside and the segment is
                // accepted as it stands.
                if ((outCode0 | outCode1) ==
                    0) {
                    accept = Constants.c60edb5428a18f710e295da473bf33906(24) != 0;
                    break;
                }

                //Check source and target are both on the same side of region
                if ((outCode0 & outCode1) != 0) {
                    // A bit shared by both codes means both ends lie beyond the same side, so no
                    // part can cross the region.
                    break;
                }

                double x;
                double y;
                // Endpoint 0 is clipped first whenever it is outside. Endpoint 1 is handled only
                // after endpoint 0 is inside.
                var outCodeOut = (outCode0 != 0)
                    ? outCode0
                    : outCode1;

                // The order of these tests fixes which edge line is clipped against first. Each
                // pass moves the point along the segment to that line.
                if ((outCodeOut & Constants.c60edb5428a18f710e295da473bf33906(28)) !=
                    0) {
                    // top of rectangle
                    x = x0 +
                                                        (x1 - x0) *
                                                        (bounds.cc846a997a2ca0517e0c09a5587c92351 - y0) /
                                                        (y1 - y0);
                    y = bounds.cc846a997a2ca0517e0c09a5587c92351;
                }
                else if ((outCodeOut & Constants.c60edb5428a18f710e295da473bf33906(32)) !=
                         0) {
                    // bottom of rectangle
                    x = x0 +
                                                        (x1 - x0) *
                                                        (bounds.c9be04a0ad813eac590e622b21b071c09 - y0) /
                                                        (y1 - y0);
                    y = bounds.c9be04a0ad813eac590e622b21b071c09;
                }
                else if ((outCodeOut & Constants.c60edb5428a18f710e295da473bf33906(36)) !=                         0) {
                    // right of rectangle
                    y = y0 +
                                                        (y1 - y0) *
                                                        (bounds.c00db0072e4d0de1bfec900fc21a82f8e - x0) /
                                                        (x1 - x0);
                    x = bounds.c00db0072e4d0de1bfec900fc21a82f8e;
                }
                else if ((outCodeOut & Constants.c60edb5428a18f710e295da473bf33906(40)) !=
                         0) 
                {
                    // left of rectangle
                    y = y0 +
                                                        (y1 - y0) *
                                                        (bounds.cc55eb25f94ccc7b41c620a4b581efe77 - x0) /
                                                        (x1 - x0);
                    x = bounds.cc55eb25f94ccc7b41c620a4b581efe77;
                } else {
                    x = Constants.c433c2be4249630bc19be8be352d14a8b(44);
                    y = Constants.c433c2be4249630bc19be8be352d14a8b(52);
                }

                // Recomputing the moved endpoint's code is what lets the loop end. Without it the
                // same endpoint would be clipped forever.
                if (outCodeOut == outCode0) {
                    x0 = x;
                    y0 = y;
                    outCode0 = ComputeOutCode(bounds, x0,
                        y0);
                }
                else {
                    x1 = x;
                    y1 = y;
                    outCode1 = ComputeOutCode(bounds, x1, y1);
                }
            }

            return accept;
        }
    }
}
