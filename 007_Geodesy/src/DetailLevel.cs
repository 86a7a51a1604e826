/*
 * Four detail levels, whose integer value rises from coarsest to finest.
 */
namespace Geodesy
{
    public enum DetailLevel
    {
        Coarsest = 0,
        Coarse = 1,
        Fine = 2,
        Finest = 3,
    }
}
