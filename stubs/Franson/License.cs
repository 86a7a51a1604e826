// Stand-in for Franson BlueTools' License (Bluetooth stack licence): not served here.
namespace Franson.BlueTools
{
    /// <summary>
    /// Takes the licence key that the manager checks when it starts.
    /// </summary>
    public class License
    {
        internal static string Key;

        public string LicenseKey
        {
            set { Key = value; }
        }
    }
}
