/*
 * A borderless, half-transparent overlay laid over the main window while a dialog is open.
 */
using System.Drawing;
using System.Windows.Forms;

namespace JalteLio
{
    public class BlurEffectForm : Form
    {
        public BlurEffectForm(Point location)
        {
            this.FormBorderStyle = FormBorderStyle.None;
            this.ShowInTaskbar = false;
            this.BackColor = Color.Black;
            this.Opacity = 0.5;
            this.StartPosition = FormStartPosition.Manual;
            this.Location = location;
            if (Application.OpenForms.Count > 0)
            {
                this.Size = Application.OpenForms[0].Size;
            }
        }
    }
}
