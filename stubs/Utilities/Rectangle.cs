// Stand-in for the maker's ZaltaRex.Utilities.Win32.Rectangle control, which is not available
// here: a control that fills itself with its ForeColor (the battery top on the control panel).
namespace ZaltaRex.Utilities.Win32
{
    using System.Drawing;
    using System.Windows.Forms;

    public class Rectangle : Control
    {
        protected override void OnPaint(PaintEventArgs e)
        {
            using (var brush = new SolidBrush(this.ForeColor))
            {
                e.Graphics.FillRectangle(brush, this.ClientRectangle);
            }

            base.OnPaint(e);
        }
    }
}
