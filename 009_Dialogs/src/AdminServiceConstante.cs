namespace Dialogs
{
    /// <summary>
    /// The value a number of the protected settings holds when it was not read.
    /// </summary>
    internal static class AdminServiceConstante
    {
        public const double ErrorValue = -9999.0;
    }
}
