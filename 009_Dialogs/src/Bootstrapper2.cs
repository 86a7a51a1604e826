namespace Dialogs
{
    /// <summary>
    /// The obfuscator's runtime hook, which every parser constructor calls. It has no work of its
    /// own here; the call is kept.
    /// </summary>
    internal static class Bootstrapper2
    {
        public static void Initialize()
        {
        }
    }
}
