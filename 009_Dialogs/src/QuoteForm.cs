/*
 * A dialog that collects a name and six numeric values and submits them to the supplied parser
 * through ValidateColumn. The constructor's order matters: InitializeComponent creates the
 * controls, the fields are stored, and lstLang is filled before UpdateTextLanguage and LoadData
 * read from it. The parser is the shared state: LoadData reads its Transport to decide which
 * editors are editable, and the accept handler sends the entered data to it and reads back its
 * result and message. The unit and decimals passed in are applied to all six value editors.
 */
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Dialogs
{
    public partial class QuoteForm : BaseForm
    {
        // Fields
        private RecordParserBase parser;
        private MeasureUnit unit;
        private int decimals;
        private string[] lstLang;
        private Panel pnlBorder;
        private Panel pnlHeader;
        private HoverLinkLabel hplExit;
        private HoverLinkLabel hplAccept;
        private Panel pnlContentButtons;
        private LabelControl lblName;
        private LabelControl lblParameter1;
        private LabelControl lblParameter2;
        private LabelControl lblParameter3;
        private LabelControl lblParameter4;
        private LabelControl lblParameter5;
        private LabelControl lblParameter6;
        private Panel pnlSeparator;
        private LabelControl lblSection;
        private TextEdit txtName;
        private DocumentBinding numValue1;
        private DocumentBinding numValue3;
        private DocumentBinding numValue5;
        private DocumentBinding numValue2;
        private DocumentBinding numValue4;
        private DocumentBinding numValue6;
        private Panel pnlContent;
        private List<string> NounsType = new List<string>
        {
            StringTable.Get(38425),
            StringTable.Get(18624),
            StringTable.Get(38454),
            StringTable.Get(38473),
            StringTable.Get(38498),
            StringTable.Get(38521),
            StringTable.Get(38544),
            StringTable.Get(38573),
            StringTable.Get(38598),
            StringTable.Get(18578),
            StringTable.Get(38627),
            StringTable.Get(38650),
            StringTable.Get(18601),
            StringTable.Get(18647),
            StringTable.Get(38673)
        };

        // Constructor
        public QuoteForm(RecordParserBase parser, MeasureUnit unit, int decimals)
        {
            this.InitializeComponent();
            this.parser = parser;
            this.unit = unit;
            this.decimals = decimals;
            // Every caption is looked up by index into these lines, so each index that
            // UpdateTextLanguage and hplAccept_Click read must be within this array's length or
            // the lookup throws.
            this.lstLang = LineSplitter.GetLines(ValueTable.GetInt32(37711));
            this.UpdateTextLanguage();
            this.LoadData();
        }

        // Methods
        private void UpdateTextLanguage()
        {
            this.Text = this.lstLang[ValueTable.GetInt32(36179)];
            this.lblName.Text = this.lstLang[ValueTable.GetInt32(36183)];
            this.lblSection.Text = this.lstLang[ValueTable.GetInt32(36187)];
            this.lblParameter1.Text = this.lstLang[ValueTable.GetInt32(36191)];
            this.lblParameter2.Text = this.lstLang[ValueTable.GetInt32(36195)];
            this.lblParameter3.Text = this.lstLang[ValueTable.GetInt32(36199)];
            this.lblParameter5.Text = this.lstLang[ValueTable.GetInt32(36203)];
            this.lblParameter4.Text = this.lstLang[ValueTable.GetInt32(36207)];
            this.lblParameter6.Text = this.lstLang[ValueTable.GetInt32(36211)];
            this.hplAccept.Text = this.lstLang[ValueTable.GetInt32(36215)];
            this.hplExit.Text = this.lstLang[ValueTable.GetInt32(36219)];
        }

        /// <summary>
        /// Must run after the controls exist and after parser, unit and decimals are assigned,
        /// since it reads all three.
        /// </summary>
        private void LoadData()
        {
            // The nested conditional has three outcomes. If Transport matches the first table
            // value, the result comes from a second table value. If it matches the other value,
            // the result is 1. Otherwise it is 0. Any nonzero result enables editors 3 to 6;
            // editors 1 and 2 are never disabled here.
            bool enabled = (((int)this.parser.Transport == ValueTable.GetInt32(36223)) ? ValueTable.GetInt32(36231) : (((int)this.parser.Transport == ValueTable.GetInt32(36227)) ? 1 : 0)) != 0;
            this.numValue3.Enabled = enabled;
            this.numValue4.Enabled = enabled;
            this.numValue5.Enabled = enabled;
            this.numValue6.Enabled = enabled;
            this.numValue1.Properties.Decimals = this.decimals;
            this.numValue2.Properties.Decimals = this.decimals;
            this.numValue3.Properties.Decimals = this.decimals;
            this.numValue4.Properties.Decimals = this.decimals;
            this.numValue5.Properties.Decimals = this.decimals;
            this.numValue6.Properties.Decimals = this.decimals;
            this.numValue1.Properties.Unit = this.unit;
            this.numValue2.Properties.Unit = this.unit;
            this.numValue3.Properties.Unit = this.unit;
            this.numValue4.Properties.Unit = this.unit;
            this.numValue5.Properties.Unit = this.unit;
            this.numValue6.Properties.Unit = this.unit;
            // Seeding every editor with a double keeps the later (double) casts in hplAccept_Click
            // valid as long as the editors still hold doubles.
            this.numValue1.EditValue = ValueTable.GetDouble(36235);
            this.numValue2.EditValue = ValueTable.GetDouble(36243);
            this.numValue3.EditValue = ValueTable.GetDouble(36251);
            this.numValue4.EditValue = ValueTable.GetDouble(36259);
            this.numValue5.EditValue = ValueTable.GetDouble(36267);
            this.numValue6.EditValue = ValueTable.GetDouble(36275);
        }

        /// <summary>
        /// Validation runs in a fixed order: empty name, reserved name, user confirmation, parser
        /// call, then parser error check. Each failure shows a message and returns before any later
        /// step runs.
        /// </summary>
        private void hplAccept_Click(object sender, EventArgs e)
        {
            // A name made only of spaces counts as empty because it is trimmed before its length
            // is checked.
            if ((this.txtName.Text == null) || (this.txtName.Text.Trim().Length == 0))
            {
                new MessageDialog(null, this.lstLang[ValueTable.GetInt32(36283)], (MessageDialog.MessageKind)ValueTable.GetInt32(36287));
                return;
            }
            string item = this.txtName.Text.Trim();
            // Only the upper-cased name is compared, and List.IndexOf compares with case
            // sensitivity. A typed "abc" is looked up as "ABC", so only NounsType entries stored
            // in that form can match. IndexOf returns -1 when the name is absent.
            if (this.NounsType.IndexOf(item.ToUpper()) >= ValueTable.GetInt32(36291))
            {
                new MessageDialog(null, this.lstLang[ValueTable.GetInt32(36295)], (MessageDialog.MessageKind)ValueTable.GetInt32(36299));
                return;
            }
            MessageDialog message = new MessageDialog(null, this.lstLang[ValueTable.GetInt32(36303)], (MessageDialog.MessageKind)ValueTable.GetInt32(36307));
            // The result of ShowDialog is cast to int and compared with a table value. Any other
            // result skips the submission silently.
            if ((int)message.ShowDialog() == ValueTable.GetInt32(36311))
            {
                double amountCosting = ValueTable.GetDouble(36319);
                double costVariation = ValueTable.GetDouble(36327);
                double value1 = (double)this.numValue1.EditValue;
                double value2 = (double)this.numValue2.EditValue;
                double value3 = (double)this.numValue3.EditValue;
                double value4 = (double)this.numValue4.EditValue;
                double value5 = (double)this.numValue5.EditValue;
                double value6 = (double)this.numValue6.EditValue;
                // The outcome starts from a table value. Each branch below can overwrite it.
                bool failed = ValueTable.GetInt32(36335) != 0;
                string message2;
                // message2 is written by ValidateColumn and may be overwritten by Iserror. Only
                // the value from Iserror feeds the name check below.
                if (this.parser.ValidateColumn(item, amountCosting, costVariation, value1, value2, value3, value4, value5, value6, out message2))
                {
                    if (this.parser.Iserror(out message2))
                    {
                        // When the parser reports an error, the outcome depends on whether its
                        // message mentions the trimmed name. IndexOf returns -1 when the name is
                        // absent, and that result is compared with a table threshold.
                        failed = message2.IndexOf(item) < ValueTable.GetInt32(36339);
                    }
                }
                else
                {
                    // A false return from ValidateColumn sets the outcome from its own table value
                    // without calling Iserror.
                    failed = ValueTable.GetInt32(36343) != 0;
                }
                if (failed)
                {
                    new MessageDialog(null, this.lstLang[ValueTable.GetInt32(36347)], (MessageDialog.MessageKind)ValueTable.GetInt32(36351));
                    return;
                }
                new MessageDialog(null, this.lstLang[ValueTable.GetInt32(36355)], (MessageDialog.MessageKind)ValueTable.GetInt32(36359));
            }
        }

        /// <summary>
        /// Closes the form without setting DialogResult and without submitting anything.
        /// </summary>
        private void hplExit_Click(object sender, EventArgs e)
        {
            base.Close();
        }
    }
}
