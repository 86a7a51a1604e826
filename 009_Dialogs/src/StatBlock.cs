/*
 * Creates a stat set whose nine values are all read from ValueTable; every value except Experience
 * is narrowed to short.
 */
namespace Dialogs
{
    public class StatBlock
    {
        public short Level;
        public int Experience;
        public short Health;
        public short Mana;
        public short Attack;
        public short Defense;
        public short Speed;
        public short Luck;
        public short Range;

        public StatBlock()
        {
            // In an unchecked context the cast keeps only the low 16 bits, so a stored 40000 would
            // become -25536.
            Level = (short)ValueTable.GetInt(34443);
            Experience = ValueTable.GetInt(34447);
            Health = (short)ValueTable.GetInt(34451);
            Mana = (short)ValueTable.GetInt(34455);
            Attack = (short)ValueTable.GetInt(34459);
            Defense = (short)ValueTable.GetInt(34463);
            Speed = (short)ValueTable.GetInt(34467);
            Luck = (short)ValueTable.GetInt(34471);
            Range = (short)ValueTable.GetInt(34475);
        }
    }
}
