namespace Dialogs
{
    /// <summary>
    /// Value pool of the dialogs; every read hands on to the program's pools. The names are the
    /// ones the callers use for each kind of value.
    /// </summary>
    internal static class ValueTable
    {
        internal static int Get(int offset) => App.Localization.ConstantPool.GetInt32(offset);
        internal static int GetInt(int offset) => App.Localization.ConstantPool.GetInt32(offset);
        internal static int GetInt32(int offset) => App.Localization.ConstantPool.GetInt32(offset);
        internal static int GetInteger(int offset) => App.Localization.ConstantPool.GetInt32(offset);
        internal static int GetValue(int offset) => App.Localization.ConstantPool.GetInt32(offset);
        internal static int ReadWord(int offset) => App.Localization.ConstantPool.GetInt32(offset);
        internal static double GetDouble(int offset) => App.Localization.ConstantPool.GetDouble(offset);
        internal static float GetFloat(int offset) => App.Localization.ConstantPool.GetSingle(offset);
        internal static float GetSingle(int offset) => App.Localization.ConstantPool.GetSingle(offset);
        /// <summary>
        /// Their callers read 8-byte entries under these names (the entry after each is 8 further on).
        /// </summary>
        internal static double GetText(int offset) => App.Localization.ConstantPool.GetDouble(offset);
        internal static double ReadString(int offset) => App.Localization.ConstantPool.GetDouble(offset);
    }
}
