/*
 * Clips a line segment to an axis-aligned rectangle using region codes: each endpoint gets a bit
 * mask of the sides of the bounds it lies beyond. ClipLine repeatedly moves one outside endpoint
 * onto a boundary line and recomputes its mask. It stops when both masks are empty or when they
 * share a bit. The endpoints are passed by ref and updated in place, so they may already be moved
 * when the loop ends on the shared-bit test.
 */
namespace Geometry {
    public class LineClipper {
        #region Outcode Constants

        private const byte OutcodeInside = 0;
        private const byte OutcodeLeft = 1;
        private const byte OutcodeRight = 2;
        private const byte OutcodeBottom = 0x4;
        private const byte OutcodeTop = 0x8;

        #endregion

        /// <summary>
        /// Builds the mask by OR-ing at most one flag for x and one for y, because each axis uses
        /// an else-if chain. A coordinate exactly on an edge adds no flag for that axis.
        /// </summary>
        private static byte ComputeOutCode(BoundingRect bounds, double x,
            double y) {
            var code = (byte)Constants.GetInt32(OutcodeInside);

            if (x < bounds.mnx) {
                code |= (byte)Constants.GetInt32(OutcodeBottom);
            }
            else if (x > bounds.mxx) {
                code |= (byte)Constants.GetInt32(OutcodeTop);
            }

            if (y < bounds.mny) {
                code |= (byte)Constants.GetInt32(12);
            }
            else if (y > bounds.mxy) {
                code |= (byte)Constants.GetInt32(16);
            }
            

            return code;
        }


        public static bool
            ClipLine(BoundingRect bounds,
                 ref double x0, ref double y0,
                 ref double x1, ref double y1) {
            var outCode0 =
                ComputeOutCode(bounds, x0, y0);
            var outCode1 =
                ComputeOutCode(bounds, x1, y1);
            bool accept = Constants.GetInt32(20) != 0;
            while (true) {
                // With no flags on either endpoint, the current coordinates, possibly already
                // clipped, are kept and the loop ends.
                if ((outCode0 | outCode1) ==
                    0) {
                    accept = Constants.GetInt32(24) != 0;
                    break;
                }

                //Check source and target are both on the same side of region
                if ((outCode0 & outCode1) != 0) {
                    break;
                }

                double x;
                double y;
                // The first endpoint is handled while it still has flags, so x0,y0 is clipped
                // before x1,y1.
                var outCodeOut = (outCode0 != 0)
                    ? outCode0
                    : outCode1;

                // Intersects with the line y = mxy using similar triangles: from (0,0) to (4,8)
                // with mxy = 4, x = 0 + 4*4/8 = 2.
                if ((outCodeOut & Constants.GetInt32(28)) !=
                    0) {
                    // top of rectangle
                    x = x0 +
                                                        (x1 - x0) *
                                                        (bounds.mxy - y0) /
                                                        (y1 - y0);
                    y = bounds.mxy;
                }
                else if ((outCodeOut & Constants.GetInt32(32)) !=
                         0) {
                    // bottom of rectangle
                    x = x0 +
                                                        (x1 - x0) *
                                                        (bounds.mny - y0) /
                                                        (y1 - y0);
                    y = bounds.mny;
                }
                else if ((outCodeOut & Constants.GetInt32(36)) !=                         0) {
                    // right of rectangle
                    y = y0 +
                                                        (y1 - y0) *
                                                        (bounds.mxx - x0) /
                                                        (x1 - x0);
                    x = bounds.mxx;
                }
                else if ((outCodeOut & Constants.GetInt32(40)) !=
                         0) 
                {
                    // left of rectangle
                    y = y0 +
                                                        (y1 - y0) *
                                                        (bounds.mnx - x0) /
                                                        (x1 - x0);
                    x = bounds.mnx;
                } else {
                    // When no tested bit matches, the new point comes from Constants.GetDouble
                    // lookups instead of an edge intersection.
                    x = Constants.GetDouble(44);
                    y = Constants.GetDouble(52);
                }

                // Replaces the endpoint the mask came from and recomputes its mask, so the next
                // pass works on the shortened segment.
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
