/*
 * Lists the three orders in which coordinate components may appear.
 */
namespace Geodesy
{
    public enum CoordinateOrder
    {
        LatitudeFirst = 0,
        LongitudeFirst = 1,
        HeightFirst = 2,
    }
}
