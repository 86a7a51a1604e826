/*
 * Shows a list of paths in a single-column table with an OK button. The constructor loads a
 * localized string array into st, then captions the form and button from it. It then asks the
 * record parser for folder content and splits it into paths, keeping every other entry. Finally it
 * builds the column and adds one row per path. st must be filled before Localize and Set_TreeView,
 * because both index into it.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Dialogs
{
    public class PageListDialog : BaseForm
    {
        private TreeListColumn TLC_PathToCheck;
        private List<string> ltPathToCheck;
        private string[] st;
        private IContainer components;
        private Panel BorderTop;
        private Panel ButtonsPanel;
        private HoverLinkLabel Okbtn;
        private Panel main_Panel;
        private StyledTreeList TL_Rights;
        private PersistentRepository persistentRepository1;

        public PageListDialog(RecordParserBase recordParser)
        : base()
        {
            InitializeComponent();

            // st is split into lines from a looked-up value, and each caption below is picked from
            // it by a looked-up index.
            st = LineSplitter.GetLines(ValueTable.GetInt(38171));
            Localize();

            //Retrieve dlc folder path content
            recordParser.dlcFolderPath(out string content);
            // When content is empty, ltPathToCheck stays null and Set_TreeView adds no rows.
            if (content.Length > 0)
            {
                // Splitting on every character of the delimiter means a two-character line ending leaves
                // an empty entry between lines, which the step of 2 below skips.
                string[] paths = content.Split(Separators.Delimiter.ToCharArray());
                // Content with no delimiter gives a single entry, so a lone path is not listed.
                if (paths.Length > 1)
                {
                    ltPathToCheck = new List<string>();
                    // With a two-character delimiter, content A, delimiter, B splits into A, empty
                    // and B; indices 0 and 2 keep A and B.
                    for (int i = 0; i < paths.Length; i += 2)
                    {
                        ltPathToCheck.Add(paths[i]);
                    }
                }
            }

            Set_TreeView();
        }

        //Specific Methods
        #region Localize
        private void Localize()
        {
            Text = st[ValueTable.GetInt(37715)];
            Okbtn.Text = st[ValueTable.GetInt(37719)];
        }
        #endregion

        #region TreeView
        private void Set_TreeView()
        {
            //Set the grid
            TL_Rights.Appearance.FocusedRow.BackColor = Color.FromArgb(169, 169, 169);
            TL_Rights.OptionsView.ShowColumns = true;
            // Turning Editable on here replaces the designer's false, so the path cells can take
            // an editor as AllowEdit permits.
            TL_Rights.OptionsBehavior.Editable = true;
            // The handler runs for every cell painted and acts only on the path column.
            TL_Rights.CustomDrawNodeCell += CsetmDrawNodeCell;

            //Column
            TLC_PathToCheck = TL_Rights.Columns.Add();
            TLC_PathToCheck.Caption = st[ValueTable.GetInt(37743)];
            // The only column spans the list so the rows added below are shown.
            TLC_PathToCheck.Width = TL_Rights.ClientSize.Width;
            TLC_PathToCheck.AppearanceCell.Options.UseFont = true;
            TLC_PathToCheck.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            TLC_PathToCheck.AppearanceCell.ForeColor = Color.Black;
            TLC_PathToCheck.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            TLC_PathToCheck.AppearanceHeader.Font = new Font("Calibri", 15, FontStyle.Regular);
            TLC_PathToCheck.AppearanceHeader.ForeColor = Color.Black;
            TLC_PathToCheck.Visible = true;
            TLC_PathToCheck.OptionsColumn.AllowEdit = true;

            //Row
            if (ltPathToCheck != null)
            {
                for (int i = 0; i < ltPathToCheck.Count; i++)
                {
                    // Each path becomes a top-level node; with ShowRoot off in the designer, the
                    // nodes read as flat table rows.
                    TL_Rights.Nodes.Add().SetValue(TLC_PathToCheck, ltPathToCheck[i]);
                }
            }

        }

        private void CsetmDrawNodeCell(object sender, CustomDrawNodeCellEventArgs e)
        {
            // Only the path column's cell rectangle is filled light gray; any other column keeps
            // its normal background.
            if (e.Column == TLC_PathToCheck)
            {
                e.Graphics.FillRectangle(Brushes.LightGray, e.Bounds);
            }
        }
        #endregion

        #region SaveClose
        private void Okbtn_Click(object sender, EventArgs e)
        {
            // Setting DialogResult before Close lets a caller of ShowDialog read OK afterwards.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void Onbtn_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.No;
            Close();
        }
        #endregion





        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // components owns persistentRepository1, which was created with it, so disposing
                // the container releases the repository too.
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.BorderTop = new System.Windows.Forms.Panel();
            this.ButtonsPanel = new System.Windows.Forms.Panel();
            this.Okbtn = new HoverLinkLabel();
            this.main_Panel = new System.Windows.Forms.Panel();
            this.TL_Rights = new StyledTreeList();
            this.persistentRepository1 = new DevExpress.XtraEditors.Repository.PersistentRepository(this.components);
            this.BorderTop.SuspendLayout();
            this.ButtonsPanel.SuspendLayout();
            this.main_Panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TL_Rights)).BeginInit();
            this.SuspendLayout();
            // 
            // BorderTop
            // 
            this.BorderTop.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(199)))), ((int)(((byte)(206)))));
            this.BorderTop.Controls.Add(this.ButtonsPanel);
            this.BorderTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.BorderTop.Location = new System.Drawing.Point(0, 0);
            this.BorderTop.Margin = new System.Windows.Forms.Padding(4);
            this.BorderTop.Name = "BorderTop";
            this.BorderTop.Padding = new System.Windows.Forms.Padding(4);
            this.BorderTop.Size = new System.Drawing.Size(924, 42);
            this.BorderTop.TabIndex = 0;
            // 
            // ButtonsPanel
            // 
            this.ButtonsPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(35)))), ((int)(((byte)(31)))), ((int)(((byte)(32)))));
            this.ButtonsPanel.Controls.Add(this.Okbtn);
            this.ButtonsPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.ButtonsPanel.Location = new System.Drawing.Point(4, 4);
            this.ButtonsPanel.Name = "ButtonsPanel";
            this.ButtonsPanel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.ButtonsPanel.Size = new System.Drawing.Size(916, 34);
            this.ButtonsPanel.TabIndex = 0;
            // 
            // Okbtn
            // 
            this.Okbtn.Appearance.Font = new System.Drawing.Font("Calibri", 18F, System.Drawing.FontStyle.Bold);
            this.Okbtn.Appearance.ForeColor = System.Drawing.Color.White;
            this.Okbtn.Appearance.Options.UseFont = true;
            this.Okbtn.Appearance.Options.UseForeColor = true;
            this.Okbtn.AppearanceDisabled.Font = new System.Drawing.Font("Calibri", 18F, System.Drawing.FontStyle.Bold);
            this.Okbtn.AppearanceDisabled.ForeColor = System.Drawing.Color.Silver;
            this.Okbtn.AppearanceDisabled.Options.UseFont = true;
            this.Okbtn.AppearanceDisabled.Options.UseForeColor = true;
            this.Okbtn.AppearanceHovered.Font = new System.Drawing.Font("Calibri", 18F, System.Drawing.FontStyle.Bold);
            this.Okbtn.AppearanceHovered.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(141)))), ((int)(((byte)(195)))));
            this.Okbtn.AppearanceHovered.Options.UseFont = true;
            this.Okbtn.AppearanceHovered.Options.UseForeColor = true;
            this.Okbtn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Okbtn.Dock = System.Windows.Forms.DockStyle.Left;
            this.Okbtn.Location = new System.Drawing.Point(0, 0);
            this.Okbtn.Name = "Okbtn";
            this.Okbtn.Padding = new System.Windows.Forms.Padding(3);
            this.Okbtn.Size = new System.Drawing.Size(95, 34);
            this.Okbtn.TabIndex = 3;
            this.Okbtn.Text = "Ok";
            this.Okbtn.Click += new System.EventHandler(this.Okbtn_Click);
            // 
            // main_Panel
            // 
            this.main_Panel.Controls.Add(this.TL_Rights);
            this.main_Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.main_Panel.Location = new System.Drawing.Point(0, 42);
            this.main_Panel.Name = "main_Panel";
            this.main_Panel.Padding = new System.Windows.Forms.Padding(1);
            this.main_Panel.Size = new System.Drawing.Size(924, 317);
            this.main_Panel.TabIndex = 352;
            // 
            // TL_Rights
            // 
            this.TL_Rights.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(169)))), ((int)(((byte)(169)))), ((int)(((byte)(169)))));
            this.TL_Rights.Appearance.FocusedRow.Options.UseBackColor = true;
            this.TL_Rights.Appearance.FocusedRow.Options.UseFont = true;
            this.TL_Rights.Appearance.Row.Options.UseBackColor = true;
            this.TL_Rights.Appearance.Row.Options.UseFont = true;
            this.TL_Rights.DataSource = null;
            this.TL_Rights.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TL_Rights.Font = new System.Drawing.Font("Calibri", 20F);
            this.TL_Rights.Location = new System.Drawing.Point(1, 1);
            this.TL_Rights.Name = "TL_Rights";
            this.TL_Rights.OptionsBehavior.Editable = false;
            this.TL_Rights.OptionsCustomization.AllowColumnMoving = false;
            this.TL_Rights.OptionsCustomization.AllowFilter = false;
            this.TL_Rights.OptionsCustomization.AllowSort = false;
            this.TL_Rights.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.TL_Rights.OptionsView.ColumnHeaderAutoHeight = DevExpress.Utils.DefaultBoolean.True;
            this.TL_Rights.OptionsView.ShowColumns = false;
            this.TL_Rights.OptionsView.ShowIndicator = false;
            this.TL_Rights.OptionsView.ShowRoot = false;
            this.TL_Rights.RowHeight = 28;
            this.TL_Rights.Size = new System.Drawing.Size(922, 315);
            this.TL_Rights.TabIndex = 0;
            this.TL_Rights.ViewStyle = DevExpress.XtraTreeList.TreeListViewStyle.TableView;
            // 
            // PageListDialog
            // 
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(924, 359);
            this.Controls.Add(this.main_Panel);
            this.Controls.Add(this.BorderTop);
            this.Name = "PageListDialog";
            this.Text = "Donwload Apps Decorator";
            this.BorderTop.ResumeLayout(false);
            this.ButtonsPanel.ResumeLayout(false);
            this.ButtonsPanel.PerformLayout();
            this.main_Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.TL_Rights)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
