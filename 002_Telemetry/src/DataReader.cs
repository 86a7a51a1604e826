namespace Telemetry
{
    /// <summary>
    /// Numeric pool of this part; every read hands on to the program's constant pool.
    /// </summary>
    internal static class DataReader
    {
        internal static int ReadInt(int offset) => App.Localization.ConstantPool.GetInt32(offset);
        internal static double ReadDouble(int offset) => App.Localization.ConstantPool.GetDouble(offset);
        internal static float ReadFloat(int offset) => App.Localization.ConstantPool.GetSingle(offset);
    }
}
