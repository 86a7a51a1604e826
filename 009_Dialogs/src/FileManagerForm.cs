/*
 * Lists the files reported by a capture device in a multi-select list and lets the user delete all
 * of them, delete the selected ones, or download the selected ones into a chosen folder. Every
 * reload follows one path: DisplayImagesForType asks the device for its file list,
 * GenerateListImageByFilter builds the displayed list from it, sortFileAndDisplay orders it, and
 * the result is bound to the list box. In grouped mode, files that share a name apart from the
 * extension appear as one row. Actions on such a row are mapped back to every matching file in the
 * device list. During downloads the Close button's Tag is set to 1, and clicking it then sets
 * captureDevice.IsEnabled to true, which the download loops read as a request to stop.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace Dialogs
{
    public partial class FileManagerForm : BaseForm
    {
        #region Variable

        /// <summary>
        /// Device that supplies the file list and performs every delete and download. Its IsEnabled
        /// flag is also used here as the cancel signal for download loops.
        /// </summary>
        private RecordParserBase captureDevice;
        /// <summary>
        /// Full file list as filled by the device. Grouped-mode actions search it to turn a
        /// displayed group name back into real file names.
        /// </summary>
        ArrayList lsCapturingImages;
        /// <summary>
        /// List bound to the list box and used for drawing and selection toggling. In grouped mode
        /// it holds copies of the entries with the extension removed and the sizes summed.
        /// </summary>
        ArrayList lsDisplayFilterCapturingImages;
        /// <summary>
        /// Sort order chosen in the sort combo, reapplied on every reload. It holds the enum's
        /// default value until the sort combo first raises SelectedIndexChanged.
        /// </summary>
        DeviceState CurrentFileGroupSortType;
        private AppSettings appSettings;
        /// <summary>
        /// Called only after DeleteAllFiles returns true. It may be null.
        /// </summary>
        Func<bool> PlaySoundCallback;
        /// <summary>
        /// Text the progress bar shows through progressBar_CustomDisplayText. UpdateProgress sets
        /// it.
        /// </summary>
        private string progressText;
        /// <summary>
        /// Localized strings. All captions and dialog texts index into this array with ValueTable
        /// values, so it must be filled before InitialControlsWithLocalizedResources runs.
        /// </summary>
        private string[] localizedResources;

        #endregion Variable

        #region Constructor

        /// <summary>
        /// Order matters here. Selecting an image type inside InitialFourImageTypeRadioButtons
        /// triggers a reload through captureDevice, so the device and both lists must be assigned
        /// before that call.
        /// </summary>
        public FileManagerForm(RecordParserBase device, AppSettings appSettings,
           Func<bool> playSoundCallback)
        {
            InitializeComponent();
            // Every later localized lookup depends on this array, so it has to be built before the
            // captions are set on the next line.
            localizedResources = LineSplitter.Split(ValueTable.GetInt(58719));
            InitialControlsWithLocalizedResources();
            this.captureDevice = device;
            lsCapturingImages = new ArrayList();
            lsDisplayFilterCapturingImages = new ArrayList();
            this.appSettings = appSettings;
            PlaySoundCallback = playSoundCallback;

            // Runs last because it selects combo items, and those selection handlers read the
            // device and the lists assigned above.
            InitialFourImageTypeRadioButtons();
        }

        #endregion Constructor

        #region Method

        /// <summary>
        /// Reads the mode stored in the selected image-type item. It needs an item to be selected:
        /// with none, the cast yields null and reading Value throws. The constructor always selects
        /// one, so the property is usable from then on.
        /// </summary>
        private PortMode ImageTypeFilter
        {
            get
            {
                return (PortMode)
                    ((ImageComboBoxItem)cbbImageType.SelectedItem).Value;
            }
        }

        /// <summary>
        /// Replaces the designer's placeholder captions with entries from localizedResources. It
        /// indexes with ValueTable values, so a short array would throw IndexOutOfRangeException
        /// here.
        /// </summary>
        private void InitialControlsWithLocalizedResources()
        {
            Text = localizedResources[ValueTable.GetInt(56395)];
            lblRecentImageCapturingImageCount.Text = localizedResources[ValueTable.GetInt(56399)];
            btnPreview.Text = localizedResources[ValueTable.GetInt(56403)];
            btnRenameFile.Text = localizedResources[ValueTable.GetInt(56407)];
            btnOpenFile.Text = localizedResources[ValueTable.GetInt(56411)];
            lblSeparator.Text = localizedResources[ValueTable.GetInt(56415)];
            btnClose.Text = localizedResources[ValueTable.GetInt(56419)];
        }

        /// <summary>
        /// Fills the image-type combo with two modes and the sort combo with five orders, then
        /// selects a default in each. Both selections raise the combos' SelectedIndexChanged
        /// handlers, so the list gets loaded and sorted as part of construction.
        /// </summary>
        private void InitialFourImageTypeRadioButtons()
        {
            // The All item's caption is built from string-table pieces placed around a localized
            // word.
            var allItem = new ImageComboBoxItem
            {
                Description = StringTable.Get(49452) + localizedResources[ValueTable.GetInt(56423)] +
                              StringTable.Get(589),
                Value =
                     PortMode.All
            };
            cbbImageType.Properties.Items.Add(allItem);

            var JPEGNRWItem = new ImageComboBoxItem
            {
                Description = StringTable.Get(49463),
                Value =
                    PortMode.JPEGNRW
            };
            // Add returns the new item's index, which is kept so the item can be selected
            // directly.
            var jpegNRWIndex = cbbImageType.Properties.Items.Add(JPEGNRWItem);

            // Selecting this item loads the list through cbbImageType_SelectedIndexChanged. At
            // this point the sort combo is still empty, so the first load sorts by the default
            // value of CurrentFileGroupSortType.
            cbbImageType.SelectedIndex = jpegNRWIndex;

            var oriItem = new ImageComboBoxItem
            {
                Description = localizedResources[ValueTable.GetInt(56439)],
                Value =
                    DeviceState.Original
            };
            // Sort items are added in a fixed order: Original, DateDescending, DateAscending,
            // FileSizeDescending, FileSizeAscending. Index 1 below relies on this order.
            cbbSortFile.Properties.Items.Add(oriItem);

            var dateDesIem = new ImageComboBoxItem
            {
                Description = localizedResources[ValueTable.GetInt(56447)],
                Value =
                    DeviceState.DateDescending
            };
            cbbSortFile.Properties.Items.Add(dateDesIem);

            var dateAscIem = new ImageComboBoxItem
            {
                Description = localizedResources[ValueTable.GetInt(56455)],
                Value =
                    DeviceState.DateAscending
            };
            cbbSortFile.Properties.Items.Add(dateAscIem);

            var sizeDesIem = new ImageComboBoxItem
            {
                Description = localizedResources[ValueTable.GetInt(56463)],
                Value =
                    DeviceState.FileSizeDescending
            };
            cbbSortFile.Properties.Items.Add(sizeDesIem);

            var sizeAscIem = new ImageComboBoxItem
            {
                Description = localizedResources[ValueTable.GetInt(56471)],
                Value =
                    DeviceState.FileSizeAscending
            };
            cbbSortFile.Properties.Items.Add(sizeAscIem);

            // Items[1] is the DateDescending item. Selecting it stores that order in
            // CurrentFileGroupSortType and sorts the list that was just loaded.
            cbbSortFile.SelectedItem = cbbSortFile.Properties.Items[1];
        }

        /// <summary>
        /// Handles the Close button, which works in two ways. While a download in btnPreview_Click
        /// has Tag set to 1, a click only sets captureDevice.IsEnabled to true so the loop stops
        /// before the next file, and the form stays open. With Tag null or 0 it closes the form.
        /// </summary>
        private void CommandButton_Click(object sender, EventArgs e)
        {
            if (((LabelControl)sender).Tag != null)
            {
                // Tag is stored as a boxed int, so unboxing with (int) matches how
                // btnPreview_Click assigns it.
                if ((int)(((LabelControl)sender).Tag) == 1)
                {
                    //Case 1: Cancel current work - Do not close form
                    captureDevice.IsEnabled = true;

                    return;
                }
            }
            // Reached when Tag is null or holds any value other than 1.
            Close();
        }

        /// <summary>
        /// Any change of mode reloads the list from the device, because the device call itself
        /// takes the grouped or ungrouped mode as an argument.
        /// </summary>
        private void cbbImageType_SelectedIndexChanged(object sender, EventArgs e)
        {
            DisplayImagesForType();
        }

        /// <summary>
        /// Reloads and rebinds the list: the device list is fetched, the display list is rebuilt
        /// and sorted, then bound with its first row selected. If the device returns no files, the
        /// list box stays unbound and shows nothing.
        /// </summary>
        private void DisplayImagesForType()
        {
            // The second argument is true only in JPEGNRW mode.
            captureDevice.GetFileList(lsCapturingImages, ImageTypeFilter == PortMode.JPEGNRW);
            // Unbinds first so the list box never shows the display list while
            // GenerateListImageByFilter clears or replaces it.
            lstImageCapturingListbox.DataSource = null;
            if (lsCapturingImages.Count > 0)
            {
                GenerateListImageByFilter();
                // Reapplies the last chosen order, so a reload after a delete keeps the user's
                // sort.
                sortFileAndDisplay(CurrentFileGroupSortType);

                lstImageCapturingListbox.DataSource = lsDisplayFilterCapturingImages;
                // Safe to take index 0 because the Count check above ensures at least one device
                // file. In grouped mode that also gives at least one group.
                lstImageCapturingListbox.SelectedItem = lsDisplayFilterCapturingImages[0];
            }
        }

        /// <summary>
        /// Draws each 40-pixel row by hand: background, separator lines, an icon, the name on the
        /// left, the date right-aligned, and the formatted size at a fixed offset. Setting
        /// e.Handled stops the default drawing, so anything not drawn here does not appear.
        /// </summary>
        private void lstImageCapturingListbox_DrawItem(object sender, ListBoxDrawItemEventArgs e)
        {
            if (e != null)
            {
                if (e.Item != null)
                {
                    var image = (FileEntry)e.Item;
                    Rectangle rectangle = e.Bounds;
                    // Selected rows get a light blue fill and all other rows get white, so
                    // selection is visible only through this custom drawing.
                    if (((e.State & DrawItemState.Selected) == DrawItemState.Selected))
                    {
                        e.Cache.Paint.FillRectangle(e.Graphics, new SolidBrush(Color.FromArgb(225, 239, 254)), e.Bounds);
                    }
                    else
                    {
                        e.Cache.Paint.FillRectangle(e.Graphics, new SolidBrush(Color.White), e.Bounds);
                    }

                    // A line at the top of every row except the first, plus a line under the last
                    // row, gives exactly one separator between each pair of rows and one border at
                    // the bottom.
                    if (e.Index > 0)
                        e.Graphics.DrawLine(new Pen((new SolidBrush(Color.LightGray))), new Point(rectangle.X, rectangle.Top), new Point(rectangle.X + rectangle.Width, rectangle.Top));

                    if (e.Index == (lsDisplayFilterCapturingImages.Count - 1))
                        e.Graphics.DrawLine(new Pen((new SolidBrush(Color.LightGray))), new Point(rectangle.X, rectangle.Bottom), new Point(rectangle.X + rectangle.Width, rectangle.Bottom));

                    int index;
                    // The icon depends on the mode, not on the file. Every row uses imgList image
                    // 0 when the first combo item (All) is selected, and image 1 otherwise.
                    if (cbbImageType.SelectedIndex == 0)
                    {
                        index = 0;
                    }
                    else
                    {
                        index = 1;
                    }

                    var pt1 = new Point((e.Bounds.X) + (6), (e.Bounds.Y + 5));
                    e.Graphics.DrawImage(imgList.Images[index], pt1.X, pt1.Y, 25, 25);
                    var f = new Font(e.Appearance.Font.FontFamily.Name, e.Appearance.Font.Size + 2, FontStyle.Bold);

                    var drawFormat = new StringFormat
                    {
                        Trimming = StringTrimming.Character,
                        FormatFlags = StringFormatFlags.NoWrap
                    };
                    var rtfName = e.Bounds;
                    // The name starts 35 pixels in, leaving room for the 25-pixel icon drawn at
                    // x+6. Its width shrinks by 160 and NoWrap with character trimming cuts long
                    // names short, keeping them clear of the date on the right.
                    rtfName.X = rtfName.X + 35;
                    rtfName.Y = rtfName.Y + 3;
                    rtfName.Width -= 160;
                    e.Graphics.DrawString(image.FileName, f, Brushes.Black, rtfName, drawFormat);

                    f = new Font(e.Appearance.Font.FontFamily.Name, e.Appearance.Font.Size - 1);
                    // Far alignment inside a rectangle that ends 30 pixels before the row's edge
                    // puts the date flush right with a margin.
                    drawFormat = new StringFormat { Alignment = StringAlignment.Far };
                    rtfName = e.Bounds;
                    rtfName.Width = rtfName.Width - 30;
                    rtfName.Y = rtfName.Y + 6;
                    e.Graphics.DrawString(image.FileDateTime, f, Brushes.DarkSlateGray, rtfName, drawFormat);

                    f = new Font(e.Appearance.Font.FontFamily.Name, e.Appearance.Font.Size);
                    drawFormat = new StringFormat();
                    rtfName = e.Bounds;
                    // The size text starts at a fixed 120 pixels. It is drawn without clipping
                    // flags, so a long name and the size can overlap on narrow rows.
                    rtfName.X = rtfName.X + 120;
                    rtfName.Y = rtfName.Y + 8;

                    // FileSize is kept as a string, so it is converted to long here. A non-numeric
                    // value would throw during painting.
                    e.Graphics.DrawString(GetFileSize(Convert.ToInt64(image.FileSize)), f, Brushes.DarkSlateGray,
                                          rtfName, drawFormat);
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Standardization fileSize
        /// </summary>
        /// <param name="fileSize">long fileSize</param>
        /// <returns>string sizeFile in B|KB|MB|GB as standard</returns>
        private string GetFileSize(long fileSize)
        {
            // The thresholds are powers of 1024 (0x400). Examples: 500 takes this first branch.
            // 1536 takes the second and is shown as 1, because the KB division is integer.
            // 5,242,880 takes the third and gives 5.0 before formatting with the string-table
            // pattern.
            if (fileSize < 0x400)
            {
                return fileSize.ToString(StringTable.Get(21228)) + StringTable.Get(49474);
            }
            // Math.Pow returns a double, so each comparison promotes fileSize to double. That is
            // exact for any size this method compares.
            if (fileSize < Math.Pow(0x400, 2))
            {
                long fileSizeKB = fileSize / 0x400;
                return fileSizeKB.ToString(StringTable.Get(21228)) + StringTable.Get(49487);
            }
            if (fileSize < Math.Pow(0x400, 3))
            {
                double fileSizeMB = (fileSize / (Math.Pow(0x400, 2)));
                return fileSizeMB.ToString(StringTable.Get(49502)) + StringTable.Get(49507);
            }
            if (fileSize < Math.Pow(0x400, 4))
            {
                double fileSizeGB = (fileSize / (Math.Pow(0x400, 3)));
                return fileSizeGB.ToString(StringTable.Get(49502)) + StringTable.Get(49522);
            }
            // Sizes of 1024^4 bytes or more fall back to the same format and suffix as the bytes
            // branch.
            return fileSize.ToString(StringTable.Get(21228)) + StringTable.Get(49474);
        }

        /// <summary>
        /// After a confirmation, asks the device to delete all of its files, plays the callback
        /// sound only if that call returns true, and then reloads the list. The wait cursor is
        /// turned off in finally even if the device call throws.
        /// </summary>
        private void btnOpenFile_Click(object sender, EventArgs e)
        {
            var confirmDialog = new MessageDialog(null,
                string.Concat(localizedResources[ValueTable.GetInt(56727)], Separators.NewLine,
                    localizedResources[ValueTable.GetInt(56731)]),
                (MessageDialog.MessageKind)ValueTable.GetInt(56735));
            if (confirmDialog.ShowDialog() == DialogResult.Yes)
            {
                Application.UseWaitCursor = true;
                try
                {
                    // Short-circuit evaluation means a false result from DeleteAllFiles skips the
                    // null check and the callback.
                    if (captureDevice.DeleteAllFiles() && PlaySoundCallback != null)
                    {
                        PlaySoundCallback();
                    }
                    new MessageDialog(null, localizedResources[ValueTable.GetInt(56747)],
                        (MessageDialog.MessageKind)ValueTable.GetInt(56751));
                    DisplayImagesForType();
                }
                finally
                {
                    Application.UseWaitCursor = false;
                }
            }
        }

        /// <summary>
        /// Deletes the files behind the selected rows after a confirmation. In All mode each
        /// selected row is one file. In JPEGNRW mode each row is a group name, and every device
        /// file whose name without extension matches it, ignoring case, is deleted. For example,
        /// row "IMG_1" maps to both "IMG_1.JPG" and "img_1.nrw".
        /// </summary>
        private void btnRenameFile_Click(object sender, EventArgs e)
        {
            var lstImage = new List<string>();

            switch (ImageTypeFilter)
            {
                case PortMode.All:
                    foreach (object file in lstImageCapturingListbox.SelectedItems)
                    {
                        var imgFile = (FileEntry)file;
                        lstImage.Add(imgFile.FileName);
                    }

                    break;

                case PortMode.JPEGNRW:

                    foreach (object file in lstImageCapturingListbox.SelectedItems)
                    {
                        var imgFile = (FileEntry)file;
                        // Search the full device list, not the display list, because display
                        // entries have had their extensions removed.
                        foreach (FileEntry lsCapImageFile in lsCapturingImages)
                        {
                            // Comparing ToUpper on both sides makes the match case-insensitive.
                            if (imgFile.FileName.ToUpper() == Path.GetFileNameWithoutExtension(lsCapImageFile.FileName).ToUpper())
                            {
                                lstImage.Add(lsCapImageFile.FileName);
                            }
                        }
                    }

                    break;
            }

            // No prompt or delete happens if nothing is selected or a group matched no device
            // file.
            if (lstImage.Count > 0)
            {
                MessageDialog confirmDialog;
                // A single file gets a message naming it. Several files get one generic message.
                if (lstImage.Count == 1)
                {
                    confirmDialog = new MessageDialog(null,
                        string.Concat(localizedResources[ValueTable.GetInt(56775)], Separators.NewLine,
                            localizedResources[ValueTable.GetInt(56787)], StringTable.Get(524), lstImage[0]),
                        (MessageDialog.MessageKind)ValueTable.GetInt(56803));
                }
                else
                {
                    confirmDialog = new MessageDialog(null, localizedResources[ValueTable.GetInt(56807)],
                        (MessageDialog.MessageKind)ValueTable.GetInt(56811));
                }

                if (confirmDialog.ShowDialog() == DialogResult.Yes)
                {
                    bool hasError = false;
                    Cursor = Cursors.WaitCursor;
                    // Disables the other controls while deleting. Close stays enabled because it
                    // is not in setControlsState's list.
                    setControlsState(false);
                    // The try encloses the whole loop, so the first exception stops the remaining
                    // deletions and only sets hasError. Files before it stay deleted.
                    try
                    {
                        foreach (string fileName in lstImage)
                        {
                            captureDevice.DeleteFile(fileName, ImageTypeFilter == PortMode.JPEGNRW);
                        }
                    }
                    catch
                    {
                        hasError = true;
                    }
                    finally
                    {
                        Cursor = Cursors.Arrow;
                        setControlsState(true);

                        if (hasError)
                        {
                            new MessageDialog(null, localizedResources[ValueTable.GetInt(56847)],
                                (MessageDialog.MessageKind)ValueTable.GetInt(56851));
                        }
                        else
                        {
                            new MessageDialog(null, localizedResources[ValueTable.GetInt(56855)],
                                (MessageDialog.MessageKind)ValueTable.GetInt(56859));
                        }
                    }

                    // Reloads whether or not an error occurred, so the list reflects the files the
                    // device now reports.
                    DisplayImagesForType();
                }
            }
        }

        /// <summary>
        /// Downloads the selected files to a folder the user picks. In All mode each file is saved
        /// directly into that folder. In grouped mode each group gets its own subfolder. Existing
        /// targets prompt the user to overwrite, skip, or choose a new name.
        /// </summary>
        private void btnPreview_Click(object sender, EventArgs e)
        {
            // Clears the cancel flag before starting. Only the Close button, while its Tag is 1,
            // sets it back to true during this method.
            captureDevice.IsEnabled = false;
            string lastPath = appSettings.LastPath;

            if (ImageTypeFilter == PortMode.All)
            {
                var lstImage = new List<string>();
                foreach (object file in lstImageCapturingListbox.SelectedItems)
                {
                    var imgFile = (FileEntry)file;
                    lstImage.Add(imgFile.FileName);
                }

                // With no selection, nothing is shown and no folder is requested.
                if (lstImage.Count > 0)
                {
                    using (var folderForm = new FolderPickerForm(lastPath, localizedResources[ValueTable.GetInt(56871)]))
                    {
                        if (folderForm.ShowDialog() == DialogResult.OK)
                        {
                            setControlsState(false);
                            // Switches the Close button into cancel mode. The finally block below
                            // always restores Tag 0 and the normal caption, even if the loop
                            // throws.
                            btnClose.Text = localizedResources[ValueTable.GetInt(56883)];
                            btnClose.Tag = 1;
                            try
                            {
                                bool hasError;
                                string targetFolder = folderForm.SelectedPath;
                                foreach (string fileName in lstImage)
                                {
                                    // Checked before each file, so a cancel lets the current
                                    // download finish and stops before the next one.
                                    if (captureDevice.IsEnabled)
                                    {
                                        break;
                                    }

                                    bool copyFile = true;
                                    // Reset for each file, so an error message refers only to the
                                    // file just processed.
                                    hasError = false;
                                    string targetFile = Path.Combine(targetFolder, fileName);
                                    if (File.Exists(targetFile))
                                    {
                                        var existsDialog = new MessageDialog(null,
                                            string.Concat(localizedResources[ValueTable.GetInt(56911)], Separators.NewLine,
                                                localizedResources[ValueTable.GetInt(56923)], StringTable.Get(524), fileName),
                                            (MessageDialog.MessageKind)ValueTable.GetInt(56935));
                                        // The three branches compare the answer against three
                                        // DialogResult values from ValueTable. If the answer
                                        // matches none of them, copyFile stays true and the
                                        // download goes ahead onto the existing path.
                                        DialogResult answer = existsDialog.ShowDialog();
                                        if (answer == (DialogResult)ValueTable.GetInt(56939))
                                        {
                                            // The existing file is removed first, so the download
                                            // writes to a fresh path.
                                            File.Delete(targetFile);
                                            copyFile = true;
                                        }
                                        else if (answer == (DialogResult)ValueTable.GetInt(56943))
                                        {
                                            copyFile = false;
                                        }
                                        else if (answer == (DialogResult)ValueTable.GetInt(56947))
                                        {
                                            string extension = Path.GetExtension(targetFile);
                                            string newName = Path.GetFileNameWithoutExtension(targetFile);
                                            using (var inputDialog = new InputDialog(localizedResources[ValueTable.GetInt(56959)], newName))
                                            {
                                                bool exists;
                                                DialogResult inputResult;
                                                // Keeps asking until the entered name is free in the
                                                // target folder or the user stops confirming. The
                                                // original extension is always reapplied to the name
                                                // that was typed.
                                                do
                                                {
                                                    inputDialog.InputText = newName;
                                                    inputResult = inputDialog.ShowDialog();
                                                    newName = inputDialog.InputText;
                                                    exists = File.Exists(Path.Combine(targetFolder, Path.ChangeExtension(newName, extension)));
                                                } while (inputResult == DialogResult.Yes && exists);

                                                // Only a confirmed, unused name leads to a copy.
                                                // Cancelling the prompt skips this file and the loop
                                                // moves on to the next.
                                                copyFile = inputResult == DialogResult.Yes && !exists;
                                                targetFile = Path.Combine(targetFolder, Path.ChangeExtension(newName, extension));
                                            }
                                        }
                                    }

                                    if (copyFile)
                                    {
                                        Application.UseWaitCursor = true;
                                        try
                                        {
                                            // Clears the bar's text and position left over from
                                            // the previous file before the panel becomes visible.
                                            UpdateProgress("", 0);
                                            pnlProgress.Visible = true;
                                            // Checked again because the user may have cancelled
                                            // while one of the dialogs above was open.
                                            if (!captureDevice.IsEnabled)
                                            {
                                                // UpdateProgress is passed as the device's progress
                                                // callback. A failure message appears only when the
                                                // call returns false and the user did not cancel, so
                                                // a cancelled download stays silent.
                                                if (!captureDevice.DownloadFile(fileName, targetFile, ValueTable.GetInt(56991) != 0, new ProgressHandler(UpdateProgress))
                                                    && !captureDevice.IsEnabled)
                                                {
                                                    new MessageDialog(null,
                                                        string.Concat(localizedResources[ValueTable.GetInt(57003)], Separators.NewLine,
                                                            localizedResources[ValueTable.GetInt(57015)], StringTable.Get(524), fileName),
                                                        (MessageDialog.MessageKind)ValueTable.GetInt(57027));
                                                }
                                            }
                                        }
                                        catch
                                        {
                                            // Only an exception sets hasError. A false result from
                                            // DownloadFile is reported by its own dialog above
                                            // instead.
                                            hasError = true;
                                        }
                                        finally
                                        {
                                            Application.UseWaitCursor = false;
                                        }
                                    }

                                    if (hasError)
                                    {
                                        new MessageDialog(null, localizedResources[ValueTable.GetInt(57039)],
                                            (MessageDialog.MessageKind)ValueTable.GetInt(57043));
                                    }
                                }
                            }
                            finally
                            {
                                btnClose.Tag = 0;
                                btnClose.Text = localizedResources[ValueTable.GetInt(57051)];
                                setControlsState(true);
                                pnlProgress.Visible = false;
                            }

                            // Saves the chosen folder as the starting folder for the next
                            // download, whether or not the download was cancelled.
                            appSettings.LastPath = folderForm.SelectedPath;
                            // IsEnabled is true here only if the user cancelled, so it picks which
                            // completion message is built.
                            if (captureDevice.IsEnabled)
                            {
                                new MessageDialog(null, localizedResources[ValueTable.GetInt(57063)],
                                    (MessageDialog.MessageKind)ValueTable.GetInt(57067));
                            }
                            else
                            {
                                new MessageDialog(null, localizedResources[ValueTable.GetInt(57071)],
                                    (MessageDialog.MessageKind)ValueTable.GetInt(57075));
                            }

                            var openFolderDialog = new MessageDialog(null, localizedResources[ValueTable.GetInt(57079)],
                                (MessageDialog.MessageKind)ValueTable.GetInt(57083));
                            if (openFolderDialog.ShowDialog() == DialogResult.Yes)
                            {
                                // The folder path is wrapped in quotes so a path containing spaces
                                // reaches the started program as one argument.
                                Process.Start(StringTable.Get(49537), "\"" + folderForm.SelectedPath + "\"");
                            }
                        }
                    }
                }
            }
            else if (lstImageCapturingListbox.SelectedItem != null)
            {
                // Grouped mode. Set to true when a group with matching files is found, and set to
                // false by a skip, a cancelled rename, or a failed download. After the loop it
                // holds the value from the last group processed, which decides whether the final
                // success message and open-folder prompt appear.
                bool copyFiles = false;
                using (var folderForm = new FolderPickerForm(lastPath, localizedResources[ValueTable.GetInt(57095)]))
                {
                    if (folderForm.ShowDialog() == DialogResult.OK)
                    {
                        var groupFiles = new List<string>();
                        btnClose.Text = localizedResources[ValueTable.GetInt(57103)];
                        btnClose.Tag = 1;
                        setControlsState(false);
                        try
                        {
                            string targetFolder = folderForm.SelectedPath;
                            foreach (object file in lstImageCapturingListbox.SelectedItems)
                            {
                                var imgFile = (FileEntry)file;
                                if (captureDevice.IsEnabled)
                                {
                                    break;
                                }

                                // Reused for each selected row. It collects every device file
                                // whose name without extension equals the row's group name,
                                // ignoring case.
                                groupFiles.Clear();
                                foreach (FileEntry lsCapImageFile in lsCapturingImages)
                                {
                                    if (imgFile.FileName.ToUpper() == Path.GetFileNameWithoutExtension(lsCapImageFile.FileName).ToUpper())
                                    {
                                        groupFiles.Add(lsCapImageFile.FileName);
                                    }
                                }

                                if (groupFiles.Count > 0)
                                {
                                    copyFiles = true;
                                    bool hasError = false;
                                    // Each group's folder is named from a string-table prefix
                                    // followed by the first matching file's name without
                                    // extension, under the chosen target folder.
                                    string groupFolder = Path.Combine(targetFolder,
                                        string.Concat(StringTable.Get(49562), Path.GetFileNameWithoutExtension(groupFiles[0])));
                                    if (Directory.Exists(groupFolder))
                                    {
                                        var existsDialog = new MessageDialog(null,
                                            string.Concat(localizedResources[ValueTable.GetInt(57143)], Separators.NewLine,
                                                localizedResources[ValueTable.GetInt(57155)], StringTable.Get(524),
                                                Path.GetFileNameWithoutExtension(groupFolder)),
                                            (MessageDialog.MessageKind)ValueTable.GetInt(57167));
                                        DialogResult answer = existsDialog.ShowDialog();
                                        if (answer == (DialogResult)ValueTable.GetInt(57171))
                                        {
                                            // Overwrite removes the old folder and its contents
                                            // recursively, then recreates it empty.
                                            Directory.Delete(groupFolder, true);
                                            if (!Directory.Exists(groupFolder))
                                            {
                                                Directory.CreateDirectory(groupFolder);
                                            }
                                            copyFiles = true;
                                        }
                                        else if (answer == (DialogResult)ValueTable.GetInt(57175))
                                        {
                                            copyFiles = false;
                                        }
                                        else if (answer == (DialogResult)ValueTable.GetInt(57179))
                                        {
                                            string folderName = Path.GetFileName(groupFolder);
                                            using (var inputDialog = new InputDialog(localizedResources[ValueTable.GetInt(57195)], folderName))
                                            {
                                                bool exists;
                                                DialogResult inputResult;
                                                // Keeps asking until the folder name is free or the
                                                // user stops confirming. On confirming, the group is saved
                                                // under the new folder name.
                                                do
                                                {
                                                    inputDialog.InputText = folderName;
                                                    inputResult = inputDialog.ShowDialog();
                                                    folderName = inputDialog.InputText;
                                                    exists = Directory.Exists(Path.Combine(targetFolder, folderName));
                                                } while (inputResult == DialogResult.Yes && exists);

                                                // After the loop, groupFolder points at the last
                                                // name entered, even when the user cancelled the
                                                // prompt.
                                                copyFiles = inputResult == DialogResult.Yes && !exists;
                                                groupFolder = Path.Combine(targetFolder, folderName);
                                            }
                                        }
                                    }

                                    // Makes sure the folder exists before files are downloaded
                                    // into it.
                                    if (!Directory.Exists(groupFolder))
                                    {
                                        Directory.CreateDirectory(groupFolder);
                                    }

                                    if (copyFiles)
                                    {
                                        Application.UseWaitCursor = true;
                                        try
                                        {
                                            foreach (string fileName in groupFiles)
                                            {
                                                // A cancel also stops partway through a group,
                                                // between its files.
                                                if (captureDevice.IsEnabled)
                                                {
                                                    break;
                                                }
                                                UpdateProgress("", 0);
                                                pnlProgress.Visible = true;
                                                // Each group file keeps its own name inside the
                                                // group folder. A false result without a cancel
                                                // marks the group as failed, but the loop still
                                                // tries the group's remaining files.
                                                if (!captureDevice.DownloadFile(fileName, Path.Combine(groupFolder, fileName),
                                                    ValueTable.GetInt(57227) != 0, new ProgressHandler(UpdateProgress))
                                                    && !captureDevice.IsEnabled)
                                                {
                                                    hasError = true;
                                                    copyFiles = false;
                                                }
                                            }
                                        }
                                        catch
                                        {
                                            // An exception stops the rest of this group's files,
                                            // and the outer loop continues with the next selected
                                            // row.
                                            hasError = true;
                                        }
                                        finally
                                        {
                                            Application.UseWaitCursor = false;
                                        }
                                    }

                                    if (hasError)
                                    {
                                        new MessageDialog(null, localizedResources[ValueTable.GetInt(57239)],
                                            (MessageDialog.MessageKind)ValueTable.GetInt(57243));
                                    }
                                }
                            }
                        }
                        finally
                        {
                            btnClose.Tag = 0;
                            btnClose.Text = localizedResources[ValueTable.GetInt(57251)];
                            setControlsState(true);
                            pnlProgress.Visible = false;
                        }

                        appSettings.LastPath = folderForm.SelectedPath;
                        if (captureDevice.IsEnabled)
                        {
                            new MessageDialog(null, localizedResources[ValueTable.GetInt(57263)],
                                (MessageDialog.MessageKind)ValueTable.GetInt(57267));
                            // After a cancel only the cancelled message is shown: no success
                            // message and no offer to open the folder.
                            return;
                        }

                        if (copyFiles)
                        {
                            new MessageDialog(null, localizedResources[ValueTable.GetInt(57271)],
                                (MessageDialog.MessageKind)ValueTable.GetInt(57275));
                            var openFolderDialog = new MessageDialog(null, localizedResources[ValueTable.GetInt(57279)],
                                (MessageDialog.MessageKind)ValueTable.GetInt(57283));
                            if (openFolderDialog.ShowDialog() == DialogResult.Yes)
                            {
                                Process.Start(StringTable.Get(49537), "\"" + folderForm.SelectedPath + "\"");
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Used as the device's ProgressHandler. It stores the text for
        /// progressBar_CustomDisplayText and moves the bar.
        /// </summary>
        private void UpdateProgress(string text, int position)
        {
            progressText = text;
            progressBar.Position = position;
        }

        /// <summary>
        /// Enables or disables every action control except the Close button, which stays clickable
        /// so a running download can be cancelled. DoEvents processes pending window messages so
        /// the new state is painted before a long operation starts.
        /// </summary>
        private void setControlsState(bool enabled)
        {
            cbbImageType.Enabled = enabled;
            lstImageCapturingListbox.Enabled = enabled;
            btnPreview.Enabled = enabled;
            btnRenameFile.Enabled = enabled;
            btnOpenFile.Enabled = enabled;
            cbbSortFile.Enabled = enabled;
            Application.DoEvents();
        }

        /// <summary>
        /// Preview and Rename are enabled only when at least one row is selected. Reloads and
        /// selection changes keep them up to date.
        /// </summary>
        private void lstImageCapturingListbox_SelectedIndexChanged(object sender, EventArgs e)
        {
            btnPreview.Enabled = (lstImageCapturingListbox.SelectedItem != null);
            btnRenameFile.Enabled = (lstImageCapturingListbox.SelectedItem != null);
        }

        /// <summary>
        /// Builds the displayed list. In JPEGNRW mode device entries are copied, sorted by the
        /// order from ValueTable, and merged into one row per base name, with the extension removed
        /// and sizes added. For example, "IMG_1.JPG" at 100 and "IMG_1.NRW" at 300 become one row
        /// "IMG_1" at 400. In All mode the display list is a shallow copy of the device list.
        /// </summary>
        private void GenerateListImageByFilter()
        {
            if (ImageTypeFilter == PortMode.JPEGNRW)
            {
                var files = new ArrayList();
                foreach (FileEntry file in lsCapturingImages)
                {
                    // Copies are made so that the removed extensions and summed sizes below never
                    // change the entries in lsCapturingImages, which later lookups still match
                    // against.
                    files.Add(new FileEntry(file.FileName, file.FileSize, file.FileDateTime));
                }

                lsDisplayFilterCapturingImages.Clear();
                // The merge below only combines neighbouring entries, so files with the same base
                // name must be next to each other after this sort.
                files.Sort(new FileSortComparer((DeviceState)ValueTable.GetInt(57295)));

                FileEntry previous = null;
                foreach (FileEntry file in files)
                {
                    // Compares the previous row's already-shortened name with this file's base
                    // name, so the first file of each run starts a new row.
                    if (previous == null || previous.FileName != Path.GetFileNameWithoutExtension(file.FileName))
                    {
                        file.FileName = Path.GetFileNameWithoutExtension(file.FileName);
                        lsDisplayFilterCapturingImages.Add(file);
                        previous = file;
                    }
                    else
                    {
                        // Sizes are stored as strings, so both are converted to long, added, and
                        // stored back as text on the group's first entry.
                        previous.FileSize = Convert.ToString(Convert.ToInt64(previous.FileSize) + Convert.ToInt64(file.FileSize));
                    }
                }
            }
            else
            {
                // The ArrayList clone is shallow: the display list is a new list that holds the
                // same FileEntry objects as the device list.
                lsDisplayFilterCapturingImages = (ArrayList)lsCapturingImages.Clone();
            }
        }

        /// <summary>
        /// Sorts the display list in place with FileSortComparer, then repaints. The repaint and
        /// cursor reset are in finally, so they happen even if the comparer throws.
        /// </summary>
        private void sortFileAndDisplay(DeviceState value)
        {
            Cursor = Cursors.WaitCursor;
            try
            {
                lsDisplayFilterCapturingImages.Sort(new FileSortComparer(value));
            }
            finally
            {
                lstImageCapturingListbox.Refresh();
                Cursor = Cursors.Arrow;
            }
        }

        /// <summary>
        /// Saves the order so later reloads reuse it, and re-sorts the current list. The null check
        /// skips the event raised while the combo has no selection.
        /// </summary>
        private void cbbSortFile_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbbSortFile.SelectedItem != null)
            {
                CurrentFileGroupSortType =
                    (DeviceState)
                    ((ImageComboBoxItem)cbbSortFile.SelectedItem).Value;
                sortFileAndDisplay(CurrentFileGroupSortType);
            }
        }

        /// <summary>
        /// Handles the three list context-menu items. Toggle walks every displayed row and selects
        /// it only if it was not already selected. Row i's state changes only on its own step, so
        /// each check sees the row's state from before the toggle.
        /// </summary>
        private void popupMenuItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (e.Item == btiSelectAll)
            {
                lstImageCapturingListbox.SelectAll();
                return;
            }

            if (e.Item == btiUnselectAll)
            {
                lstImageCapturingListbox.UnSelectAll();
                return;
            }

            if (e.Item == btiToggleSelection)
            {
                // List box indexes match display-list indexes because that list is the list box's
                // DataSource.
                for (int i = 0; i < lsDisplayFilterCapturingImages.Count; i++)
                {
                    lstImageCapturingListbox.SetSelected(i,
                        lstImageCapturingListbox.SelectedItems.IndexOf(lsDisplayFilterCapturingImages[i]) < 0);
                }
            }
        }

        /// <summary>
        /// Opens the selection menu on right mouse release, converting the click point from
        /// list-box coordinates to screen coordinates.
        /// </summary>
        private void lstImageCapturingListbox_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                popupMenu.ShowPopup(lstImageCapturingListbox.PointToScreen(new Point(e.X, e.Y)));
            }
        }

        /// <summary>
        /// Replaces the bar's default title with the text last stored by UpdateProgress. The
        /// designer sets ShowTitle and a custom display format on this bar.
        /// </summary>
        private void progressBar_CustomDisplayText(object sender, CustomDisplayTextEventArgs e)
        {
            e.DisplayText = progressText;
        }

        #endregion Method
    }
}
