namespace App
{
    /// <summary>
    /// Numeric pool of this part; every read hands on to the program's constant pool.
    /// </summary>
    internal static class DataBlobReader
    {
        internal static int ReadInt32(int offset) => App.Localization.ConstantPool.GetInt32(offset);
    }
}
