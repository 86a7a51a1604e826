/*
 * Builds and fills a DevExpress tree list that shows a read-only summary of receiver settings,
 * taken from the RecordParserBase assigned through Settings. The constructor creates the list with
 * three columns: a name, a value, and a hidden-or-shown column that holds a ContentAlignment for
 * each row. Populate clears the list and rebuilds it as top-level group rows with child item rows.
 * Which rows appear depends on the reader's visibility flag, transport, fix mode, correction
 * options and output options. The CustomDrawNodeCell handler reads those stored alignments back
 * when rows are painted, and it styles group rows only while a reader is assigned. The Get…Text
 * helpers turn numeric or enum codes into display strings and return an empty string for any code
 * they do not list.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace Dialogs
{
    /// <summary>
    /// Holds one tree list plus the settings reader whose values it renders; Settings must be
    /// assigned before Populate is called.
    /// </summary>
    internal class CorrectionTreeView
    {
        /// <summary>
        /// The control every method works on; it is created once in the constructor and is never
        /// replaced.
        /// </summary>
        private StyledTreeList tree;
        /// <summary>
        /// Source of every value Populate shows. While this is null, OnCustomDrawNodeCell skips all
        /// custom styling, and Clear(true) sets it back to null.
        /// </summary>
        private RecordParserBase SettingsReader;
        private AppSettings source;
        private TreeListColumn nameColumn;
        private TreeListColumn valueColumn;
        /// <summary>
        /// Each row stores a ContentAlignment value in this column, and OnCustomDrawNodeCell casts
        /// it back when it paints value cells.
        /// </summary>
        private TreeListColumn alignColumn;

        /// <summary>
        /// Creates the columns in a fixed order, name then value then alignment, so the three
        /// fields match the list's column order. Focused-row colours, font use and column
        /// visibility are all read from ValueTable.
        /// </summary>
        public CorrectionTreeView(AppSettings appSettings)
        {
            tree = new StyledTreeList();
            // The three table values are taken as the red, green and blue parts of the focused-row
            // background; white text is then set over it.
            tree.Appearance.FocusedRow.BackColor = Color.FromArgb(ValueTable.GetInt32(10284), ValueTable.GetInt32(10288), ValueTable.GetInt32(10292));
            tree.Appearance.FocusedRow.ForeColor = Color.White;
            nameColumn = tree.Columns.Add();
            nameColumn.AppearanceCell.Options.UseFont = ValueTable.GetInt32(10296) != 0;
            nameColumn.Visible = ValueTable.GetInt32(10300) != 0;
            valueColumn = tree.Columns.Add();
            valueColumn.AppearanceCell.Options.UseFont = ValueTable.GetInt32(10304) != 0;
            valueColumn.Visible = ValueTable.GetInt32(10308) != 0;
            alignColumn = tree.Columns.Add();
            alignColumn.Visible = ValueTable.GetInt32(10312) != 0;
            // The handler is attached here, so it runs for every painted cell from now on. Until a
            // reader is set, it returns without changing anything.
            tree.CustomDrawNodeCell += OnCustomDrawNodeCell;
            SettingsReader = null;
            source = appSettings;
        }

        /// <summary>
        /// Write-only. Assigning a reader does not refresh the display by itself; Populate has to
        /// be called to rebuild the rows from it.
        /// </summary>
        public RecordParserBase Settings { set => SettingsReader = value; }

        /// <summary>
        /// Changes how a cell looks before it is painted, and only while a reader is assigned.
        /// Level 0 nodes are the group rows Populate adds straight to tree.Nodes. They get a font
        /// style from the table and, when not selected, a background fill. Child rows get only an
        /// alignment change in the value column.
        /// </summary>
        private void OnCustomDrawNodeCell(object sender,
            CustomDrawNodeCellEventArgs e)
        {
            if (SettingsReader != null)
            {
                if (e.Node.Level == 0)
                {
                    // The table value is cast to FontStyle flags, and a new Font is built from the
                    // list's own font with that style.
                    e.Appearance.Font = new Font(tree.Font,
                        (FontStyle)ValueTable.GetInt32(9800));
                    // Selected group rows skip the fill, so the selection colour set in the
                    // constructor still shows through.
                    if (!e.Node.Selected)
                    {
                        // The fill covers e.Bounds, which is only this cell. e.Handled is not set,
                        // so the list still draws the cell text on top of the fill.
                        e.Cache.Paint.FillRectangle(e
                                .Graphics,
                            new SolidBrush(Color.FromArgb(ValueTable.GetInt32(9804), ValueTable.GetInt32(9808), ValueTable.GetInt32(9812))), e.Bounds);
                    }
                }
                else if (e.Column == valueColumn)
                {
                    // Unboxes the alignment stored in the row's alignColumn value. Only when it
                    // equals one specific table value does the cell get the horizontal alignment
                    // from the table; otherwise the default alignment stays.
                    if ((int)(ContentAlignment) e.Node.GetValue(alignColumn)
                        == ValueTable.GetInt32(9816))
                        e.Appearance.TextOptions.HAlignment = (HorzAlignment)ValueTable.GetInt32(9820);
                }
            }
        }

        /// <summary>
        /// Always returns the same instance, because the field is assigned only in the constructor.
        /// </summary>
        public StyledTreeList Tree => tree;

        /// <summary>
        /// Removing the nodes leaves the columns and the draw handler in place. Passing true also
        /// drops the reader, which switches off the custom painting in OnCustomDrawNodeCell.
        /// </summary>
        public void Clear(bool resetSettings = false)
        {
            tree.Nodes.Clear();
            if (resetSettings)
                SettingsReader = null;
        }

        /// <summary>
        /// Rebuilds the whole summary from SettingsReader. Up to three groups are made in order: a
        /// visibility group, which is always added; a correction group, added only when the
        /// transport differs from a table value; and an output group, added when ReadOptions is not
        /// null. Every row's display name comes from the texts array, at an index read from the
        /// table.
        /// </summary>
        public void Populate()
        {
            // Whether this clear also drops the reader depends on a table value, not on the
            // caller.
            Clear(ValueTable.GetInt32(9824) != 0);

            // All row labels and fixed answers come from this one array. Every texts[...] lookup
            // below depends on the index stored in the table being within its length.
            string[] texts = LineSplitter.GetStrings(ValueTable.GetInt32(9828));

            // These three are fetched once and reused for every tri-state or yes/no row in the
            // correction and output groups.
            string unknownText = texts[ValueTable.GetInt32(9832)];
            string yesText = texts[ValueTable.GetInt32(9836)];
            string noText = texts[ValueTable.GetInt32(9840)];
            // BeginUpdate stops repainting while dozens of nodes are added. The finally block
            // makes sure EndUpdate runs even if a lookup below throws, so the list is never left
            // frozen.
            tree.BeginUpdate();
            try
            {
                TreeListNode groupNode = tree.Nodes.Add();
                groupNode.SetValue(nameColumn, texts[ValueTable.GetInt32(9844)]);
                // Group rows get an empty value string, so their value cell shows as blank.
                groupNode.SetValue(valueColumn, "");
                TreeListNode itemNode = groupNode.Nodes.Add();
                itemNode.SetValue(nameColumn, texts[ValueTable.GetInt32(9848)]);
                // The alignment is set here and set again below, after the switch; the draw
                // handler reads the later value.
                itemNode.SetValue(alignColumn, (ContentAlignment)ValueTable.GetInt32(9852));
                // Three-way switch on a nullable flag. Null shows the shared unknown text, true
                // shows one label, and false, which is the only value left for default, shows
                // another.
                switch (SettingsReader.IsVisible)
                {
                    case null:
                        itemNode.SetValue(valueColumn, unknownText);
                        break;
                    case true:
                        itemNode.SetValue(valueColumn, texts[ValueTable.GetInt32(9856)]);
                        break;
                    default:
                        itemNode.SetValue(valueColumn, texts[ValueTable.GetInt32(9860)]);
                        break;
                }

                itemNode.SetValue(alignColumn, (ContentAlignment)ValueTable.GetInt32(9864));
                // The whole correction group, fix-mode row and detail rows alike, is left out for
                // one transport value.
                if ((int)SettingsReader.Transport != ValueTable.GetInt32(9868))
                {
                    groupNode = tree.Nodes.Add();
                    groupNode.SetValue(nameColumn, texts[ValueTable.GetInt32(9872)]);
                    groupNode.SetValue(valueColumn, "");
                    itemNode = groupNode.Nodes.Add();
                    itemNode.SetValue(nameColumn, texts[ValueTable.GetInt32(9876)]);
                    itemNode.SetValue(alignColumn, (ContentAlignment)ValueTable.GetInt32(9880));
                    // The fix mode is stored once and used both to choose the row text and, below,
                    // to choose which detail rows follow.
                    FixMode fixMode = SettingsReader.Mode;
                    // A mode outside these five cases sets no value, so that row's value cell
                    // stays empty.
                    switch (fixMode)
                    {
                        case FixMode.None:
                            itemNode.SetValue(valueColumn, texts[ValueTable.GetInt32(9884)]);
                            break;
                        case FixMode.Single:
                            itemNode.SetValue(valueColumn, texts[ValueTable.GetInt32(9888)]);
                            break;
                        case FixMode.Fixed:
                            itemNode.SetValue(valueColumn, texts[ValueTable.GetInt32(9892)]);
                            break;
                        case FixMode.Dgps:
                            itemNode.SetValue(valueColumn, texts[ValueTable.GetInt32(9896)]);
                            break;
                        case FixMode.Float:
                            itemNode.SetValue(valueColumn, texts[ValueTable.GetInt32(9900)]);
                            break;
                    }

                    // Detail rows need both ReadOptions and its Correction object. Without them,
                    // the group holds only the fix-mode row.
                    if (SettingsReader.ReadOptions != null &&
                        SettingsReader.ReadOptions.Correction != null)
                    {
                        // The mode is turned into an offset from a base table value, and the
                        // branches below pick on offsets 0, 3, and 1 or 2. For example, a mode
                        // three above the base takes the format-and-account branch. Any other
                        // offset adds no detail rows.
                        int modeOffset = (int)fixMode - ValueTable.GetInt32(9904);
                        if (modeOffset == 0)
                        {
                            // Inside the offset-0 branch, a station row is added only when the
                            // mode also matches this second table value.
                            if ((int)fixMode == ValueTable.GetInt32(9908))
                            {
                                itemNode = groupNode.Nodes.Add();
                                itemNode.SetValue(nameColumn, texts[ValueTable.GetInt32(9912)]);
                                // The value starts as an empty string and is replaced by the
                                // station key only when a station object exists.
                                itemNode.SetValue(valueColumn, "");
                                itemNode.SetValue(alignColumn, (ContentAlignment)ValueTable.GetInt32(9916));

                                if (SettingsReader.ReadOptions.Correction.Station != null)
                                    itemNode.SetValue(valueColumn,
                                        SettingsReader.ReadOptions.Correction.Station
                                            .Key);
                            }

                            // The server row is always added in this branch. It stays blank when
                            // there is no server.
                            itemNode = groupNode.Nodes.Add();
                            itemNode.SetValue(nameColumn, texts[ValueTable.GetInt32(9920)]);
                            itemNode.SetValue(valueColumn, "");
                            itemNode.SetValue(alignColumn, (ContentAlignment)ValueTable.GetInt32(9924));
                            if (SettingsReader.ReadOptions.Correction.Server != null)
                            {
                                // A key longer than the table threshold is shown as it is.
                                // Otherwise the row is built as Group, a separator string, Label,
                                // and a closing string.
                                if (SettingsReader.ReadOptions.Correction.Server.Key
                                        .Length > ValueTable.GetInt32(9928))
                                    itemNode.SetValue(valueColumn,
                                        SettingsReader.ReadOptions.Correction.Server
                                            .Key);
                                else
                                    itemNode.SetValue(valueColumn,
                                        SettingsReader.ReadOptions.Correction.Server
                                            .Group + StringTable.GetString(592) +
                                        SettingsReader.ReadOptions.Correction.Server
                                            .Label.ToString() + StringTable.GetString(589));
                            }

                            itemNode = groupNode.Nodes.Add();
                            itemNode.SetValue(nameColumn, texts[ValueTable.GetInt32(9932)]);
                            // The connection type is shown directly, with no conversion.
                            itemNode.SetValue(valueColumn,
                                SettingsReader.ReadOptions.Correction.ConnectionType);
                            itemNode.SetValue(alignColumn, (ContentAlignment)ValueTable.GetInt32(9936));

                            itemNode = groupNode.Nodes.Add();
                            itemNode.SetValue(nameColumn, texts[ValueTable.GetInt32(9940)]);
                            // The tracking state goes through GetTrackingText, so an unlisted
                            // state shows as blank.
                            itemNode.SetValue(valueColumn,
                                GetTrackingText(
                                    SettingsReader.ReadOptions.Correction.TrackingState));
                            itemNode.SetValue(alignColumn, (ContentAlignment)ValueTable.GetInt32(9944));

                            itemNode = groupNode.Nodes.Add();
                            itemNode.SetValue(nameColumn, texts[ValueTable.GetInt32(9948)]);
                            itemNode.SetValue(valueColumn,
                                GetFormatText(
                                    SettingsReader.ReadOptions.Correction.Format));
                            itemNode.SetValue(alignColumn, (ContentAlignment)ValueTable.GetInt32(9952));

                            // The account name and ID rows appear only when the correction reports
                            // an account; both use the same flag.
                            if (SettingsReader.ReadOptions.Correction.HasAccount)
                            {
                                itemNode = groupNode.Nodes.Add();
                                itemNode.SetValue(nameColumn, texts[ValueTable.GetInt32(9956)]);
                                itemNode.SetValue(valueColumn,
                                    SettingsReader.ReadOptions.Correction.AccountName);
                                itemNode.SetValue(alignColumn, (ContentAlignment)ValueTable.GetInt32(9960));

                                itemNode = groupNode.Nodes.Add();
                                itemNode.SetValue(nameColumn, texts[ValueTable.GetInt32(9964)]);
                                itemNode.SetValue(valueColumn,
                                    SettingsReader.ReadOptions.Correction.AccountId);
                                itemNode.SetValue(alignColumn, (ContentAlignment)ValueTable.GetInt32(9968));
                            }
                        }
                        else if (modeOffset == 3)
                        {
                            // The offset-3 branch shows only the correction format and the
                            // optional account rows; it has no server, station or tracking rows.
                            itemNode = groupNode.Nodes.Add();
                            itemNode.SetValue(nameColumn, texts[ValueTable.GetInt32(9972)]);
                            itemNode.SetValue(valueColumn, GetFormatText(
                                SettingsReader.ReadOptions.Correction.Format));
                            itemNode.SetValue(alignColumn, (ContentAlignment)ValueTable.GetInt32(9976));

                            if (SettingsReader.ReadOptions.Correction.HasAccount)
                            {
                                itemNode = groupNode.Nodes.Add();
                                itemNode.SetValue(nameColumn, texts[ValueTable.GetInt32(9980)]);
                                itemNode.SetValue(valueColumn,
                                    SettingsReader.ReadOptions.Correction.AccountName);
                                itemNode.SetValue(alignColumn, (ContentAlignment)ValueTable.GetInt32(9984));

                                itemNode = groupNode.Nodes.Add();
                                itemNode.SetValue(nameColumn, texts[ValueTable.GetInt32(9988)]);
                                itemNode.SetValue(valueColumn,
                                    SettingsReader.ReadOptions.Correction.AccountId);
                                itemNode.SetValue(alignColumn, (ContentAlignment)ValueTable.GetInt32(9992));
                            }
                        }
                        else if (modeOffset == 1 || modeOffset == 2)
                        {
                            // The channel row appears either for one specific fix mode or for any
                            // of three transports, whichever is true.
                            if ((int)fixMode == ValueTable.GetInt32(9996) ||
                                (int)SettingsReader.Transport == ValueTable.GetInt32(10000) ||
                                (int)SettingsReader.Transport == ValueTable.GetInt32(10004) ||
                                (int)SettingsReader.Transport == ValueTable.GetInt32(10008))
                            {
                                // The plain channel number is the fallback text. It is kept
                                // whenever a frequency cannot be found below.
                                string channelText = SettingsReader.ReadOptions.Correction.Channel.ToString();
                                // Only two transports try to add a frequency to the channel text.
                                if ((int)SettingsReader.Transport == ValueTable.GetInt32(10012) ||
                                    (int)SettingsReader.Transport == ValueTable.GetInt32(10016))
                                {
                                    string frequencies = SettingsReader.ReadOptions.Correction.ChannelFrequencies;
                                    if (frequencies != null)
                                    {
                                        // Builds a separator array whose size, slot and character
                                        // all come from the table, then splits the frequency list
                                        // with it.
                                        char[] separators = new char[ValueTable.GetInt32(10020)];
                                        separators[ValueTable.GetInt32(10024)] = (char)ValueTable.GetInt32(10028);
                                        string[] parts = frequencies.Split(separators);
                                        // Channel is used as an index into the split parts. For
                                        // example, with three parts, channel 2 picks the third
                                        // part, while channel 3 fails this check and the bare
                                        // number stays.
                                        if (SettingsReader.ReadOptions.Correction.Channel < parts.Length)
                                        {
                                            string frequency = parts[(int)SettingsReader.ReadOptions.Correction.Channel];
                                            // Parts no longer than the threshold are skipped. A
                                            // longer part is parsed as a double, formatted with a
                                            // table format string, and joined to the channel
                                            // number with a prefix string and a suffix string.
                                            if (frequency.Length > ValueTable.GetInt32(10032))
                                                channelText = string.Concat(channelText, StringTable.GetString(542),
                                                    NumberParser.ParseDouble(frequency).ToString(StringTable.GetString(5190)),
                                                    StringTable.GetString(5195));
                                        }
                                    }
                                }

                                itemNode = groupNode.Nodes.Add();
                                itemNode.SetValue(nameColumn, texts[ValueTable.GetInt32(10036)]);
                                itemNode.SetValue(valueColumn, channelText);
                                itemNode.SetValue(alignColumn, (ContentAlignment)ValueTable.GetInt32(10040));
                            }

                            // The four radio rows need both one specific fix mode and one of two
                            // transports.
                            if ((int)fixMode == ValueTable.GetInt32(10044))
                            {
                                if ((int)SettingsReader.Transport == ValueTable.GetInt32(10048) ||
                                    (int)SettingsReader.Transport == ValueTable.GetInt32(10052))
                                {
                                    itemNode = groupNode.Nodes.Add();
                                    itemNode.SetValue(nameColumn, texts[ValueTable.GetInt32(10056)]);
                                    // Protocol, modulation and power level each go through their
                                    // helper, so unknown codes show as blank cells.
                                    itemNode.SetValue(valueColumn, GetRadioProtocolText(
                                        SettingsReader.ReadOptions.Correction.RadioProtocol));
                                    itemNode.SetValue(alignColumn, (ContentAlignment)ValueTable.GetInt32(10060));

                                    itemNode = groupNode.Nodes.Add();
                                    itemNode.SetValue(nameColumn, texts[ValueTable.GetInt32(10064)]);
                                    itemNode.SetValue(valueColumn, GetModulationText(
                                        SettingsReader.ReadOptions.Correction.Modulation));
                                    itemNode.SetValue(alignColumn, (ContentAlignment)ValueTable.GetInt32(10068));

                                    itemNode = groupNode.Nodes.Add();
                                    itemNode.SetValue(nameColumn, texts[ValueTable.GetInt32(10072)]);
                                    itemNode.SetValue(valueColumn, GetPowerLevelText(
                                        SettingsReader.ReadOptions.Correction.PowerLevel));
                                    itemNode.SetValue(alignColumn, (ContentAlignment)ValueTable.GetInt32(10076));

                                    itemNode = groupNode.Nodes.Add();
                                    itemNode.SetValue(nameColumn, texts[ValueTable.GetInt32(10080)]);
                                    // Yes/no rows use the shared yesText and noText fetched at the
                                    // start of Populate.
                                    if (SettingsReader.ReadOptions.Correction.ErrorCorrection)
                                        itemNode.SetValue(valueColumn, yesText);
                                    else
                                        itemNode.SetValue(valueColumn, noText);
                                    itemNode.SetValue(alignColumn, (ContentAlignment)ValueTable.GetInt32(10084));
                                }
                            }

                            // The format row and the station-ID flag row are always added in the
                            // offset 1-or-2 branch, whatever the transport.
                            itemNode = groupNode.Nodes.Add();
                            itemNode.SetValue(nameColumn, texts[ValueTable.GetInt32(10088)]);
                            itemNode.SetValue(valueColumn, GetFormatText(
                                SettingsReader.ReadOptions.Correction.Format));
                            itemNode.SetValue(alignColumn, (ContentAlignment)ValueTable.GetInt32(10092));
                            itemNode = groupNode.Nodes.Add();
                            itemNode.SetValue(nameColumn, texts[ValueTable.GetInt32(10096)]);
                            if (SettingsReader.ReadOptions.Correction.HasStationId)
                                itemNode.SetValue(valueColumn, yesText);
                            else
                                itemNode.SetValue(valueColumn, noText);

                            itemNode.SetValue(alignColumn, (ContentAlignment)ValueTable.GetInt32(10100));
                            // The station ID value row follows its flag row only when the flag is
                            // set.
                            if (SettingsReader.ReadOptions.Correction.HasStationId)
                            {
                                itemNode = groupNode.Nodes.Add();
                                itemNode.SetValue(nameColumn, texts[ValueTable.GetInt32(10104)]);
                                itemNode.SetValue(valueColumn,
                                    SettingsReader.ReadOptions.Correction.StationId);
                                itemNode.SetValue(alignColumn, (ContentAlignment)ValueTable.GetInt32(10108));
                            }

                            // The secondary-server rows pass four nested checks in order: the
                            // transport is not one excluded value, the parsed firmware version is
                            // at least a table threshold, IsVisible is exactly false, and the
                            // transport is one of two values.
                            if ((int)SettingsReader.Transport != ValueTable.GetInt32(10112))
                                if (NumberParser.ParseDouble(
                                        SettingsReader.FirmwareVersion) >= ValueTable.GetDouble(10116))
                                    if (SettingsReader.IsVisible == false)
                                    {
                                        if ((int)SettingsReader.Transport == ValueTable.GetInt32(10124) ||
                                            (int)SettingsReader.Transport == ValueTable.GetInt32(10128))
                                        {
                                            itemNode = groupNode.Nodes.Add();
                                            itemNode.SetValue(nameColumn, texts[ValueTable.GetInt32(10132)]);
                                            if (SettingsReader.ReadOptions.Correction.UseSecondary)
                                                itemNode.SetValue(valueColumn, yesText);
                                            else
                                                itemNode.SetValue(valueColumn, noText);

                                            itemNode.SetValue(alignColumn, (ContentAlignment)ValueTable.GetInt32(10136));

                                            // The host and port rows are added only when the
                                            // secondary option is on; the flag row above is added
                                            // either way.
                                            if (SettingsReader.ReadOptions.Correction.UseSecondary)
                                            {
                                                itemNode = groupNode.Nodes.Add();
                                                itemNode.SetValue(nameColumn, texts[ValueTable.GetInt32(10140)]);
                                                itemNode.SetValue(valueColumn,
                                                    SettingsReader.ReadOptions.Correction.SecondaryHost);
                                                itemNode.SetValue(alignColumn, (ContentAlignment)ValueTable.GetInt32(10144));

                                                itemNode = groupNode.Nodes.Add();
                                                itemNode.SetValue(nameColumn, texts[ValueTable.GetInt32(10148)]);
                                                itemNode.SetValue(valueColumn,
                                                    SettingsReader.ReadOptions.Correction.SecondaryPort);
                                                itemNode.SetValue(alignColumn, (ContentAlignment)ValueTable.GetInt32(10152));
                                            }
                                        }
                                    }
                        }
                    }
                }

                // This group depends only on ReadOptions. It is added even when the correction
                // group was skipped for its transport.
                if (SettingsReader.ReadOptions != null)
                {
                    groupNode = tree.Nodes.Add();
                    groupNode.SetValue(nameColumn, texts[ValueTable.GetInt32(10156)]);
                    groupNode.SetValue(valueColumn, "");
                    // Each output row except measurements is left out for one transport value.
                    // Each check compares against its own table entry.
                    if ((int)SettingsReader.Transport != ValueTable.GetInt32(10160))
                    {
                        itemNode = groupNode.Nodes.Add();
                        itemNode.SetValue(nameColumn, texts[ValueTable.GetInt32(10164)]);
                        // The file name is shown as it is. A null name leaves the value cell
                        // empty.
                        itemNode.SetValue(valueColumn, SettingsReader.ReadOptions.Output.FileName);
                        itemNode.SetValue(alignColumn, (ContentAlignment)ValueTable.GetInt32(10168));
                    }

                    if ((int)SettingsReader.Transport != ValueTable.GetInt32(10172))
                    {
                        itemNode = groupNode.Nodes.Add();
                        itemNode.SetValue(nameColumn, texts[ValueTable.GetInt32(10176)]);
                        itemNode.SetValue(alignColumn, (ContentAlignment)ValueTable.GetInt32(10180));
                        if (SettingsReader.ReadOptions.Output.LogRaw)
                            itemNode.SetValue(valueColumn, yesText);
                        else
                            itemNode.SetValue(valueColumn, noText);
                    }

                    if ((int)SettingsReader.Transport != ValueTable.GetInt32(10184))
                    {
                        itemNode = groupNode.Nodes.Add();
                        itemNode.SetValue(nameColumn, texts[ValueTable.GetInt32(10188)]);
                        itemNode.SetValue(alignColumn, (ContentAlignment)ValueTable.GetInt32(10192));
                        if (SettingsReader.ReadOptions.Output.LogPositions)
                            itemNode.SetValue(valueColumn, yesText);
                        else
                            itemNode.SetValue(valueColumn, noText);
                    }

                    if ((int)SettingsReader.Transport != ValueTable.GetInt32(10196))
                    {
                        itemNode = groupNode.Nodes.Add();
                        itemNode.SetValue(nameColumn, texts[ValueTable.GetInt32(10200)]);
                        itemNode.SetValue(alignColumn, (ContentAlignment)ValueTable.GetInt32(10204));
                        if (SettingsReader.ReadOptions.Output.LogEvents)
                            itemNode.SetValue(valueColumn, yesText);
                        else
                            itemNode.SetValue(valueColumn, noText);
                    }

                    // The measurements row has no transport check and is added whenever this group
                    // exists.
                    itemNode = groupNode.Nodes.Add();
                    itemNode.SetValue(nameColumn, texts[ValueTable.GetInt32(10208)]);
                    itemNode.SetValue(alignColumn, (ContentAlignment)ValueTable.GetInt32(10212));
                    if (SettingsReader.ReadOptions.Output.LogMeasurements)
                        itemNode.SetValue(valueColumn, yesText);
                    else
                        itemNode.SetValue(valueColumn, noText);

                    // The auto-log row and the rate row share one transport check.
                    if ((int)SettingsReader.Transport != ValueTable.GetInt32(10216))
                    {
                        itemNode = groupNode.Nodes.Add();
                        itemNode.SetValue(nameColumn, texts[ValueTable.GetInt32(10220)]);
                        itemNode.SetValue(alignColumn, (ContentAlignment)ValueTable.GetInt32(10224));
                        if (SettingsReader.ReadOptions.Output.LogAuto)
                            itemNode.SetValue(valueColumn, yesText);
                        else
                            itemNode.SetValue(valueColumn, noText);
                        itemNode = groupNode.Nodes.Add();
                        itemNode.SetValue(nameColumn, texts[ValueTable.GetInt32(10228)]);
                        itemNode.SetValue(alignColumn, (ContentAlignment)ValueTable.GetInt32(10232));
                        // The rate is cast to short and turned into an offset from a base value.
                        // Offsets 0 to 3 map to four text indices. For example, a rate one above
                        // the base gives offset 1 and takes the text stored at the second of those
                        // indices. Failing those, one exact value gets a fifth text, and any other
                        // rate leaves the cell empty.
                        UpdateRate rate = (UpdateRate)SettingsReader.ReadOptions.Output.Rate;
                        int rateOffset = (short)rate - ValueTable.GetInt32(10236);
                        if (rateOffset == 0)
                            itemNode.SetValue(valueColumn, texts[ValueTable.GetInt32(10256)]);
                        else if (rateOffset == 1)
                            itemNode.SetValue(valueColumn, texts[ValueTable.GetInt32(10252)]);
                        else if (rateOffset == 2)
                            itemNode.SetValue(valueColumn, texts[ValueTable.GetInt32(10248)]);
                        else if (rateOffset == 3)
                            itemNode.SetValue(valueColumn, texts[ValueTable.GetInt32(10244)]);
                        else if ((short)rate == ValueTable.GetInt32(10240))
                            itemNode.SetValue(valueColumn, texts[ValueTable.GetInt32(10260)]);
                    }
                }

                // Expanding inside the update block means the groups appear already open when
                // painting resumes.
                tree.ExpandAll();
            }
            finally
            {
                tree.EndUpdate();
            }
        }

        /// <summary>
        /// Maps protocol codes 0 to 7 to fixed strings. Any other code, including a negative one,
        /// gives an empty string.
        /// </summary>
        private string GetRadioProtocolText(int protocol)
        {
            switch (protocol)
            {
                case 0: return StringTable.GetString(5204);
                case 1: return StringTable.GetString(5235);
                case 2: return StringTable.GetString(5258);
                case 3: return StringTable.GetString(5283);
                case 4: return StringTable.GetString(5312);
                case 5: return StringTable.GetString(5339);
                case 6: return StringTable.GetString(5364);
                case 7: return StringTable.GetString(5397);
                default: return "";
            }
        }

        /// <summary>
        /// The code is shifted by a base table value before the switch, so only the base and the
        /// two values after it have labels. For example, base + 2 reaches case 2.
        /// </summary>
        private string GetModulationText(int modulation)
        {
            switch (modulation - ValueTable.GetInt32(10264))
            {
                case 0: return StringTable.GetString(5430);
                case 1: return StringTable.GetString(5447);
                case 2: return StringTable.GetString(5464);
                default: return "";
            }
        }

        /// <summary>
        /// Checks the three table values in order and returns the first one that matches; a level
        /// that matches none gives an empty string.
        /// </summary>
        private string GetPowerLevelText(int powerLevel)
        {
            if (powerLevel == ValueTable.GetInt32(10268))
                return StringTable.GetString(5481);
            if (powerLevel == ValueTable.GetInt32(10272))
                return StringTable.GetString(5494);
            if (powerLevel == ValueTable.GetInt32(10276))
                return StringTable.GetString(5507);
            return "";
        }

        /// <summary>
        /// Three formats have their own label strings. RTCM2 and RTCA show their enum names.
        /// </summary>
        private string GetFormatText(CorrectionFormat format)
        {
            switch (format)
            {
                case CorrectionFormat.RTCM3:
                    return StringTable.GetString(5522);
                case CorrectionFormat.CMRPLUS:
                    return StringTable.GetString(5533);
                case CorrectionFormat.CMR:
                    return StringTable.GetString(5542);
                case CorrectionFormat.RTCM2: case CorrectionFormat.RTCA:
                    return format.ToString();
                default:
                    // Any other value shows its enum name, or its number if it is not a defined
                    // member. The one exception is a single table value, which gets a fixed label.
                    if ((int)format != ValueTable.GetInt32(10280))
                        return format.ToString();
                    return StringTable.GetString(5549);
            }
        }

        /// <summary>
        /// Maps each of the five listed states to a label; any other value gives an empty string.
        /// </summary>
        private string GetTrackingText(TrackingState state)
        {
            switch (state)
            {
                case TrackingState.Lost:
                    return StringTable.GetString(5568);
                case TrackingState.Searching:
                    return StringTable.GetString(5575);
                case TrackingState.Tracking:
                    return StringTable.GetString(5586);
                case TrackingState.Idle:
                    return StringTable.GetString(5593);
                case TrackingState.Fixed:
                    return StringTable.GetString(5608);
                default:
                    return "";
            }
        }
    }
}
