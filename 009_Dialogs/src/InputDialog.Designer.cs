using DevExpress.Utils;
using DevExpress.XtraEditors;
using System;
using System.Windows.Forms;

namespace Dialogs
{
    partial class InputDialog
    {
        /// <summary>
        /// Variável de designer necessária.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Limpar os recursos que estão sendo usados.
        /// </summary>
        /// <param name="disposing">true se for necessário descartar os recursos gerenciados; caso contrário, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Código gerado pelo Designer de Componentes

        /// <summary>
        /// Método necessário para suporte ao Designer - não modifique 
        /// o conteúdo deste método com o editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InputDialog));
            OffsetOptions offsetOptions1 = new OffsetOptions();
            this.ImagenCollection = new DevExpress.Utils.ImageCollection(this.components);
            this.PanelBottom = new System.Windows.Forms.Panel();
            this.MoneyBox = new CountSpinEdit();
            this.NumberBox = new DocumentBinding();
            this.TextBox = new DevExpress.XtraEditors.TextEdit();
            this.LabelTTempo = new DevExpress.XtraEditors.LabelControl();
            this.PanelBotton = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.ButtonSave = new DevExpress.XtraEditors.LabelControl();
            this.panel2 = new System.Windows.Forms.Panel();
            this.ButtonCancel = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.ImagenCollection)).BeginInit();
            this.PanelBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MoneyBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NumberBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TextBox.Properties)).BeginInit();
            this.PanelBotton.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ImagenCollection
            // 
            this.ImagenCollection.ImageSize = new System.Drawing.Size(32, 32);
            this.ImagenCollection.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("ImagenCollection.ImageStream")));
            this.ImagenCollection.Images.SetKeyName(0, "ic_task_save.png");
            this.ImagenCollection.Images.SetKeyName(1, "ic_group_cancel.png");
            this.ImagenCollection.Images.SetKeyName(2, "ic_wallet_money.png");
            this.ImagenCollection.Images.SetKeyName(3, "ic_task_numeric.png");
            // 
            // PanelBottom
            // 
            this.PanelBottom.Controls.Add(this.MoneyBox);
            this.PanelBottom.Controls.Add(this.NumberBox);
            this.PanelBottom.Controls.Add(this.TextBox);
            this.PanelBottom.Controls.Add(this.LabelTTempo);
            this.PanelBottom.Dock = System.Windows.Forms.DockStyle.Top;
            this.PanelBottom.Location = new System.Drawing.Point(0, 0);
            this.PanelBottom.Name = "PanelBottom";
            this.PanelBottom.Size = new System.Drawing.Size(330, 65);
            this.PanelBottom.TabIndex = 15;
            // 
            // MoneyBox
            // 
            this.MoneyBox.Location = new System.Drawing.Point(12, 22);
            this.MoneyBox.Name = "MoneyBox";
            this.MoneyBox.Properties.Appearance.Options.UseTextOptions = true;
            this.MoneyBox.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.MoneyBox.Properties.AutoSelectText = true;
            this.MoneyBox.Properties.BlockNegative = true;
            this.MoneyBox.Properties.Decimals = 0;
            this.MoneyBox.Properties.DisplayFormat.FormatString = "n0";
            this.MoneyBox.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.MoneyBox.Properties.EditFormat.FormatString = "n0";
            this.MoneyBox.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.MoneyBox.Properties.MaxValue = 0D;
            this.MoneyBox.Properties.MinValue = 0D;
            this.MoneyBox.Size = new System.Drawing.Size(146, 32);
            this.MoneyBox.TabIndex = 16;
            // 
            // NumberBox
            // 
            this.NumberBox.EditValue = 0D;
            this.NumberBox.Location = new System.Drawing.Point(12, 23);
            this.NumberBox.Name = "NumberBox";
            this.NumberBox.Properties.AllowEmptyValue = false;
            this.NumberBox.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.NumberBox.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 16.93182F);
            this.NumberBox.Properties.Appearance.Options.UseFont = true;
            this.NumberBox.Properties.Appearance.Options.UseTextOptions = true;
            this.NumberBox.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.NumberBox.Properties.AutoSelectText = true;
            this.NumberBox.Properties.BlockNegative = true;
            this.NumberBox.Properties.Decimals = 0;
            offsetOptions1.Offset = 0D;
            this.NumberBox.Properties.Offset = offsetOptions1;
            this.NumberBox.Properties.DisplayFormat.FormatString = "n0";
            this.NumberBox.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.NumberBox.Properties.Unit = MeasureUnit.NumberBox;
            this.NumberBox.Properties.EditFormat.FormatString = "n0";
            this.NumberBox.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.NumberBox.Properties.MaxValue = 0D;
            this.NumberBox.Properties.MinValue = 0D;
            this.NumberBox.Size = new System.Drawing.Size(146, 32);
            this.NumberBox.TabIndex = 14;
            this.NumberBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Teste);
            // 
            // TextBox
            // 
            this.TextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.TextBox.Location = new System.Drawing.Point(12, 23);
            this.TextBox.Name = "TextBox";
            this.TextBox.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 16.93182F);
            this.TextBox.Properties.Appearance.Options.UseFont = true;
            this.TextBox.Size = new System.Drawing.Size(146, 32);
            this.TextBox.TabIndex = 12;
            this.TextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Teste);
            // 
            // LabelTTempo
            // 
            this.LabelTTempo.Appearance.Font = new System.Drawing.Font("Tahoma", 16.25F, System.Drawing.FontStyle.Bold);
            this.LabelTTempo.Appearance.ForeColor = System.Drawing.Color.White;
            this.LabelTTempo.Appearance.Options.UseFont = true;
            this.LabelTTempo.Appearance.Options.UseForeColor = true;
            this.LabelTTempo.Appearance.Options.UseTextOptions = true;
            this.LabelTTempo.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.LabelTTempo.Appearance.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisCharacter;
            this.LabelTTempo.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.LabelTTempo.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.LabelTTempo.AppearanceHovered.Font = new System.Drawing.Font("Tahoma", 16.25F, System.Drawing.FontStyle.Bold);
            this.LabelTTempo.AppearanceHovered.Options.UseFont = true;
            this.LabelTTempo.Cursor = System.Windows.Forms.Cursors.Default;
            this.LabelTTempo.Location = new System.Drawing.Point(164, 25);
            this.LabelTTempo.Name = "LabelTTempo";
            this.LabelTTempo.Size = new System.Drawing.Size(154, 27);
            this.LabelTTempo.TabIndex = 13;
            this.LabelTTempo.Text = "Qtd. Sem Minuto:";
            // 
            // PanelBotton
            // 
            this.PanelBotton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(53)))), ((int)(((byte)(68)))), ((int)(((byte)(88)))));
            this.PanelBotton.Controls.Add(this.panel1);
            this.PanelBotton.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.PanelBotton.Location = new System.Drawing.Point(0, 85);
            this.PanelBotton.Margin = new System.Windows.Forms.Padding(4);
            this.PanelBotton.Name = "PanelBotton";
            this.PanelBotton.Padding = new System.Windows.Forms.Padding(10, 9, 0, 9);
            this.PanelBotton.Size = new System.Drawing.Size(330, 50);
            this.PanelBotton.TabIndex = 16;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(93)))), ((int)(((byte)(143)))), ((int)(((byte)(253)))));
            this.panel1.Controls.Add(this.ButtonSave);
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Controls.Add(this.ButtonCancel);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel1.Location = new System.Drawing.Point(132, 9);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(1);
            this.panel1.Size = new System.Drawing.Size(188, 32);
            this.panel1.TabIndex = 50;
            // 
            // ButtonSave
            // 
            this.ButtonSave.Appearance.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.ButtonSave.Appearance.ForeColor = System.Drawing.Color.White;
            this.ButtonSave.Appearance.Options.UseFont = true;
            this.ButtonSave.Appearance.Options.UseForeColor = true;
            this.ButtonSave.AppearanceHovered.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.ButtonSave.AppearanceHovered.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(208)))), ((int)(((byte)(222)))));
            this.ButtonSave.AppearanceHovered.Options.UseFont = true;
            this.ButtonSave.AppearanceHovered.Options.UseForeColor = true;
            this.ButtonSave.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ButtonSave.Dock = System.Windows.Forms.DockStyle.Left;
            this.ButtonSave.Location = new System.Drawing.Point(0, 0);
            this.ButtonSave.Name = "ButtonSave";
            this.ButtonSave.Padding = new System.Windows.Forms.Padding(1, 10, 1, 10);
            this.ButtonSave.Size = new System.Drawing.Size(95, 32);
            this.ButtonSave.TabIndex = 49;
            this.ButtonSave.Text = "    Confirmar";
            this.ButtonSave.Click += new System.EventHandler(this.BtSalvar_Click);
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.White;
            this.panel2.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel2.Location = new System.Drawing.Point(95, 0);
            this.panel2.Margin = new System.Windows.Forms.Padding(5);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(2, 32);
            this.panel2.TabIndex = 52;
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Appearance.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.ButtonCancel.Appearance.ForeColor = System.Drawing.Color.White;
            this.ButtonCancel.Appearance.Options.UseFont = true;
            this.ButtonCancel.Appearance.Options.UseForeColor = true;
            this.ButtonCancel.AppearanceHovered.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.ButtonCancel.AppearanceHovered.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(208)))), ((int)(((byte)(222)))));
            this.ButtonCancel.AppearanceHovered.Options.UseFont = true;
            this.ButtonCancel.AppearanceHovered.Options.UseForeColor = true;
            this.ButtonCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ButtonCancel.Dock = System.Windows.Forms.DockStyle.Left;
            this.ButtonCancel.Location = new System.Drawing.Point(97, 0);
            this.ButtonCancel.Name = "ButtonCancel";
            this.ButtonCancel.Padding = new System.Windows.Forms.Padding(1, 10, 1, 10);
            this.ButtonCancel.Size = new System.Drawing.Size(85, 32);
            this.ButtonCancel.TabIndex = 51;
            this.ButtonCancel.Text = "Cancelar";
            this.ButtonCancel.Click += new System.EventHandler(this.BtCancelar_Click);
            // 
            // InputDialog
            // 
            this.Appearance.Options.UseFont = true;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(330, 135);
            this.Controls.Add(this.PanelBottom);
            this.Controls.Add(this.PanelBotton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "InputBoxView";
            this.Text = "XtraForm1";
            ((System.ComponentModel.ISupportInitialize)(this.ImagenCollection)).EndInit();
            this.PanelBottom.ResumeLayout(false);
            this.PanelBottom.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MoneyBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NumberBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TextBox.Properties)).EndInit();
            this.PanelBotton.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        private ImageCollection ImagenCollection;
        private Panel PanelBottom;
        private DocumentBinding NumberBox;
        private TextEdit TextBox;
        private LabelControl LabelTTempo;
        private Panel PanelBotton;
        private Panel panel1;
        private LabelControl ButtonCancel;
        private Panel panel2;
        private LabelControl ButtonSave;
        private CountSpinEdit MoneyBox;
    }
}
