/*
 * Builds a modal options form where the user picks a port entry, a BaudRateComboBox entry and a
 * rate entry for each of eight message rows. The choices are written back to a settings object and
 * sent to a parser as one header frame. The constructor loads a text table, then InitControls
 * fills every combo box with fixed items and preselects each one from the matching settings value.
 * The parser's Transport value decides which port items exist and whether the GST row is shown. OK
 * copies each combo's value into the settings while a block flag is set, fires one change call,
 * packs the same values into a RecordHeader for WriteFrame and closes; Cancel only closes.
 */
using System;
using System.Windows.Forms;

namespace Dialogs
{
    public partial class OptionsDialog2 : BaseForm
    {
        /// <summary>
        /// Its Transport value shapes the port list and the GST row. It also receives the frame
        /// built on OK.
        /// </summary>
        private RecordParserBase _parser;
        /// <summary>
        /// Read to preselect every combo box, and written back field by field on OK.
        /// </summary>
        private AppSettings _settings;
        /// <summary>
        /// Text table from LineSplitter.getMessageArray. The code reads indexes 0 through 18, so it
        /// must hold at least 19 entries, or InitControls or the OK handler throws
        /// IndexOutOfRangeException.
        /// </summary>
        private string[] _messages;

        /// <summary>
        /// Both arguments are dereferenced in InitControls and again on OK, so neither may be null.
        /// </summary>
        public OptionsDialog2(RecordParserBase parser, AppSettings settings)
        {
            // Creates the control fields first. InitControls writes to them and would hit null
            // fields if it ran earlier.
            InitializeComponent();
            _parser = parser;
            _settings = settings;
            // Its entries feed the caption, the labels and the rate descriptions built in
            // InitControls.
            _messages = LineSplitter.getMessageArray(25107);
            // Runs last because it needs the controls, the parser, the settings and the text table
            // all in place.
            InitControls();
        }

        /// <summary>
        /// Sets every caption, then for each combo box adds all items before assigning EditValue,
        /// because an image combo box shows a value only by matching it to an item's Value. It
        /// finishes by hiding or relocating rows according to Transport.
        /// </summary>
        private void InitControls()
        {
            // Text indexes 0 to 14 fill the form caption, the two section titles, the row labels
            // and the two command labels, in the order shown.
            Text = _messages[0];
            lblConnectionTitle.Text = _messages[1];
            lblPort.Text = _messages[2];
            lblBaudRate.Text = _messages[3];
            lblMessagesTitle.Text = _messages[4];
            lblGga.Text = _messages[5];
            lblGll.Text = _messages[6];
            lblGsa.Text = _messages[7];
            lblGsv.Text = _messages[8];
            lblRmc.Text = _messages[9];
            lblZda.Text = _messages[10];
            cmdOK.Text = _messages[11];
            cmdCannel.Text = _messages[12];
            lblGst.Text = _messages[13];
            lblVtg.Text = _messages[14];

            // Any Transport value other than 1 adds the port item with Value -2, placed ahead of
            // the -1 item.
            if ((int)_parser.Transport != 1)
            {
                PortComboBox.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem
                {
                    Description = "OnNetz Master (400 users)",
                    Value = -2
                });
            }
            PortComboBox.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem
            {
                Description = "A-1002-DIN",
                Value = -1
            });
            // Preselects the stored port. With Transport 1 only the -1 item exists, so a stored -2
            // matches nothing until the override below.
            PortComboBox.EditValue = _settings.NmeaPort;

            if ((int)_parser.Transport == 1)
            {
                // Forces the single item present for Transport 1, so the OK handler reads -1
                // rather than an unmatched stored value.
                PortComboBox.EditValue = -1;
            }

            // Five entries with Values 0 to 4. NmeaBaudRate must be one of these for an entry to
            // appear selected.
            BaudRateComboBox.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem
            {
                Description = "OnNetz II | 26/01/2010 v1.0",
                Value = 0
            });
            BaudRateComboBox.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem
            {
                Description = "OnNetz II | 11/06/2010 v1.1",
                Value = 1
            });
            BaudRateComboBox.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem
            {
                Description = "OnNetz II | 11/06/2010 v1.2 (colors led)",
                Value = 2
            });
            BaudRateComboBox.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem
            {
                Description = "OnNetz II | 16/09/2010 v1.3",
                Value = 3
            });
            BaudRateComboBox.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem
            {
                Description = "OnNetz II | 30/03/2011 v1.4",
                Value = 4
            });
            BaudRateComboBox.EditValue = _settings.NmeaBaudRate;

            // GGA, GLL, ZDA and VTG share one nine-item list with Values 0 to 8. GSA, GSV, RMC and
            // GST reuse the last five of those entries renumbered 0 to 4, so the same stored
            // number means different entries in the two groups. For example, 4 selects "1s" here
            // but the final text-entry-16 item in GsaComboBox.
            GgaComboBox.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem
            {
                Description = "26/01/2010",
                Value = 0
            });
            GgaComboBox.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem
            {
                Description = "11/06/2010",
                Value = 1
            });
            GgaComboBox.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem
            {
                Description = "11/06/2010 (color led change)",
                Value = 2
            });
            GgaComboBox.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem
            {
                Description = "16/09/2010",
                Value = 3
            });
            GgaComboBox.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem
            {
                Description = "1s",
                Value = 4
            });
            // Entries 5 to 7 prefix the digits 2, 3 and 4 to text entry 15. Entry 8 uses text
            // entry 16 alone.
            GgaComboBox.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem
            {
                Description = "2" + _messages[15],
                Value = 5
            });
            GgaComboBox.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem
            {
                Description = "3" + _messages[15],
                Value = 6
            });
            GgaComboBox.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem
            {
                Description = "4" + _messages[15],
                Value = 7
            });
            GgaComboBox.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem
            {
                Description = _messages[16],
                Value = 8
            });
            // Assigned only after the list is complete, so the stored value can find its item.
            GgaComboBox.EditValue = _settings.NmeaGga;

            GllComboBox.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem
            {
                Description = "26/01/2010",
                Value = 0
            });
            GllComboBox.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem
            {
                Description = "11/06/2010",
                Value = 1
            });
            GllComboBox.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem
            {
                Description = "11/06/2010 (color led change)",
                Value = 2
            });
            GllComboBox.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem
            {
                Description = "16/09/2010",
                Value = 3
            });
            GllComboBox.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem
            {
                Description = "1s",
                Value = 4
            });
            GllComboBox.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem
            {
                Description = "2" + _messages[15],
                Value = 5
            });
            GllComboBox.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem
            {
                Description = "3" + _messages[15],
                Value = 6
            });
            GllComboBox.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem
            {
                Description = "4" + _messages[15],
                Value = 7
            });
            GllComboBox.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem
            {
                Description = _messages[16],
                Value = 8
            });
            GllComboBox.EditValue = _settings.NmeaGll;

            // Five-item list, Values 0 to 4, matching the tail of the nine-item lists.
            GsaComboBox.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem
            {
                Description = "1s",
                Value = 0
            });
            GsaComboBox.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem
            {
                Description = "2" + _messages[15],
                Value = 1
            });
            GsaComboBox.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem
            {
                Description = "3" + _messages[15],
                Value = 2
            });
            GsaComboBox.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem
            {
                Description = "4" + _messages[15],
                Value = 3
            });
            GsaComboBox.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem
            {
                Description = _messages[16],
                Value = 4
            });
            // A stored value above 4 matches no item in this list.
            GsaComboBox.EditValue = _settings.NmeaGsa;

            GsvComboBox.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem
            {
                Description = "1s",
                Value = 0
            });
            GsvComboBox.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem
            {
                Description = "2" + _messages[15],
                Value = 1
            });
            GsvComboBox.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem
            {
                Description = "3" + _messages[15],
                Value = 2
            });
            GsvComboBox.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem
            {
                Description = "4" + _messages[15],
                Value = 3
            });
            GsvComboBox.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem
            {
                Description = _messages[16],
                Value = 4
            });
            GsvComboBox.EditValue = _settings.NmeaGsv;

            RmcComboBox.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem
            {
                Description = "1s",
                Value = 0
            });
            RmcComboBox.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem
            {
                Description = "2" + _messages[15],
                Value = 1
            });
            RmcComboBox.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem
            {
                Description = "3" + _messages[15],
                Value = 2
            });
            RmcComboBox.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem
            {
                Description = "4" + _messages[15],
                Value = 3
            });
            RmcComboBox.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem
            {
                Description = _messages[16],
                Value = 4
            });
            // Same five-item mapping as GSA and GSV.
            RmcComboBox.EditValue = _settings.NmeaRmc;

            GstComboBox.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem
            {
                Description = "1s",
                Value = 0
            });
            GstComboBox.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem
            {
                Description = "2" + _messages[15],
                Value = 1
            });
            GstComboBox.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem
            {
                Description = "3" + _messages[15],
                Value = 2
            });
            GstComboBox.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem
            {
                Description = "4" + _messages[15],
                Value = 3
            });
            GstComboBox.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem
            {
                Description = _messages[16],
                Value = 4
            });
            // May be overridden with 0 below when the GST row is hidden.
            GstComboBox.EditValue = _settings.NmeaGst;

            // Same nine-item list as GGA and GLL, Values 0 to 8.
            ZdaComboBox.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem
            {
                Description = "26/01/2010",
                Value = 0
            });
            ZdaComboBox.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem
            {
                Description = "11/06/2010",
                Value = 1
            });
            ZdaComboBox.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem
            {
                Description = "11/06/2010 (color led change)",
                Value = 2
            });
            ZdaComboBox.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem
            {
                Description = "16/09/2010",
                Value = 3
            });
            ZdaComboBox.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem
            {
                Description = "1s",
                Value = 4
            });
            ZdaComboBox.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem
            {
                Description = "2" + _messages[15],
                Value = 5
            });
            ZdaComboBox.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem
            {
                Description = "3" + _messages[15],
                Value = 6
            });
            ZdaComboBox.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem
            {
                Description = "4" + _messages[15],
                Value = 7
            });
            ZdaComboBox.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem
            {
                Description = _messages[16],
                Value = 8
            });
            ZdaComboBox.EditValue = _settings.NmeaZda;

            // Same nine-item list as GGA, GLL and ZDA.
            VtgComboBox.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem
            {
                Description = "26/01/2010",
                Value = 0
            });
            VtgComboBox.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem
            {
                Description = "11/06/2010",
                Value = 1
            });
            VtgComboBox.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem
            {
                Description = "11/06/2010 (color led change)",
                Value = 2
            });
            VtgComboBox.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem
            {
                Description = "16/09/2010",
                Value = 3
            });
            VtgComboBox.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem
            {
                Description = "1s",
                Value = 4
            });
            VtgComboBox.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem
            {
                Description = "2" + _messages[15],
                Value = 5
            });
            VtgComboBox.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem
            {
                Description = "3" + _messages[15],
                Value = 6
            });
            VtgComboBox.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem
            {
                Description = "4" + _messages[15],
                Value = 7
            });
            VtgComboBox.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem
            {
                Description = _messages[16],
                Value = 8
            });
            VtgComboBox.EditValue = _settings.NmeaVtg;

            // Transport values 2 and 3 set one flag and value 4 sets the other. In this method
            // both flags have the same effect.
            bool hasGst = (int)_parser.Transport == 2 || (int)_parser.Transport == 3;
            bool hasGstExtended = (int)_parser.Transport == 4;
            // Label and combo box share one visibility, so the row shows or hides as a unit.
            lblGst.Visible = hasGst || hasGstExtended;
            GstComboBox.Visible = hasGst || hasGstExtended;

            // When neither flag is set, the ZDA label and combo box move into the hidden GST row's
            // positions.
            if (!hasGst && !hasGstExtended)
            {
                lblZda.Location = lblGst.Location;
                ZdaComboBox.Location = GstComboBox.Location;
                // Overrides the stored GST value with 0. The OK handler then still unboxes an int
                // from this hidden box, and saves and sends 0.
                GstComboBox.EditValue = 0;
            }
        }

        /// <summary>
        /// Closes without touching the settings or the parser, so no choice made in the form is
        /// kept.
        /// </summary>
        private void cmdCannel_Click(object sender, EventArgs e)
        {
            // Nothing is read from the combo boxes on this path.
            Close();
        }

        /// <summary>
        /// Order: mark the result OK, build the notice dialog, copy values into the settings under
        /// the block flag, make one change call, send the header, close.
        /// </summary>
        private void cmdOK_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            // Builds a MessageDialog of Information kind whose text is entries 17 and 18 joined by
            // Separators.Delimiter. No further call is made on it in this handler.
            new MessageDialog(null,
                $"{_messages[17]}{Separators.Delimiter}{_messages[18]}",
                MessageDialog.MessageKind.Information);
            // Store Current Data. 
            bool blnLockEditValueChanged = _settings.bBlockEditValueChanged;
            // The previous flag value was saved on the line above, so the finally block can
            // restore exactly what the caller had, true or false. The ten writes below run with
            // the flag set to true.
            _settings.bBlockEditValueChanged = true;
            try
            {
                // Each line unboxes EditValue directly to int. A null or non-int value throws
                // there, and the settings lines after it stay unwritten.
                _settings.NmeaPort = (int)PortComboBox.EditValue;
                _settings.NmeaBaudRate = (int)BaudRateComboBox.EditValue;
                _settings.NmeaGga = (int)GgaComboBox.EditValue;
                _settings.NmeaGll = (int)GllComboBox.EditValue;
                _settings.NmeaGsa = (int)GsaComboBox.EditValue;
                _settings.NmeaGsv = (int)GsvComboBox.EditValue;
                _settings.NmeaRmc = (int)RmcComboBox.EditValue;
                // When the GST row is hidden, this stores the 0 set in InitControls.
                _settings.NmeaGst = (int)GstComboBox.EditValue;
                _settings.NmeaZda = (int)ZdaComboBox.EditValue;
                _settings.NmeaVtg = (int)VtgComboBox.EditValue;
            }
            finally
            {
                // Restores the saved flag even when a cast throws, then calls
                // SpecificEditValueChanged once for the whole batch. Any exception still
                // propagates after this, so no frame is sent and the form stays open.
                _settings.bBlockEditValueChanged = blnLockEditValueChanged;
                _settings.SpecificEditValueChanged();
            }
            // Copies the just-saved settings into the header fields one to one, in the same order
            // as above. All fields except DataLength are narrowed to short, which keeps the listed
            // Values (-2 to 8) unchanged. For example, port -1 becomes Version -1 and
            // BaudRateComboBox entry 3 becomes DataLength 3.
            RecordHeader header = new RecordHeader
            {
                Version = (short)_settings.NmeaPort,
                DataLength = _settings.NmeaBaudRate,
                Flags = (short)_settings.NmeaGga,
                Reserved = (short)_settings.NmeaGll,
                Channels = (short)_settings.NmeaGsa,
                SampleRate = (short)_settings.NmeaGsv,
                Format = (short)_settings.NmeaRmc,
                BitsPerSample = (short)_settings.NmeaGst,
                Padding = (short)_settings.NmeaZda,
                Checksum = (short)_settings.NmeaVtg
            };
            // Runs after the settings are stored, so the settings and the frame carry the same
            // values.
            _parser.WriteFrame(header);
            // Reached only if WriteFrame returns normally. If it throws, the form stays open with
            // the settings already changed.
            Close();
        }
    }
}
