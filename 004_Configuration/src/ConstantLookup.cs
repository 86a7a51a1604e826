namespace Configuration
{
    /// <summary>
    /// Numeric pool of this part; every read hands on to the program's constant pool.
    /// </summary>
    internal static class ConstantLookup
    {
        internal static int Get(int offset) => App.Localization.ConstantPool.GetInt32(offset);

        internal static int GetInt32(int offset) => App.Localization.ConstantPool.GetInt32(offset);

        internal static double GetDouble(int offset) => App.Localization.ConstantPool.GetDouble(offset);

    }
}
