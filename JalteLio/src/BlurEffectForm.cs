/*
 * A borderless, half-transparent overlay laid over the main window while a dialog is open.
 */
using System.Drawing;
using System.Linq;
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
            // The main window: under Mono the hosted views are open forms as well.
            Form mainForm = Application.OpenForms.OfType<MainForm>().FirstOrDefault();
            if (mainForm != null)
            {
                this.Size = mainForm.Size;
            }
        }
    }
}
