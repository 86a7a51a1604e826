/*
 * Describes an item as a value type: the constructor takes the text and size fields from its
 * arguments and reads Connection, Cost and IsStackable from ValueTable. Tooltip starts empty.
 * Clone copies all twelve fields into a new struct, and the copy shares the same immutable string
 * references.
 */
namespace Dialogs
{
    public struct ItemInfo
    {
        public ConnectionType Connection;
        public string Code;
        public string DisplayName;
        public int Count;
        public short Width;
        public short Height;
        public short Depth;
        public string Description;
        public string Icon;
        public string Tooltip;
        public int Cost;
        public bool IsStackable;

        /// <summary>
        /// In the parameter list, description and icon come before count and the three short
        /// dimensions.
        /// </summary>
        public ItemInfo(string code, string displayName, string description, string icon, int count, short width, short height, short depth)
        {
            Connection = (ConnectionType)ValueTable.GetInt(34515);
            Code = code;
            DisplayName = displayName;
            Count = count;
            Width = width;
            Height = height;
            Depth = depth;
            Description = description;
            Icon = icon;
            Tooltip = "";
            Cost = ValueTable.GetInt(34519);
            // Zero gives false and any other value gives true.
            IsStackable = ValueTable.GetInt(34523) == 0 ? false : true;
        }

        public ItemInfo Clone()
        {
            // Starts from the all-default struct, and the initializer then fills every field, so
            // nothing keeps its default.
            return new ItemInfo()
            {
                Connection = Connection,
                Count = Count,
                Description = Description,
                DisplayName = DisplayName,
                Icon = Icon,
                Code = Code,
                Height = Height,
                Width = Width,
                Depth = Depth,
                Tooltip = Tooltip,
                Cost = Cost,
                IsStackable = IsStackable,
            };
        }
    }
}
