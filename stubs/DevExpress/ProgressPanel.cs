// Stand-in for DevExpress.XtraWaitForm.ProgressPanel (not served here): a panel showing a caption and a
// description above a running marquee bar.
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Animation;

namespace DevExpress.Utils.Animation
{
    public enum WaitingAnimatorType { Default, Bar, Line, Ring }
}

namespace DevExpress.XtraWaitForm
{
    public class ProgressPanel : Panel
    {
        private readonly Label captionLabel = new Label { Dock = DockStyle.Top, AutoSize = false, Height = 24 };
        private readonly Label descriptionLabel = new Label { Dock = DockStyle.Top, AutoSize = false, Height = 20 };
        private readonly ProgressBar bar = new ProgressBar { Dock = DockStyle.Top, Style = ProgressBarStyle.Marquee, Height = 6 };

        public ProgressPanel()
        {
            Controls.Add(bar);
            Controls.Add(descriptionLabel);
            Controls.Add(captionLabel);
        }

        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public int BarAnimationElementThickness { get => bar.Height; set => bar.Height = value; }
        public ContentAlignment ContentAlignment { get; set; }
        public WaitingAnimatorType WaitAnimationType { get; set; }

        public string Caption
        {
            get => captionLabel.Text;
            set => captionLabel.Text = value;
        }

        public string Description
        {
            get => descriptionLabel.Text;
            set => descriptionLabel.Text = value;
        }
    }
}
