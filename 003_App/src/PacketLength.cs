namespace App
{
    /// <summary>
    /// Packet lengths the port settings offer (ConfigTables.ShortValues).
    /// </summary>
    public enum PacketLength : short
    {
        PACKET_LENGTH_LENGTH_8 = 8,
        PACKET_LENGTH_LENGTH_12 = 12
    }
}
