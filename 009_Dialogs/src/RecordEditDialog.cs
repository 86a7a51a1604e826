using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Dialogs
{
    /// <summary>
    /// Edits one page entry (a LookupKey) of ItemListForm2: its key, source and category. OK gives
    /// the edited entry in Data, a new entry that keeps the other fields of the one passed in (a
    /// new entry's defaults when none was); the entry passed in is not changed.
    /// </summary>
    public class RecordEditDialog : BaseForm
    {
        private readonly LookupKey source;
        private LabelControl keyCaption;
        private LabelControl sourceCaption;
        private LabelControl categoryCaption;
        private TextEdit keyEdit;
        private TextEdit sourceEdit;
        private TextEdit categoryEdit;
        private HoverLinkLabel okLink;
        private HoverLinkLabel cancelLink;

        public RecordEditDialog(LookupKey source)
        {
            InitializeComponent();
            this.source = source;
            if (source != null)
            {
                this.keyEdit.Text = source.Key;
                this.sourceEdit.Text = source.Source;
                this.categoryEdit.Text = source.Category;
            }
        }

        public LookupKey Data
        {
            get
            {
                LookupKey data = new LookupKey();
                if (this.source != null)
                {
                    data.CopyFrom(this.source);
                }
                data.Key = this.keyEdit.Text;
                data.Source = this.sourceEdit.Text;
                data.Category = this.categoryEdit.Text;
                return data;
            }
        }

        private void OkLink_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void CancelLink_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void InitializeComponent()
        {
            this.keyCaption = new LabelControl();
            this.sourceCaption = new LabelControl();
            this.categoryCaption = new LabelControl();
            this.keyEdit = new TextEdit();
            this.sourceEdit = new TextEdit();
            this.categoryEdit = new TextEdit();
            this.okLink = new HoverLinkLabel();
            this.cancelLink = new HoverLinkLabel();
            this.SuspendLayout();
            // 
            // keyCaption
            // 
            this.keyCaption.Location = new System.Drawing.Point(12, 15);
            this.keyCaption.Name = "keyCaption";
            this.keyCaption.Text = "Key";
            // 
            // sourceCaption
            // 
            this.sourceCaption.Location = new System.Drawing.Point(12, 45);
            this.sourceCaption.Name = "sourceCaption";
            this.sourceCaption.Text = "Source";
            // 
            // categoryCaption
            // 
            this.categoryCaption.Location = new System.Drawing.Point(12, 75);
            this.categoryCaption.Name = "categoryCaption";
            this.categoryCaption.Text = "Category";
            // 
            // keyEdit
            // 
            this.keyEdit.Location = new System.Drawing.Point(100, 12);
            this.keyEdit.Name = "keyEdit";
            this.keyEdit.Size = new System.Drawing.Size(180, 24);
            this.keyEdit.TabIndex = 0;
            // 
            // sourceEdit
            // 
            this.sourceEdit.Location = new System.Drawing.Point(100, 42);
            this.sourceEdit.Name = "sourceEdit";
            this.sourceEdit.Size = new System.Drawing.Size(180, 24);
            this.sourceEdit.TabIndex = 1;
            // 
            // categoryEdit
            // 
            this.categoryEdit.Location = new System.Drawing.Point(100, 72);
            this.categoryEdit.Name = "categoryEdit";
            this.categoryEdit.Size = new System.Drawing.Size(180, 24);
            this.categoryEdit.TabIndex = 2;
            // 
            // okLink
            // 
            this.okLink.Location = new System.Drawing.Point(150, 110);
            this.okLink.Name = "okLink";
            this.okLink.Text = "OK";
            this.okLink.Click += new System.EventHandler(this.OkLink_Click);
            // 
            // cancelLink
            // 
            this.cancelLink.Location = new System.Drawing.Point(210, 110);
            this.cancelLink.Name = "cancelLink";
            this.cancelLink.Text = "Cancel";
            this.cancelLink.Click += new System.EventHandler(this.CancelLink_Click);
            // 
            // RecordEditDialog
            // 
            this.ClientSize = new System.Drawing.Size(294, 140);
            this.Controls.Add(this.keyCaption);
            this.Controls.Add(this.sourceCaption);
            this.Controls.Add(this.categoryCaption);
            this.Controls.Add(this.keyEdit);
            this.Controls.Add(this.sourceEdit);
            this.Controls.Add(this.categoryEdit);
            this.Controls.Add(this.okLink);
            this.Controls.Add(this.cancelLink);
            this.Name = "RecordEditDialog";
            this.ResumeLayout(false);
        }
    }
}
