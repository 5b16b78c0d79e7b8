/*
 * The view shown in the main window's container before an encoder is connected.
 */
using System.Drawing;
using System.Windows.Forms;

namespace JalteLio
{
    public class StartupForm : Form
    {
        public StartupForm()
        {
            this.BackColor = Globals.PanelBackgroundColor;
            this.ForeColor = Globals.PanelForgroundColor;
            this.Controls.Add(new Label
            {
                Dock = DockStyle.Fill,
                TextAlign = ContentAlignment.MiddleCenter,
                Font = new Font("Segoe UI", 14F),
                Text = $"{Globals.ApplicationName}\n\nSelect the encoder's communication port and press Connect."
            });
        }
    }
}
