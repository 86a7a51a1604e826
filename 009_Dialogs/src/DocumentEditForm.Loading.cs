/*
 * Fills this form's combo boxes from the application settings, from the item and layout
 * collections, and from the separator-joined documentText, and handles closing, picking entries
 * from the list, importing a text file of numbers and loading a position. documentText is shared
 * state: LoadSettingsIntoControls and OnImportClicked each set it before calling
 * FillNumberedItems, which reads it to rebuild alignCombo. OnListSelectionChanged replaces
 * document before FillAllComboBoxes reads document.Options.Correction, so document must be set
 * before the combos are filled. Restored selections are clamped to a table fallback index when
 * they end up below a table threshold.
 */
using System;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace Dialogs {
    public partial class DocumentEditForm : BaseForm {
        /// <summary>
        /// Acts only in two of the application modes. TryGetSettings returns the stored indices and
        /// also overwrites documentText through an out parameter. If it returns false, no control
        /// is touched, and the finally block puts the cursor back even when a step throws.
        /// </summary>
        private void LoadSettingsIntoControls() {
            if ((int)appContext.Mode == ValueTable.GetInt32(41847) || (int)appContext.Mode == ValueTable.GetInt32(41851)) {
                Cursor.Current = Cursors.WaitCursor;
                try {
                    short _align, _currency;
                    bool _dueDate;
                    short _enable, _dueDateIndex;
                    int _count;
                    if (appContext.TryGetSettings(out _align, out _currency, out _dueDate, out _enable, out _dueDateIndex, out documentText, out _count)) {
                        // alignCombo is rebuilt from the documentText that was just returned
                        // before its index is set, because FillNumberedItems clears the list and
                        // would discard an index set earlier. withValues is a table value in one
                        // mode, true in a second mode and false otherwise.
                        FillNumberedItems(alignCombo, ((int)appContext.Mode == ValueTable.GetInt32(41855) ? ValueTable.GetInt32(41863) : (int)appContext.Mode == ValueTable.GetInt32(41859) ? 1 : 0) != 0);

                        alignCombo.SelectedIndex = _align;
                        if (alignCombo.SelectedIndex < ValueTable.GetInt32(41867)) alignCombo.SelectedIndex = ValueTable.GetInt32(41871);

                        currencyField.SelectedIndex = _currency;
                        if (currencyField.SelectedIndex < ValueTable.GetInt32(41875)) currencyField.SelectedIndex = ValueTable.GetInt32(41879);

                        // Called directly as a handler with null sender and arguments, so it must
                        // not depend on them; it runs before dueDateSwitch.IsOn is restored and so
                        // sees the switch's earlier state.
                        ApplySwitchState(null, null);

                        dueDateSwitch.IsOn = _dueDate;

                        enableCombo.SelectedIndex = _enable;
                        if (enableCombo.SelectedIndex < ValueTable.GetInt32(41883)) enableCombo.SelectedIndex = ValueTable.GetInt32(41887);

                        dueDateField.SelectedIndex = _dueDateIndex;
                        if (dueDateField.SelectedIndex < ValueTable.GetInt32(41891)) dueDateField.SelectedIndex = ValueTable.GetInt32(41895);
                    }
                }
                finally {
                    Cursor.Current = Cursors.Default;
                }
            }
        }

        /// <summary>
        /// Each record becomes one item whose text is its Key and whose Value is the record itself,
        /// which SelectMatchingPage later casts back; a null collection leaves the list empty.
        /// </summary>
        private void FillPageList() {
            pageCombo.Properties.Items.Clear();
            if (itemRecords != null) {
                foreach (LookupKey _record in itemRecords) {
                    AddComboItem(pageCombo, _record.Key, _record);
                }
            }
        }

        /// <summary>
        /// Scans linearly from a table start index by a table step and selects the first item whose
        /// MatchesKey accepts key. A null key, or no match, leaves the current selection as it was.
        /// </summary>
        private void SelectMatchingPage(LookupKey key) {
            if (key != null) {
                int _itemIndex = ValueTable.GetInt32(41899);
                while (_itemIndex < pageCombo.Properties.Items.Count) {
                    LookupKey _item = (LookupKey)((ComboBoxItem)pageCombo.Properties.Items[_itemIndex]).Value;
                    if (_item.MatchesKey(key)) {
                        pageCombo.SelectedIndex = _itemIndex;
                        return;
                    }
                    _itemIndex += ValueTable.GetInt32(41903);
                }
            }
        }

        /// <summary>
        /// Same pattern as FillPageList: the text is the layout's Key and the Value is the layout,
        /// which SelectMatchingMode casts back to ExtendedLookupKey.
        /// </summary>
        private void FillModeList() {
            layoutCombo.Properties.Items.Clear();
            if (layouts != null) {
                foreach (ExtendedLookupKey _layout in layouts) {
                    AddComboItem(layoutCombo, _layout.Key, _layout);
                }
            }
        }

        /// <summary>
        /// Gives each of the three combos the same CorrectionFormat choices, with a fourth choice
        /// only while InputControl07 is checked. Each is then selected by value from the current
        /// document's correction setting.
        /// </summary>
        private void FillAllComboBoxes() {
            widthField.Properties.Items.Clear();
            AddComboItem(widthField, StringTable.Get(5522), (CorrectionFormat)ValueTable.GetInt32(41907));
            AddComboItem(widthField, StringTable.Get(5533), (CorrectionFormat)ValueTable.GetInt32(41911));
            AddComboItem(widthField, StringTable.Get(5542), (CorrectionFormat)ValueTable.GetInt32(41915));
            if (InputControl07.Checked) {
                AddComboItem(widthField, StringTable.Get(5549), (CorrectionFormat)ValueTable.GetInt32(41919));
            }
            // Setting EditValue selects the item whose value equals the correction. If nothing
            // matches, for example when the correction is the fourth choice but the checkbox is
            // clear, SelectedIndex drops below the threshold and the fallback is used.
            widthField.EditValue = document.Options.Correction;
            if (widthField.SelectedIndex < ValueTable.GetInt32(41923)) {
                // Applies the fallback index here only while the list holds more items than a
                // table count.
                if (widthField.Properties.Items.Count > ValueTable.GetInt32(41927)) {
                    widthField.SelectedIndex = ValueTable.GetInt32(41931);
                }
            }

            taxRateField.Properties.Items.Clear();
            AddComboItem(taxRateField, StringTable.Get(5522), (CorrectionFormat)ValueTable.GetInt32(41935));
            AddComboItem(taxRateField, StringTable.Get(5533), (CorrectionFormat)ValueTable.GetInt32(41939));
            AddComboItem(taxRateField, StringTable.Get(5542), (CorrectionFormat)ValueTable.GetInt32(41943));
            if (InputControl07.Checked) {
                AddComboItem(taxRateField, StringTable.Get(5549), (CorrectionFormat)ValueTable.GetInt32(41947));
            }
            taxRateField.EditValue = document.Options.Correction;
            if (taxRateField.SelectedIndex < ValueTable.GetInt32(41951)) {
                taxRateField.SelectedIndex = ValueTable.GetInt32(41955);
            }

            reviewField.Properties.Items.Clear();
            AddComboItem(reviewField, StringTable.Get(5522), (CorrectionFormat)ValueTable.GetInt32(41959));
            AddComboItem(reviewField, StringTable.Get(5533), (CorrectionFormat)ValueTable.GetInt32(41963));
            AddComboItem(reviewField, StringTable.Get(5542), (CorrectionFormat)ValueTable.GetInt32(41967));
            if (InputControl07.Checked) {
                AddComboItem(reviewField, StringTable.Get(5549), (CorrectionFormat)ValueTable.GetInt32(41971));
            }
            reviewField.EditValue = document.Options.Correction;
            if (reviewField.SelectedIndex < ValueTable.GetInt32(41975)) {
                reviewField.SelectedIndex = ValueTable.GetInt32(41979);
            }
        }

        private void SelectMatchingMode(ExtendedLookupKey key) {
            if (key != null) {
                int _itemIndex = ValueTable.GetInt32(41983);
                while (_itemIndex < layoutCombo.Properties.Items.Count) {
                    ExtendedLookupKey _item = (ExtendedLookupKey)((ComboBoxItem)layoutCombo.Properties.Items[_itemIndex]).Value;
                    if (_item.MatchesKey(key)) {
                        layoutCombo.SelectedIndex = _itemIndex;
                        return;
                    }
                    _itemIndex += ValueTable.GetInt32(41987);
                }
            }
        }

        /// <summary>
        /// linkRecords is cleared first, so it stays empty when no layout is selected; otherwise
        /// Parse assigns a new list through its out parameter, built from the displayed layout
        /// text.
        /// </summary>
        private void ParseSelectedText() {
            linkRecords.Clear();
            if (layoutCombo.SelectedIndex >= ValueTable.GetInt32(41991)) {
                IItemStore.Parse(layoutCombo.Text, out linkRecords);
            }
        }

        /// <summary>
        /// Splits documentText on one table-defined separator character and adds one item per part,
        /// from a table start index by a table step. Each item's Value is the part's index as a
        /// short, which matches the short align index that LoadSettingsIntoControls restores. Null
        /// or too-short text leaves the combo empty.
        /// </summary>
        private void FillNumberedItems(OwnerDrawImageComboBox comboBox, bool withValues) {
            comboBox.Properties.Items.Clear();
            string _text = documentText;
            if (_text != null) {
                if (_text.Length > ValueTable.GetInt32(41995)) {
                    char[] _separators = new char[ValueTable.GetInt32(41999)];
                    _separators[ValueTable.GetInt32(42003)] = (char)ValueTable.GetInt32(42007);
                    string _itemText;
                    string[] _parts = _text.Split(_separators);
                    for (int _index = ValueTable.GetInt32(42011); _index < _parts.Length; _index += ValueTable.GetInt32(42019)) {
                        _itemText = StringTable.Get(9898) + _index.ToString();
                        // Keeps only the last table-given number of characters of prefix plus
                        // index, so labels have a fixed width; the Substring needs the joined
                        // string to be at least that long.
                        _itemText = _itemText.Substring(_itemText.Length - ValueTable.GetInt32(42015));
                        if (withValues) {
                            // With withValues, the part is parsed and appended between two fixed
                            // strings using a fixed number format.
                            double _number = NumberParser.ToDouble(_parts[_index]);
                            _itemText += StringTable.Get(542) + _number.ToString(StringTable.Get(5190)) + StringTable.Get(5195);
                        }
                        AddComboItem(comboBox, _itemText, (short)_index);
                    }
                }
            }
        }

        /// <summary>
        /// DialogResult is set before Close so the code that opened the form can read it
        /// afterwards.
        /// </summary>
        private void OnCloseClicked(object sender, EventArgs e) {
            DialogResult = (DialogResult)ValueTable.GetInt32(42023);
            Close();
        }

        private void SetCurrentEntry(CharacterRecord entry) {
            document = CreateWorkingCopy(entry);
        }

        /// <summary>
        /// Only on the confirming dialog result does it replace document with a working copy made
        /// from itself, set the form result and close; any other answer leaves the form open and
        /// unchanged.
        /// </summary>
        private void EditNewEntry() {
            if (new MessageDialog(null, ResourceStrings[ValueTable.GetInt32(42099)], (MessageDialog.MessageKind)ValueTable.GetInt32(42103)).ShowDialog() == (DialogResult)ValueTable.GetInt32(42107)) {
                SetCurrentEntry(document);
                DialogResult = (DialogResult)ValueTable.GetInt32(42111);
                Close();
            }
        }

        /// <summary>
        /// Replaces document with the DeepCopy result of the selected record before any check. In
        /// one document mode it asks for confirmation and may close the form; otherwise it shows or
        /// hides ValueEditor07, refreshes the layout and the combos from the new document, and
        /// switches to the notes tab. If the user declines in that mode, document stays replaced
        /// but nothing is refreshed.
        /// </summary>
        private void OnListSelectionChanged(object sender, EventArgs e) {
            if (listHost.ListBox.SelectedItem != null) {
                document = ((CharacterRecord)listHost.ListBox.SelectedItem).DeepCopy();
                if (document != null) {
                    if ((int)document.Mode == ValueTable.GetInt32(42115)) {
                        if (new MessageDialog(null, ResourceStrings[ValueTable.GetInt32(42119)], (MessageDialog.MessageKind)ValueTable.GetInt32(42123)).ShowDialog() == (DialogResult)ValueTable.GetInt32(42127)) {
                            DialogResult = (DialogResult)ValueTable.GetInt32(42131);
                            Close();
                            return;
                        }
                    }
                    else {
                        ValueEditor07.Visible = ValueTable.GetInt32(42135) != 0;
                        UpdateLayout();
                        FillAllComboBoxes();
                        mainTabs.SelectedTabPage = notesTab;
                    }
                }
            }
        }

        /// <summary>
        /// Counts the files in the allocator folder that match a fixed pattern and reports whether
        /// there are more than a table count.
        /// </summary>
        private bool HasFilesInFolder() {
            string[] _files = Directory.GetFiles(EntryIdAllocator.GetFolder(), StringTable.Get(39797));
            if (_files != null) {
                return _files.Length > ValueTable.GetInt32(42139);
            }
            return ValueTable.GetInt32(42143) != 0;
        }

        /// <summary>
        /// Reads the chosen file line by line, trims each line and parses it. Only lines whose
        /// parser out flag is false are kept, and values outside a table range are replaced by a
        /// fixed placeholder string. documentText is replaced only when the whole read succeeded
        /// and something was collected.
        /// </summary>
        private void OnImportClicked(object sender, EventArgs e) {
            using (FileSelectDialog _fileDialog = new FileSelectDialog(ValueTable.GetInt32(42147) != 0, Application.ExecutablePath, ResourceStrings[ValueTable.GetInt32(42151)], string.Concat(ResourceStrings[ValueTable.GetInt32(42155)], StringTable.Get(39808)), StringTable.Get(39837))) {
                _fileDialog.InitialDirectory = EntryIdAllocator.GetFolder();
                _fileDialog.FileName = "";
                if (_fileDialog.ShowDialog() == (DialogResult)ValueTable.GetInt32(42159)) {
                    bool _valid = ValueTable.GetInt32(42163) != 0;
                    string _values = "";
                    try {
                        string[] _textLines = File.ReadAllLines(_fileDialog.FileName);
                        if (_textLines != null) {
                            bool _right;
                            string _text;
                            double _number;

                            for (int _index = ValueTable.GetInt32(42167); _index < _textLines.Length; _index += ValueTable.GetInt32(42187)) {
                                _text = _textLines[_index].Trim();

                                _number = NumberParser.ToDouble(_text, out _right);
                                if (!_right) {
                                    if (_number < ValueTable.GetDouble(42171) || _number > ValueTable.GetDouble(42179)) _text = StringTable.Get(39846);

                                    // The first kept value starts the string, so there is no
                                    // leading separator: kept lines "a" and "b" give "a", then the
                                    // separator string, then "b".
                                    if (_values == "") {
                                        _values = _text;
                                    }
                                    else {
                                        _values = string.Concat(_values, StringTable.Get(19472), _text);
                                    }
                                }
                            }
                        }
                    }
                    catch {
                        // Any exception from reading or parsing marks the import invalid, so
                        // documentText and alignCombo stay as they were.
                        _valid = ValueTable.GetInt32(42191) != 0;
                    }

                    if (_valid && _values.Length > ValueTable.GetInt32(42195)) {
                        documentText = _values;

                        // The mode chooses withValues the same way as in LoadSettingsIntoControls,
                        // and then a table index is selected in the rebuilt list.
                        FillNumberedItems(alignCombo, ((int)appContext.Mode == ValueTable.GetInt32(42199) ? ValueTable.GetInt32(42207) : (int)appContext.Mode == ValueTable.GetInt32(42203) ? 1 : 0) != 0);
                        alignCombo.SelectedIndex = ValueTable.GetInt32(42211);
                    }
                }
            }
        }

        /// <summary>
        /// On success, copies the X, Y and Z of the stored position into the three editors and
        /// returns. Otherwise the editors keep their values, and a message is shown only when
        /// showMessage is true.
        /// </summary>
        private void LoadFieldValues(bool showMessage) {
            Point3 _position;
            bool _flag;
            ProfileFlags _flags;
            if (appContext.TryGetPosition(out _position, out _flag, out _flags)) {
                fileBinding.EditValue = _position.X;
                pathBinding.EditValue = _position.Y;
                attachmentBinding.EditValue = _position.Z;
                return;
            }
            if (showMessage) {
                new MessageDialog(null, ResourceStrings[ValueTable.GetInt32(42215)], (MessageDialog.MessageKind)ValueTable.GetInt32(42219)).ShowDialog();
            }
        }

        /// <summary>
        /// Shows a fixed resource message and does not use the dialog's result.
        /// </summary>
        private void ShowInfoDialog() {
            new MessageDialog(null, ResourceStrings[ValueTable.GetInt32(42223)], (MessageDialog.MessageKind)ValueTable.GetInt32(42227)).ShowDialog();
        }
    }
}
