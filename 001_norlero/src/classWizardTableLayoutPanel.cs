using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace norlero
{
    /// <summary>
    /// Wizard TableLayoutPanel.
    /// Note: this class inherits from System.Windows.Forms.TableLayoutPanel class in order to prevente flickering on resizing.
    /// </summary>
    public class classWizardTableLayoutPanel : TableLayoutPanel
    {
        public classWizardTableLayoutPanel()
        {
            DoubleBuffered = true;
            SetStyle(
                 ControlStyles.UserPaint |
                 ControlStyles.AllPaintingInWmPaint |
                 ControlStyles.DoubleBuffer |
                 ControlStyles.OptimizedDoubleBuffer,
                 true);
        }
    }
}
