/*
 * The modal About dialog: the application's name and version, centred over the main window.
 */
using System.Drawing;
using System.Windows.Forms;

namespace JalteLio
{
    public class AboutForm : Form
    {
        public AboutForm(string version, Point mainFormLocation, Size mainFormSize)
        {
            this.Text = "About";
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.BackColor = Globals.PanelBackgroundColor;
            this.ForeColor = Globals.PanelForgroundColor;
            this.ClientSize = new Size(420, 160);
            // Manual placement makes the form use the Location set below instead of choosing its
            // own.
            this.StartPosition = FormStartPosition.Manual;
            // Width and Height are read after ClientSize is set, so they are the outer size
            // including borders; a main window at (100, 100) sized 800 by 600 puts the dialog's
            // centre at (500, 400).
            this.Location = new Point(mainFormLocation.X + (mainFormSize.Width - Width) / 2, mainFormLocation.Y + (mainFormSize.Height - Height) / 2);

            // With DialogResult set to OK, a click closes a dialog opened by ShowDialog and
            // returns OK to the caller.
            var buttonOK = new Button { Text = "OK", DialogResult = DialogResult.OK, Size = new Size(90, 30), Location = new Point(165, 115) };
            this.Controls.Add(new Label
            {
                Location = new Point(10, 15),
                Size = new Size(400, 90),
                TextAlign = ContentAlignment.MiddleCenter,
                Font = new Font("Segoe UI", 11F),
                Text = $"{Globals.ApplicationName}\n\nVersion {version}"
            });
            this.Controls.Add(buttonOK);
            // Pressing Enter clicks the OK button.
            this.AcceptButton = buttonOK;
        }
    }
}
