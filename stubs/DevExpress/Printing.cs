// Stand-in for the DevExpress printing bricks (not served here): the text cell an editor prints
// for a value.
namespace DevExpress.XtraPrinting
{
    public interface IVisualBrick
    {
    }

    public class TextBrick : IVisualBrick
    {
        public object TextValue { get; set; }
        public string Text { get; set; }
    }
}

namespace DevExpress.XtraEditors
{
    /// <summary>
    /// The cell being printed: its value.
    /// </summary>
    public class PrintCellHelperInfo
    {
        public object EditValue { get; set; }
    }
}
