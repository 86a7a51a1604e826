using System.ComponentModel;
using System.Windows.Forms;

namespace Dialogs
{
    public partial class ItemListForm : BaseForm
    {
        private IContainer components = null;
        private Panel panel1;
        private Panel panel2;
        private StyledListBox listBoxControl1;
        private Panel panel3;
        private HoverLinkLabel simpleButton1;
        private Panel panel4;
        private HoverLinkLabel simpleButton3;
        private HoverLinkLabel simpleButton2;
        private Panel panel5;
        private HoverLinkLabel simpleButton5;
        private HoverLinkLabel simpleButton4;
        private Panel panel8;
        private DevExpress.Utils.ImageCollection imageCollection2;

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
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ItemListForm));
            this.imageCollection2 = new DevExpress.Utils.ImageCollection(this.components);
            this.panel8 = new System.Windows.Forms.Panel();
            this.listBoxControl1 = new StyledListBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.simpleButton1 = new HoverLinkLabel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.simpleButton3 = new HoverLinkLabel();
            this.simpleButton2 = new HoverLinkLabel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.simpleButton4 = new HoverLinkLabel();
            this.panel5 = new System.Windows.Forms.Panel();
            this.simpleButton5 = new HoverLinkLabel();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection2)).BeginInit();
            this.panel8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.listBoxControl1)).BeginInit();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // imageCollection2
            // 
            this.imageCollection2.ImageSize = new System.Drawing.Size(ValueTable.GetInt(53591), ValueTable.GetInt(53595));
            this.imageCollection2.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject(StringTable.Get(6921))));
            this.imageCollection2.Images.SetKeyName(ValueTable.GetInt(53599), StringTable.Get(46055));
            // 
            // panel8
            // 
            this.panel8.Controls.Add(this.listBoxControl1);
            this.panel8.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel8.Location = new System.Drawing.Point(ValueTable.GetInt(53607), ValueTable.GetInt(53611));
            this.panel8.Name = StringTable.Get(2669);
            this.panel8.Padding = new System.Windows.Forms.Padding(ValueTable.GetInt(53615));
            this.panel8.Size = new System.Drawing.Size(ValueTable.GetInt(53619), ValueTable.GetInt(53623));
            this.panel8.TabIndex = ValueTable.GetInt(53627);
            // 
            // listBoxControl1
            // 
            this.listBoxControl1.Appearance.Font = new System.Drawing.Font(StringTable.Get(943), ValueTable.GetFloat(53631));
            this.listBoxControl1.Appearance.Options.UseFont = ValueTable.GetInt(53635) != 0;
            this.listBoxControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listBoxControl1.ItemHeight = ValueTable.GetInt(53643);
            this.listBoxControl1.Location = new System.Drawing.Point(ValueTable.GetInt(53647), ValueTable.GetInt(53651));
            this.listBoxControl1.Name = StringTable.Get(49086);
            this.listBoxControl1.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
            this.listBoxControl1.Size = new System.Drawing.Size(ValueTable.GetInt(53659), ValueTable.GetInt(53663));
            this.listBoxControl1.TabIndex = ValueTable.GetInt(53667);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(ValueTable.GetInt(53671), ValueTable.GetInt(53675), ValueTable.GetInt(53679));
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel1.Location = new System.Drawing.Point(ValueTable.GetInt(53687), ValueTable.GetInt(53691));
            this.panel1.Margin = new System.Windows.Forms.Padding(ValueTable.GetInt(53695));
            this.panel1.Name = StringTable.Get(1217);
            this.panel1.Padding = new System.Windows.Forms.Padding(ValueTable.GetInt(53699), ValueTable.GetInt(53703), ValueTable.GetInt(53707), ValueTable.GetInt(53711));
            this.panel1.Size = new System.Drawing.Size(ValueTable.GetInt(53715), ValueTable.GetInt(53719));
            this.panel1.TabIndex = ValueTable.GetInt(53723);
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.FromArgb(ValueTable.GetInt(53727), ValueTable.GetInt(53731), ValueTable.GetInt(53735));
            this.panel2.Controls.Add(this.simpleButton1);
            this.panel2.Controls.Add(this.panel3);
            this.panel2.Controls.Add(this.simpleButton3);
            this.panel2.Controls.Add(this.simpleButton2);
            this.panel2.Controls.Add(this.panel4);
            this.panel2.Controls.Add(this.simpleButton4);
            this.panel2.Controls.Add(this.panel5);
            this.panel2.Controls.Add(this.simpleButton5);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(ValueTable.GetInt(53743), ValueTable.GetInt(53747));
            this.panel2.Name = StringTable.Get(2656);
            this.panel2.Padding = new System.Windows.Forms.Padding(ValueTable.GetInt(53751), ValueTable.GetInt(53755), ValueTable.GetInt(53759), ValueTable.GetInt(53763));
            this.panel2.Size = new System.Drawing.Size(ValueTable.GetInt(53767), ValueTable.GetInt(53771));
            this.panel2.TabIndex = ValueTable.GetInt(53775);
            // 
            // simpleButton1
            // 
            this.simpleButton1.Appearance.Font = new System.Drawing.Font(StringTable.Get(943), ValueTable.GetFloat(53779), System.Drawing.FontStyle.Bold);
            this.simpleButton1.Appearance.ForeColor = System.Drawing.Color.White;
            this.simpleButton1.Appearance.Options.UseFont = ValueTable.GetInt(53787) != 0;
            this.simpleButton1.Appearance.Options.UseForeColor = ValueTable.GetInt(53791) != 0;
            this.simpleButton1.AppearanceDisabled.Font = new System.Drawing.Font(StringTable.Get(943), ValueTable.GetFloat(53795), System.Drawing.FontStyle.Regular);
            this.simpleButton1.AppearanceDisabled.ForeColor = System.Drawing.Color.Silver;
            this.simpleButton1.AppearanceDisabled.Options.UseFont = ValueTable.GetInt(53803) != 0;
            this.simpleButton1.AppearanceDisabled.Options.UseForeColor = ValueTable.GetInt(53807) != 0;
            this.simpleButton1.AppearanceHovered.Font = new System.Drawing.Font(StringTable.Get(943), ValueTable.GetFloat(53811), System.Drawing.FontStyle.Bold);
            this.simpleButton1.AppearanceHovered.ForeColor = System.Drawing.Color.FromArgb(ValueTable.GetInt(53819), ValueTable.GetInt(53823), ValueTable.GetInt(53827));
            this.simpleButton1.AppearanceHovered.Options.UseFont = ValueTable.GetInt(53831) != 0;
            this.simpleButton1.AppearanceHovered.Options.UseForeColor = ValueTable.GetInt(53835) != 0;
            this.simpleButton1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.simpleButton1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.simpleButton1.Location = new System.Drawing.Point(ValueTable.GetInt(53843), ValueTable.GetInt(53847));
            this.simpleButton1.Name = StringTable.Get(39004);
            this.simpleButton1.Padding = new System.Windows.Forms.Padding(ValueTable.GetInt(53851), ValueTable.GetInt(53855), ValueTable.GetInt(53859), ValueTable.GetInt(53863));
            this.simpleButton1.Size = new System.Drawing.Size(ValueTable.GetInt(53867), ValueTable.GetInt(53871));
            this.simpleButton1.TabIndex = ValueTable.GetInt(53875);
            this.simpleButton1.Text = StringTable.Get(7234);
            this.simpleButton1.Click += new System.EventHandler(this.CloseButton_Click);
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.White;
            this.panel3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel3.Location = new System.Drawing.Point(ValueTable.GetInt(53883), ValueTable.GetInt(53887));
            this.panel3.Margin = new System.Windows.Forms.Padding(ValueTable.GetInt(53891));
            this.panel3.Name = StringTable.Get(1180);
            this.panel3.Size = new System.Drawing.Size(ValueTable.GetInt(53895), ValueTable.GetInt(53899));
            this.panel3.TabIndex = ValueTable.GetInt(53903);
            // 
            // simpleButton3
            // 
            this.simpleButton3.Appearance.Font = new System.Drawing.Font(StringTable.Get(943), ValueTable.GetFloat(53907), System.Drawing.FontStyle.Bold);
            this.simpleButton3.Appearance.ForeColor = System.Drawing.Color.White;
            this.simpleButton3.Appearance.Options.UseFont = ValueTable.GetInt(53915) != 0;
            this.simpleButton3.Appearance.Options.UseForeColor = ValueTable.GetInt(53919) != 0;
            this.simpleButton3.AppearanceDisabled.Font = new System.Drawing.Font(StringTable.Get(943), ValueTable.GetFloat(53923), System.Drawing.FontStyle.Regular);
            this.simpleButton3.AppearanceDisabled.ForeColor = System.Drawing.Color.Silver;
            this.simpleButton3.AppearanceDisabled.Options.UseFont = ValueTable.GetInt(53931) != 0;
            this.simpleButton3.AppearanceDisabled.Options.UseForeColor = ValueTable.GetInt(53935) != 0;
            this.simpleButton3.AppearanceHovered.Font = new System.Drawing.Font(StringTable.Get(943), ValueTable.GetFloat(53939), System.Drawing.FontStyle.Bold);
            this.simpleButton3.AppearanceHovered.ForeColor = System.Drawing.Color.FromArgb(ValueTable.GetInt(53947), ValueTable.GetInt(53951), ValueTable.GetInt(53955));
            this.simpleButton3.AppearanceHovered.Options.UseFont = ValueTable.GetInt(53959) != 0;
            this.simpleButton3.AppearanceHovered.Options.UseForeColor = ValueTable.GetInt(53963) != 0;
            this.simpleButton3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.simpleButton3.Dock = System.Windows.Forms.DockStyle.Right;
            this.simpleButton3.Location = new System.Drawing.Point(ValueTable.GetInt(53971), ValueTable.GetInt(53975));
            this.simpleButton3.Name = StringTable.Get(1230);
            this.simpleButton3.Padding = new System.Windows.Forms.Padding(ValueTable.GetInt(53979), ValueTable.GetInt(53983), ValueTable.GetInt(53987), ValueTable.GetInt(53991));
            this.simpleButton3.Size = new System.Drawing.Size(ValueTable.GetInt(53995), ValueTable.GetInt(53999));
            this.simpleButton3.TabIndex = ValueTable.GetInt(54003);
            this.simpleButton3.Text = StringTable.Get(7261);
            this.simpleButton3.Click += new System.EventHandler(this.IgnoreButton_Click);
            // 
            // simpleButton2
            // 
            this.simpleButton2.Appearance.Font = new System.Drawing.Font(StringTable.Get(943), ValueTable.GetFloat(54007), System.Drawing.FontStyle.Bold);
            this.simpleButton2.Appearance.ForeColor = System.Drawing.Color.White;
            this.simpleButton2.Appearance.Options.UseFont = ValueTable.GetInt(54015) != 0;
            this.simpleButton2.Appearance.Options.UseForeColor = ValueTable.GetInt(54019) != 0;
            this.simpleButton2.AppearanceDisabled.Font = new System.Drawing.Font(StringTable.Get(943), ValueTable.GetFloat(54023), System.Drawing.FontStyle.Regular);
            this.simpleButton2.AppearanceDisabled.ForeColor = System.Drawing.Color.Silver;
            this.simpleButton2.AppearanceDisabled.Options.UseFont = ValueTable.GetInt(54031) != 0;
            this.simpleButton2.AppearanceDisabled.Options.UseForeColor = ValueTable.GetInt(54035) != 0;
            this.simpleButton2.AppearanceHovered.Font = new System.Drawing.Font(StringTable.Get(943), ValueTable.GetFloat(54039), System.Drawing.FontStyle.Bold);
            this.simpleButton2.AppearanceHovered.ForeColor = System.Drawing.Color.FromArgb(ValueTable.GetInt(54047), ValueTable.GetInt(54051), ValueTable.GetInt(54055));
            this.simpleButton2.AppearanceHovered.Options.UseFont = ValueTable.GetInt(54059) != 0;
            this.simpleButton2.AppearanceHovered.Options.UseForeColor = ValueTable.GetInt(54063) != 0;
            this.simpleButton2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.simpleButton2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.simpleButton2.Location = new System.Drawing.Point(ValueTable.GetInt(54071), ValueTable.GetInt(54075));
            this.simpleButton2.Name = StringTable.Get(49115);
            this.simpleButton2.Padding = new System.Windows.Forms.Padding(ValueTable.GetInt(54079), ValueTable.GetInt(54083), ValueTable.GetInt(54087), ValueTable.GetInt(54091));
            this.simpleButton2.Size = new System.Drawing.Size(ValueTable.GetInt(54095), ValueTable.GetInt(54099));
            this.simpleButton2.TabIndex = ValueTable.GetInt(54103);
            this.simpleButton2.Text = StringTable.Get(44869);
            this.simpleButton2.Click += new System.EventHandler(this.DeleteButton_Click);
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.Color.White;
            this.panel4.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel4.Location = new System.Drawing.Point(ValueTable.GetInt(54111), ValueTable.GetInt(54115));
            this.panel4.Margin = new System.Windows.Forms.Padding(ValueTable.GetInt(54119));
            this.panel4.Name = StringTable.Get(2246);
            this.panel4.Size = new System.Drawing.Size(ValueTable.GetInt(54123), ValueTable.GetInt(54127));
            this.panel4.TabIndex = ValueTable.GetInt(54131);
            // 
            // simpleButton4
            // 
            this.simpleButton4.Appearance.Font = new System.Drawing.Font(StringTable.Get(943), ValueTable.GetFloat(54135), System.Drawing.FontStyle.Bold);
            this.simpleButton4.Appearance.ForeColor = System.Drawing.Color.White;
            this.simpleButton4.Appearance.Options.UseFont = ValueTable.GetInt(54143) != 0;
            this.simpleButton4.Appearance.Options.UseForeColor = ValueTable.GetInt(54147) != 0;
            this.simpleButton4.AppearanceDisabled.Font = new System.Drawing.Font(StringTable.Get(943), ValueTable.GetFloat(54151), System.Drawing.FontStyle.Regular);
            this.simpleButton4.AppearanceDisabled.ForeColor = System.Drawing.Color.Silver;
            this.simpleButton4.AppearanceDisabled.Options.UseFont = ValueTable.GetInt(54159) != 0;
            this.simpleButton4.AppearanceDisabled.Options.UseForeColor = ValueTable.GetInt(54163) != 0;
            this.simpleButton4.AppearanceHovered.Font = new System.Drawing.Font(StringTable.Get(943), ValueTable.GetFloat(54167), System.Drawing.FontStyle.Bold);
            this.simpleButton4.AppearanceHovered.ForeColor = System.Drawing.Color.FromArgb(ValueTable.GetInt(54175), ValueTable.GetInt(54179), ValueTable.GetInt(54183));
            this.simpleButton4.AppearanceHovered.Options.UseFont = ValueTable.GetInt(54187) != 0;
            this.simpleButton4.AppearanceHovered.Options.UseForeColor = ValueTable.GetInt(54191) != 0;
            this.simpleButton4.Cursor = System.Windows.Forms.Cursors.Hand;
            this.simpleButton4.Dock = System.Windows.Forms.DockStyle.Right;
            this.simpleButton4.Location = new System.Drawing.Point(ValueTable.GetInt(54199), ValueTable.GetInt(54203));
            this.simpleButton4.Name = StringTable.Get(49134);
            this.simpleButton4.Padding = new System.Windows.Forms.Padding(ValueTable.GetInt(54207), ValueTable.GetInt(54211), ValueTable.GetInt(54215), ValueTable.GetInt(54219));
            this.simpleButton4.Size = new System.Drawing.Size(ValueTable.GetInt(54223), ValueTable.GetInt(54227));
            this.simpleButton4.TabIndex = ValueTable.GetInt(54231);
            this.simpleButton4.Text = StringTable.Get(49149);
            this.simpleButton4.Click += new System.EventHandler(this.EditButton_Click);
            // 
            // panel5
            // 
            this.panel5.BackColor = System.Drawing.Color.White;
            this.panel5.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel5.Location = new System.Drawing.Point(ValueTable.GetInt(54239), ValueTable.GetInt(54243));
            this.panel5.Margin = new System.Windows.Forms.Padding(ValueTable.GetInt(54247));
            this.panel5.Name = StringTable.Get(2334);
            this.panel5.Size = new System.Drawing.Size(ValueTable.GetInt(54251), ValueTable.GetInt(54255));
            this.panel5.TabIndex = ValueTable.GetInt(54259);
            // 
            // simpleButton5
            // 
            this.simpleButton5.Appearance.Font = new System.Drawing.Font(StringTable.Get(943), ValueTable.GetFloat(54263), System.Drawing.FontStyle.Bold);
            this.simpleButton5.Appearance.ForeColor = System.Drawing.Color.White;
            this.simpleButton5.Appearance.Options.UseFont = ValueTable.GetInt(54271) != 0;
            this.simpleButton5.Appearance.Options.UseForeColor = ValueTable.GetInt(54275) != 0;
            this.simpleButton5.AppearanceDisabled.Font = new System.Drawing.Font(StringTable.Get(943), ValueTable.GetFloat(54279), System.Drawing.FontStyle.Regular);
            this.simpleButton5.AppearanceDisabled.ForeColor = System.Drawing.Color.Silver;
            this.simpleButton5.AppearanceDisabled.Options.UseFont = ValueTable.GetInt(54287) != 0;
            this.simpleButton5.AppearanceDisabled.Options.UseForeColor = ValueTable.GetInt(54291) != 0;
            this.simpleButton5.AppearanceHovered.Font = new System.Drawing.Font(StringTable.Get(943), ValueTable.GetFloat(54295), System.Drawing.FontStyle.Bold);
            this.simpleButton5.AppearanceHovered.ForeColor = System.Drawing.Color.FromArgb(ValueTable.GetInt(54303), ValueTable.GetInt(54307), ValueTable.GetInt(54311));
            this.simpleButton5.AppearanceHovered.Options.UseFont = ValueTable.GetInt(54315) != 0;
            this.simpleButton5.AppearanceHovered.Options.UseForeColor = ValueTable.GetInt(54319) != 0;
            this.simpleButton5.Cursor = System.Windows.Forms.Cursors.Hand;
            this.simpleButton5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.simpleButton5.Location = new System.Drawing.Point(ValueTable.GetInt(54327), ValueTable.GetInt(54331));
            this.simpleButton5.Name = StringTable.Get(37655);
            this.simpleButton5.Padding = new System.Windows.Forms.Padding(ValueTable.GetInt(54335), ValueTable.GetInt(54339), ValueTable.GetInt(54343), ValueTable.GetInt(54347));
            this.simpleButton5.Size = new System.Drawing.Size(ValueTable.GetInt(54351), ValueTable.GetInt(54355));
            this.simpleButton5.TabIndex = ValueTable.GetInt(54359);
            this.simpleButton5.Text = StringTable.Get(49158);
            this.simpleButton5.Click += new System.EventHandler(this.AddButton_Click);
            // 
            // ItemListForm
            // 
            this.Appearance.Options.UseFont = ValueTable.GetInt(54363) != 0;
            this.AutoScaleDimensions = new System.Drawing.SizeF(ValueTable.GetFloat(54367), ValueTable.GetFloat(54371));
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(ValueTable.GetInt(54379), ValueTable.GetInt(54383));
            this.Controls.Add(this.panel8);
            this.Controls.Add(this.panel1);
            this.Name = StringTable.Get(49165);
            this.Text = StringTable.Get(49198);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ItemListForm_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection2)).EndInit();
            this.panel8.ResumeLayout(ValueTable.GetInt(54387) != 0);
            ((System.ComponentModel.ISupportInitialize)(this.listBoxControl1)).EndInit();
            this.panel1.ResumeLayout(ValueTable.GetInt(54391) != 0);
            this.panel2.ResumeLayout(ValueTable.GetInt(54395) != 0);
            this.panel2.PerformLayout();
            this.ResumeLayout(ValueTable.GetInt(54399) != 0);
        }
    }
}
