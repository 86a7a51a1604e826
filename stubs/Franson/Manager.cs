// Stand-in for Franson BlueTools' Manager (the Bluetooth stack host): not served here.
using System;

namespace Franson.BlueTools
{
    /// <summary>
    /// The stack's manager. No licence key can be verified here, so whatever key was set, the
    /// manager refuses to start, as the library does without a valid key.
    /// </summary>
    public class Manager : IDisposable
    {
        private Manager()
        {
        }

        public Network[] Networks { get; }

        public static Manager GetManager()
        {
            throw new InvalidOperationException("BlueTools licence key \"" + License.Key + "\" is not valid; the Bluetooth manager does not start.");
        }

        public void Dispose()
        {
        }
    }
}
