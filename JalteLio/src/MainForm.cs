/*
 * Runs the encoder tool's main window: on construction it measures display scaling, creates one
 * backend endpoint set to the TELTANOR type, points application settings at a shared config copy,
 * builds the docked views and ensures the archive folder exists. The user picks a serial port and
 * connects. A good connect reads catalog number, serial number, firmware and resolution, archives
 * the parameters as "<serial>.last" and "<serial>.factory" files, enables the view buttons and
 * opens the position view. Each view button stops the other views' background work, hands the
 * shared backend to its view on first use, then shows that view and hides the rest. Disconnect,
 * reconnect and window close all stop every view's work before closing the link.
 */
using System;
using System.Configuration;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Threading;
using System.Windows.Forms;

using BackendJalteLio;

using Shared;
using Shared.Enums;


namespace JalteLio
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Shown in the version label, passed to the About dialog and combined with the build
        /// suffix in the Ctrl+Alt+V popup.
        /// </summary>
        private const string applicationVersion = "1.0.1β";
        /// <summary>
        /// Read only by the Ctrl+Alt+V build popup, where it is appended after a dot to the
        /// version.
        /// </summary>
        private const string applicationBuild = "000";

        /// <summary>
        /// The one backend instance for the whole window; every view receives this same object the
        /// first time it is selected, so a connect or disconnect here affects all views at once.
        /// </summary>
        private BackendTeltanorEECendpoints teltanorNCP;
        /// <summary>
        /// Passed to GetResolution when encoder information is read after a connect.
        /// </summary>
        private ProtocolType protocolType;

        /// <summary>
        /// Views hosted inside panelContainer; they are created once in InitSubForms and reused,
        /// and at most one is visible at a time.
        /// </summary>
        private StartupForm startupForm;
        private PositionForm positionForm;
        private CalibrationForm installationValidationForm;
        private NoiseForm noiseForm;
        private IMUForm imuForm;
        private ParametersForm parametersForm;

        /// <summary>
        /// Order matters: the backend must exist before the views are built, and InitSubForms must
        /// run before InitGUI because InitGUI shows the startup view.
        /// </summary>
        public MainForm()
        {
            InitializeComponent();

            // Scale (1 = 100%, 1.5 = 150%, 2 = 200%).
            Globals.ApplicationScale = GetScaleForCurrentScreen(this);

            // Enables the form to preview key events before they reach the specific control.
            this.KeyPreview = true;

            // Create the TELTANOR API class
            this.teltanorNCP = new BackendTeltanorEECendpoints();
            // Selects the device type on the backend before any connect or query is issued through
            // it.
            this.teltanorNCP.SetNCP(NCPTYPE.TELTANOR_NCP);

            //Initialize the application
            InitConfig();
            // Creates the view objects; without this, the startupForm.Show call in InitGUI would
            // throw a NullReferenceException.
            InitSubForms();
            // Besides styling, this ends by enumerating ports, which can block on a retry dialog
            // or terminate the process if no port exists.
            InitGUI();

            // Create archive folder
            BinFileHandler.CreateFolder(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\Dallerel Precision\EEC for TELTANOR\Archive");
        }

        /// <summary>
        /// Returns horizontal DPI divided by the 96 DPI baseline, e.g. 144 DPI gives 1.5 and 192
        /// DPI gives 2; only the X axis is measured.
        /// </summary>
        private float GetScaleForCurrentScreen(Form form)
        {
            float scaleFactor = 1;

            // The temporary Graphics is disposed by the using block once DpiX has been read.
            using (Graphics currentGraphics = form.CreateGraphics())
            {
                scaleFactor = currentGraphics.DpiX / 96f;
            }

            return scaleFactor;
        }

        /// <summary>
        /// Ensures a per-machine config copy exists and redirects application settings to it; the
        /// redirect must happen before the first ConfigurationManager read, which in this class is
        /// GetPositionUnit.
        /// </summary>
        private void InitConfig()
        {
            // copy config file to c:\ProgramData\Dallerel Precision\EEC for TELTANOR\Config
            var configFolder = @"C:\ProgramData\Dallerel Precision\EEC for TELTANOR\Config";
            Directory.CreateDirectory(configFolder);    // Creates the FOLDER if it doesn't exist, or does nothing if it does.

            // Full path of the shared config copy that all later setting reads use.
            var configFilePath = $@"{configFolder}\EECforTELTANOR.config";

            // Copying only when absent keeps any edits made to the shared copy across runs; the
            // source is the config file in the program folder, whatever the working directory.
            if (!File.Exists(configFilePath))
            {
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"JalteLio.dll.config"), configFilePath);
            }

            /* It overrides the default configuration behavior of looking at the config file within the program
             * folder, and forces it to use the file we copied to the ProgramData dir.
             */
            AppDomain.CurrentDomain.SetData("APP_CONFIG_FILE", configFilePath);
        }

        /// <summary>
        /// Applies the Globals palette to every panel, title and shadow, shows the startup view,
        /// locks all connection and view buttons, applies the scale handling and finally fills the
        /// port list.
        /// </summary>
        private void InitGUI()
        {
            // update title
            this.Text = Globals.ApplicationBetaName;
            labelVersionValue.Text = applicationVersion;

            // set main window colors
            this.ForeColor = Globals.PanelForgroundColor;
            this.BackColor = Globals.ApplicationBackgroundColor;
            shadowCommunication.BackColor = Globals.ShadowBackgroundColor;
            shadowEncoderInformation.BackColor = Globals.ShadowBackgroundColor;
            shadowView.BackColor = Globals.ShadowBackgroundColor;
            shadowContainer.BackColor = Globals.ShadowBackgroundColor;
            titleComuunication.ForeColor = Globals.TitleForgroundColor;
            titleComuunication.BackColor = Globals.TitleBackgroundColor;
            titleEncoderInformation.ForeColor = Globals.TitleForgroundColor;
            titleEncoderInformation.BackColor = Globals.TitleBackgroundColor;
            titleView.ForeColor = Globals.TitleForgroundColor;
            titleView.BackColor = Globals.TitleBackgroundColor;
            titleContainer.ForeColor = Globals.TitleForgroundColor;
            titleContainer.BackColor = Globals.TitleBackgroundColor;
            panelCommunication.BackColor = Globals.PanelBackgroundColor;
            panelCommunication.SetEmphasizeBorder();
            panelCommunication.ForeColor = Globals.PanelForgroundColor;
            panelEncoderInformation.BackColor = Globals.PanelBackgroundColor;
            panelEncoderInformation.ForeColor = Globals.PanelForgroundColor;
            panelView.BackColor = Globals.PanelBackgroundColor;
            panelView.ForeColor = Globals.PanelForgroundColor;
            panelControl.BackColor = Globals.PanelBackgroundColor;
            shadowControl.BackColor = Globals.ShadowBackgroundColor;
            titleControl.ForeColor = Globals.TitleForgroundColor;
            titleControl.BackColor = Globals.TitleBackgroundColor;
            panelView.SetNormalBorder();
            pictureBoxDallerelLogo.BackColor = Globals.ApplicationBackgroundColor;
            pictureBoxDallerelLogo.BorderStyle = BorderStyle.None;
            labelCatalogNumberValue.ForeColor = Globals.PanelForgroundColor;
            labelSerialNumberValue.ForeColor = Globals.PanelForgroundColor;
            labelResolutionValue.ForeColor = Globals.PanelForgroundColor;
            labelFWValue.ForeColor = Globals.PanelForgroundColor;
            labelCopyright1.ForeColor = Color.Black;
            labelCopyright2.ForeColor = Color.RoyalBlue;

            // show startup form
            startupForm.Show();

            // Everything starts disabled; PopulatePorts re-enables Connect when exactly one port
            // exists, otherwise selecting a port in the combo box enables it.
            buttonConnect.Enabled = false;
            buttonDisconnect.Enabled = false;
            radioButtonPosition.Enabled = false;
            radioButtonInstallationValidation.Enabled = false;
            radioButtonNoise.Enabled = false;
            radioButtonIMU.Enabled = false;
            radioButtonParameters.Enabled = false;

            // Runs after the colors are set so the scale warning appears with the window already
            // styled.
            FixGuiByScale(true);

            PopulatePorts();
        }

        /// <summary>
        /// Warns for any scale other than 100% or 150% and, at exactly 150%, replaces the designer
        /// geometry with hand-set positions, sizes and smaller fonts; all other scales keep the
        /// designer layout.
        /// </summary>
        private void FixGuiByScale(bool showScaleInfo = false)
        {
            // user visual alert - depends on the display settings in windows.
            if (Globals.ApplicationScale != 1 && Globals.ApplicationScale != 1.5)
            {
                // The percentage is the scale times 100, e.g. 1.25 is reported as 125%.
                MessageBox.Show($"The display scaling is set to {(Globals.ApplicationScale * 100)}%.\n\rTo ensure proper display, please adjust it to either 100% or 150%", "Attention", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            // Apply fixes for 150% scale factor.
            // There is something wrong with the form designer
            if (Globals.ApplicationScale == 1.5)
            {
                // Every coordinate below is absolute for the 150% case and is not derived from the
                // designer values.
                shadowCommunication.Location = new Point(26, 21);
                shadowCommunication.Margin = new Padding(6, 0, 6, 0);
                shadowCommunication.Size = new Size(310, 136);

                titleComuunication.Font = new Font("Microsoft Sans Serif", 6.0F, FontStyle.Bold, GraphicsUnit.Point, 0);
                titleComuunication.Location = new Point(24, 15);
                titleComuunication.Margin = new Padding(6, 0, 6, 0);
                titleComuunication.Size = new Size(310, 30);

                panelCommunication.Location = new Point(24, 41);
                panelCommunication.Margin = new Padding(6, 0, 6, 0);
                panelCommunication.Size = new Size(310, 114);

                buttonDisconnect.Font = new Font("Segoe UI", 7.0F);
                buttonDisconnect.Location = new Point(168, 66);
                buttonDisconnect.Margin = new Padding(6, 5, 6, 5);
                buttonDisconnect.Size = new Size(100, 28);

                buttonConnect.Font = new Font("Segoe UI", 7.0F);
                buttonConnect.Location = new Point(40, 66);
                buttonConnect.Margin = new Padding(6, 5, 6, 5);
                buttonConnect.Size = new Size(100, 28);

                labelPort.Font = new Font("Segoe UI", 7.0F);
                labelPort.Location = new Point(55, 22);
                labelPort.Margin = new Padding(6, 0, 6, 0);
                labelPort.Size = new Size(37, 19);

                comboBoxPorts.Font = new Font("Segoe UI", 7.0F);
                comboBoxPorts.Location = new Point(100, 19);
                comboBoxPorts.Margin = new Padding(6, 5, 6, 5);
                comboBoxPorts.Size = new Size(162, 27);

                shadowView.Location = new Point(26, 173);
                shadowView.Margin = new Padding(6, 0, 6, 0);
                shadowView.Size = new Size(310, 225);

                titleView.Font = new Font("Microsoft Sans Serif", 6.0F, FontStyle.Bold, GraphicsUnit.Point, 0);
                titleView.Location = new Point(24, 168);
                titleView.Margin = new Padding(6, 0, 6, 0);
                titleView.Size = new Size(310, 30);

                panelView.Location = new Point(24, 195);
                panelView.Margin = new Padding(6, 0, 6, 0);
                panelView.Size = new Size(310, 200);

                radioButtonParameters.Font = new Font("Segoe UI", 7.0F);
                radioButtonParameters.Location = new Point(78, 155);
                radioButtonParameters.Margin = new Padding(6, 5, 6, 5);
                radioButtonParameters.Size = new Size(160, 28);

                radioButtonPosition.Font = new Font("Segoe UI", 7.0F);
                radioButtonPosition.Location = new Point(78, 15);
                radioButtonPosition.Margin = new Padding(6, 5, 6, 5);
                radioButtonPosition.Size = new Size(160, 28);

                radioButtonIMU.Font = new Font("Segoe UI", 7.0F);
                radioButtonIMU.Location = new Point(78, 120);
                radioButtonIMU.Margin = new Padding(6, 5, 6, 5);
                radioButtonIMU.Size = new Size(160, 28);

                radioButtonNoise.Font = new Font("Segoe UI", 7.0F);
                radioButtonNoise.Location = new Point(78, 85);
                radioButtonNoise.Margin = new Padding(6, 5, 6, 5);
                radioButtonNoise.Size = new Size(160, 28);

                radioButtonInstallationValidation.Font = new Font("Segoe UI", 7.0F);
                radioButtonInstallationValidation.Location = new Point(78, 50);
                radioButtonInstallationValidation.Margin = new Padding(6, 5, 6, 5);
                radioButtonInstallationValidation.Size = new Size(160, 28);

                shadowEncoderInformation.Location = new Point(26, 511);
                shadowEncoderInformation.Margin = new Padding(6, 0, 6, 0);
                shadowEncoderInformation.Size = new Size(310, 190);

                titleEncoderInformation.Font = new Font("Microsoft Sans Serif", 6.0F, FontStyle.Bold, GraphicsUnit.Point, 0);
                titleEncoderInformation.Location = new Point(24, 506);
                titleEncoderInformation.Margin = new Padding(6, 0, 6, 0);
                titleEncoderInformation.Size = new Size(310, 30);

                panelEncoderInformation.Location = new Point(24, 535);
                panelEncoderInformation.Margin = new Padding(6, 0, 6, 0);
                panelEncoderInformation.Size = new Size(310, 164);

                labelCatalogNumber.Font = new Font("Segoe UI", 7.0F);
                labelCatalogNumber.Location = new Point(20, 16);
                labelCatalogNumber.Margin = new Padding(6, 0, 6, 0);
                labelCatalogNumber.Size = new Size(113, 19);

                labelFWValue.Font = new Font("Segoe UI", 7.0F);
                labelFWValue.Location = new Point(140, 120);
                labelFWValue.Margin = new Padding(6, 0, 6, 0);
                labelFWValue.Size = new Size(140, 24);

                labelResolutionValue.Font = new Font("Segoe UI", 7.0F);
                labelResolutionValue.Location = new Point(140, 85);
                labelResolutionValue.Margin = new Padding(6, 0, 6, 0);
                labelResolutionValue.Size = new Size(140, 24);

                labelSerialNumberValue.Font = new Font("Segoe UI", 7.0F);
                labelSerialNumberValue.Location = new Point(140, 50);
                labelSerialNumberValue.Margin = new Padding(6, 0, 6, 0);
                labelSerialNumberValue.Size = new Size(140, 24);

                labelCatalogNumberValue.Font = new Font("Segoe UI", 7.0F);
                labelCatalogNumberValue.Location = new Point(140, 15);
                labelCatalogNumberValue.Margin = new Padding(6, 0, 6, 0);
                labelCatalogNumberValue.Size = new Size(140, 24);

                labelFW.Font = new Font("Segoe UI", 7.0F);
                labelFW.Location = new Point(20, 120);
                labelFW.Margin = new Padding(6, 0, 6, 0);
                labelFW.Size = new Size(32, 19);

                labelResolution.Font = new Font("Segoe UI", 7.0F);
                labelResolution.Location = new Point(20, 84);
                labelResolution.Margin = new Padding(6, 0, 6, 0);
                labelResolution.Size = new Size(76, 19);

                labelSerialNumber.Font = new Font("Segoe UI", 7.0F);
                labelSerialNumber.Location = new Point(20, 52);
                labelSerialNumber.Margin = new Padding(6, 0, 6, 0);
                labelSerialNumber.Size = new Size(98, 19);

                pictureBoxDallerelLogo.Location = new Point(42, 800);
                pictureBoxDallerelLogo.Margin = new Padding(6, 5, 6, 5);
                pictureBoxDallerelLogo.Size = new Size(264, 94);

                shadowContainer.Location = new Point(363, 21);
                shadowContainer.Margin = new Padding(6, 0, 6, 0);
                shadowContainer.Size = new Size(1235, 856);

                labelCopyright1.Font = new Font("Microsoft Sans Serif", 8.0F, FontStyle.Regular, GraphicsUnit.Point, 0);
                labelCopyright1.Location = new Point(742, 895);
                labelCopyright1.Margin = new Padding(6, 0, 6, 0);
                labelCopyright1.Size = new Size(165, 25);

                labelVersion.Font = new Font("Microsoft Sans Serif", 8.0F, FontStyle.Regular, GraphicsUnit.Point, 0);
                labelVersion.Location = new Point(1450, 895);
                labelVersion.Margin = new Padding(6, 0, 6, 0);
                labelVersion.Size = new Size(81, 22);

                labelVersionValue.Font = new Font("Microsoft Sans Serif", 8.0F, FontStyle.Regular, GraphicsUnit.Point, 0);
                labelVersionValue.Location = new Point(1520, 895);
                labelVersionValue.Margin = new Padding(6, 0, 6, 0);
                labelVersionValue.Size = new Size(56, 27);

                titleContainer.Font = new Font("Microsoft Sans Serif", 7.0F, FontStyle.Bold, GraphicsUnit.Point, 0);
                titleContainer.Location = new Point(360, 15);
                titleContainer.Margin = new Padding(6, 0, 6, 0);
                titleContainer.Size = new Size(1235, 30);

                labelCopyright3.Font = new Font("Microsoft Sans Serif", 8.0F, FontStyle.Regular, GraphicsUnit.Point, 0);
                labelCopyright3.Location = new Point(1200, 895);
                labelCopyright3.Margin = new Padding(6, 0, 6, 0);
                labelCopyright3.Size = new Size(186, 25);

                labelCopyright2.Font = new Font("Microsoft Sans Serif", 8.0F, FontStyle.Underline, GraphicsUnit.Point, 0);
                labelCopyright2.Location = new Point(875, 895);
                labelCopyright2.Margin = new Padding(6, 0, 6, 0);
                labelCopyright2.Size = new Size(406, 25);

                buttonAbout.Font = new Font("Segoe UI", 7.0F);
                buttonAbout.Location = new Point(40, 12);
                buttonAbout.Margin = new Padding(4, 5, 4, 5);
                buttonAbout.Size = new Size(100, 28);

                buttonExit.Font = new Font("Segoe UI", 7.0F);
                buttonExit.Location = new Point(168, 12);
                buttonExit.Margin = new Padding(4, 5, 4, 5);
                buttonExit.Size = new Size(100, 28);

                shadowControl.Location = new Point(26, 413);
                shadowControl.Margin = new Padding(6, 0, 6, 0);
                shadowControl.Size = new Size(310, 82);

                titleControl.Font = new Font("Microsoft Sans Serif", 6.0F, FontStyle.Bold, GraphicsUnit.Point, 0);
                titleControl.Location = new Point(24, 408);
                titleControl.Margin = new Padding(6, 0, 6, 0);
                titleControl.Size = new Size(310, 30);

                // Moves About and Exit into panelControl so their locations (40,12) and (168,12)
                // are relative to that panel; at other scales they stay children of the form at
                // their designer positions.
                panelControl.Controls.Add(this.buttonAbout);
                panelControl.Controls.Add(this.buttonExit);
                panelControl.Location = new Point(24, 435);
                panelControl.Margin = new Padding(6, 0, 6, 0);
                panelControl.Size = new Size(310, 58);

                panelContainer.Location = new Point(360, 44);
                panelContainer.Margin = new Padding(6, 0, 6, 0);
                panelContainer.Size = new Size(1235, 830);

                // Set after the controls so the form itself ends with a 1625 by 925 client area at
                // 150%.
                AutoScaleDimensions = new SizeF(10F, 25F);
                ClientSize = new Size(1625, 925);
                Margin = new Padding(6, 5, 6, 5);
            }
        }

        /// <summary>
        /// Turns each view Form into an embedded child: borderless, filling panelContainer and
        /// hidden until its button is used.
        /// </summary>
        private void InitSubForms()
        {
            // Startup
            this.startupForm = new StartupForm();
            // TopLevel must be false before the Form is added to another control's Controls
            // collection, or WinForms rejects the add.
            this.startupForm.TopLevel = false;
            panelContainer.Controls.Add(this.startupForm);
            this.startupForm.FormBorderStyle = FormBorderStyle.None;
            this.startupForm.Dock = DockStyle.Fill;
            this.startupForm.Hide();

            // Position
            this.positionForm = new PositionForm();
            this.positionForm.TopLevel = false;
            panelContainer.Controls.Add(positionForm);
            this.positionForm.FormBorderStyle = FormBorderStyle.None;
            this.positionForm.Dock = DockStyle.Fill;
            this.positionForm.Hide();

            // Installation Validation (Calibration)
            this.installationValidationForm = new CalibrationForm();
            this.installationValidationForm.TopLevel = false;
            panelContainer.Controls.Add(this.installationValidationForm);
            this.installationValidationForm.FormBorderStyle = FormBorderStyle.None;
            this.installationValidationForm.Dock = DockStyle.Fill;
            this.installationValidationForm.Hide();

            // Noise
            this.noiseForm = new NoiseForm();
            this.noiseForm.TopLevel = false;
            panelContainer.Controls.Add(this.noiseForm);
            this.noiseForm.FormBorderStyle = FormBorderStyle.None;
            this.noiseForm.Dock = DockStyle.Fill;
            this.noiseForm.Hide();

            // IMU
            this.imuForm = new IMUForm();
            this.imuForm.TopLevel = false;
            panelContainer.Controls.Add(this.imuForm);
            this.imuForm.FormBorderStyle = FormBorderStyle.None;
            this.imuForm.Dock = DockStyle.Fill;
            this.imuForm.Hide();

            // Parameters
            this.parametersForm = new ParametersForm();
            this.parametersForm.TopLevel = false;
            panelContainer.Controls.Add(this.parametersForm);
            this.parametersForm.FormBorderStyle = FormBorderStyle.None;
            this.parametersForm.Dock = DockStyle.Fill;
            this.parametersForm.Hide();

            // Make sure all form are hidden since we are blinking otherwise
            HideAllSubForms();

            // Register parameters updated event to the parameters form
            this.parametersForm.ParametersUpdated += ParametersUpdated;
        }

        /// <summary>
        /// With no argument it hides every view and clears the container title; with a view it
        /// hides all others and leaves that one as it is, so callers show the chosen view first and
        /// hide the rest afterwards.
        /// </summary>
        private void HideAllSubForms(Form currentForm = null)
        {
            // The null case is used at setup time, when no view is yet selected.
            if (currentForm == null)
            {
                startupForm.Hide();
                positionForm.Hide();
                installationValidationForm.Hide();
                noiseForm.Hide();
                imuForm.Hide();
                parametersForm.Hide();

                titleContainer.Text = string.Empty;

            }
            else
            {
                if (currentForm != startupForm) startupForm.Hide();
                if (currentForm != positionForm) positionForm.Hide();
                if (currentForm != installationValidationForm) installationValidationForm.Hide();
                if (currentForm != noiseForm) noiseForm.Hide();
                if (currentForm != imuForm) imuForm.Hide();
                if (currentForm != parametersForm) parametersForm.Hide();
            }
        }

        /// <summary>
        /// Wired to Click rather than CheckedChanged, so it also runs for the PerformClick issued
        /// after a successful connect.
        /// </summary>
        private void radioButtonPosition_Click(object sender, EventArgs e)
        {
            // Stop any active background tasks before switching to other form
            this.noiseForm.StopNoiseTest();
            this.imuForm.StopReadAndDrawData();
            this.installationValidationForm.StopProcess();

            // task bar title with selected icon name
            titleContainer.Text = "Position";

            // Updated from setting or validation
            if (this.positionForm.teltanorNCP == null)
            {
                // The position view receives the backend through SetTeltanorNcp, unlike the other views
                // whose field is assigned directly.
                this.positionForm.SetTeltanorNcp(this.teltanorNCP);
            }

            // The unit comes from the PositionUnit setting each time this view is selected.
            this.positionForm.SetUnit(this.GetPositionUnit());

            this.positionForm.Show();
            // Position reading starts only after the view is shown; it is stopped again by every
            // other view button and by DisconnectAll.
            this.positionForm.StartReadingPosition();

            // Hiding the other views last, after showing this one, leaves no moment with an empty
            // container.
            HideAllSubForms(this.positionForm);
        }

        /// <summary>
        /// Stops position, noise and motion-sensor work but not its own process, then shows this
        /// view without an emphasized border.
        /// </summary>
        private void radioButtonInstallationValidation_CheckedChanged(object sender, EventArgs e)
        {
            // Stop any active background tasks before switching to other form
            this.positionForm.StopReadingPosition();
            this.noiseForm.StopNoiseTest();
            this.imuForm.StopReadAndDrawData();

            // task bar title with selected icon name
            titleContainer.Text = "Installation Validation";

            // Updated from setting or validation
            if (this.installationValidationForm.teltanorNCP == null)
            {
                // Assigned once; later selections reuse the backend already stored in the view.
                this.installationValidationForm.teltanorNCP = this.teltanorNCP;
            }

            this.installationValidationForm.Show();
            this.installationValidationForm.ShowEmphasizeBorder(false);

            HideAllSubForms(this.installationValidationForm);
        }

        /// <summary>
        /// Same pattern as the other views: stop the other background work, attach the backend
        /// once, apply the configured unit, then show.
        /// </summary>
        private void radioButtonNoise_CheckedChanged(object sender, EventArgs e)
        {
            // Stop any active background tasks before switching to other form
            this.positionForm.StopReadingPosition();
            this.imuForm.StopReadAndDrawData();
            this.installationValidationForm.StopProcess();

            // task bar title with selected icon name
            titleContainer.Text = "Noise";

            // Updated from setting or validation
            if (this.noiseForm.teltanorNCP == null)
            {
                this.noiseForm.teltanorNCP = this.teltanorNCP;
            }

            // The noise view takes the same configured unit as the position view.
            this.noiseForm.SetUnit(this.GetPositionUnit());

            this.noiseForm.Show();
            this.noiseForm.ShowEmphasizeBorder();

            HideAllSubForms(this.noiseForm);
        }

        /// <summary>
        /// Shows the motion-sensor view and starts its temperature reading after it is visible.
        /// </summary>
        private void radioButtonIMU_CheckedChanged(object sender, EventArgs e)
        {
            // Stop any active background tasks before switching to other form
            this.positionForm.StopReadingPosition();
            this.noiseForm.StopNoiseTest();
            this.installationValidationForm.StopProcess();

            // task bar title with selected icon name
            titleContainer.Text = "IMU";

            // Updated from setting or validation
            if (this.imuForm.teltanorNCP == null)
            {
                this.imuForm.teltanorNCP = this.teltanorNCP;
            }

            this.imuForm.Show();
            this.imuForm.ShowEmphasizeBorder();
            // Started on every selection; StopReadAndDrawData, called by the other buttons and
            // DisconnectAll, is the matching stop.
            this.imuForm.StartReadingTemperature();

            HideAllSubForms(this.imuForm);
        }

        /// <summary>
        /// Parameters view; it is also the source of the ParametersUpdated event handled below.
        /// </summary>
        private void radioButtonParameters_CheckedChanged(object sender, EventArgs e)
        {
            // Stop any background tasks before switching to Parameters
            this.positionForm.StopReadingPosition();
            this.noiseForm.StopNoiseTest();
            this.imuForm.StopReadAndDrawData();
            this.installationValidationForm.StopProcess();

            // Update the title bar with the selected icon name
            titleContainer.Text = "Parameters";

            // Ensure the parameters form is connected to the TELTANOR API
            if (this.parametersForm.teltanorNCP == null)
            {
                this.parametersForm.teltanorNCP = this.teltanorNCP;
            }

            // Update the serial number displayed in parameters form
            this.parametersForm.SerialNumber = this.labelSerialNumberValue.Text;

            // Show the parameters form
            this.parametersForm.Show();

            // Hide all other forms
            HideAllSubForms(this.parametersForm);
        }

        /// <summary>
        /// Fills the combo box with the system's serial port names and keeps asking until at least
        /// one exists; Cancel ends the process with exit code 1.
        /// </summary>
        private void PopulatePorts()
        {
            comboBoxPorts.Items.Clear();
            string[] ports = SerialPort.GetPortNames();

            foreach (string portName in ports)
            {
                comboBoxPorts.Items.Add(portName);
            }

            // The loop only ends when a retry finds ports or the user cancels; the list was empty,
            // so retried names are added without duplicates.
            while (ports.Length == 0)
            {
                if (MessageBox.Show($"No Communication Ports were found.\n\nPlease connect TELTANOR encoder and press Retry or press Cancel to exit the Application", $"{Globals.ApplicationName} Error", MessageBoxButtons.RetryCancel, MessageBoxIcon.Error) == DialogResult.Retry)
                {
                    ports = SerialPort.GetPortNames();

                    foreach (string portName in ports)
                    {
                        comboBoxPorts.Items.Add(portName);
                    }
                }
                else
                {
                    Environment.Exit(1);
                }
            }

            // With a single port, e.g. only COM3, it is preselected and locked and Connect is
            // enabled; with several, the user must pick one first.
            if (ports.Length == 1)
            {
                comboBoxPorts.SelectedIndex = 0;
                comboBoxPorts.Enabled = false;
                buttonConnect.Enabled = true;
            }
            else
            {
                comboBoxPorts.Enabled = true;
            }
        }

        /// <summary>
        /// Reads four values from the encoder into the labels and passes the resolution to the
        /// position view. An all-empty answer counts as no encoder: Retry resets the connection
        /// controls and returns false, Cancel exits. Otherwise it overwrites "&lt;serial&gt;.last"
        /// in the archive with the current parameters and returns true.
        /// </summary>
        private bool UpdateEncoderInformation()
        {
            labelCatalogNumberValue.Text = teltanorNCP.GetCatalogNumber();
            labelSerialNumberValue.Text = teltanorNCP.GetSerialNumber();
            labelFWValue.Text = teltanorNCP.GetFirmwareVersion();

            // The resolution is the one of the protocol the encoder works with.
            protocolType = teltanorNCP.GetProtocol();
            int Resolution = teltanorNCP.GetResolution(protocolType);

            // The " [bit]" suffix is parsed back out by SaveParametersAsBinFile, e.g. "17 [bit]"
            // is read as 17.
            labelResolutionValue.Text = Resolution.ToString() + " [bit]";
            this.positionForm.SetResolution(Resolution);

            // check encoder
            if (Resolution == 0 && labelCatalogNumberValue.Text == "" && labelSerialNumberValue.Text == "" && labelFWValue.Text == "0.0")
            {
                if (MessageBox.Show($"TELTANOR encoder not found.\n\nPlease connect TELTANOR encoder and press Retry or press Cancel to exit the Application", $"{Globals.ApplicationName} Error", MessageBoxButtons.RetryCancel, MessageBoxIcon.Error) == DialogResult.Retry)
                {
                    //update TELTANOR details
                    this.comboBoxPorts.Items.Clear();
                    // Refreshes the port list so a newly plugged device can be picked.
                    string[] ports = SerialPort.GetPortNames();

                    foreach (string portName in ports)
                    {
                        this.comboBoxPorts.Items.Add(portName);
                    }
                    buttonDisconnect.Enabled = false;
                    buttonConnect.Enabled = true;
                    this.comboBoxPorts.Enabled = true;

                    // The link is not closed here; the next Connect click calls DisconnectAll
                    // before opening a port again.
                    return false;
                }
                else
                {
                    Environment.Exit(1);
                }
            }

            // write parameters into file (last file)
            this.SaveParametersAsBinFile(Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData) + @"\Dallerel Precision\EEC for TELTANOR\Archive\" + labelSerialNumberValue.Text + ".last", true);

            return true;
        }

        /// <summary>
        /// Closes any previous session, opens the chosen port, waits, stops motion data, reads
        /// encoder information, archives a factory copy, then enables the views and opens the
        /// position view.
        /// </summary>
        private void buttonConnect_Click(object sender, EventArgs e)
        {
            // Disconnect all
            DisconnectAll();

            // The port name comes from the combo text, which is the selected or typed entry.
            string portName = comboBoxPorts.Text;

            if (teltanorNCP.Connect(portName))
            {
                buttonDisconnect.Enabled = true;

                // Blocks the UI thread for one second after the port opens, before the first
                // command is sent.
                Thread.Sleep(1000);

                // Issued before the information queries so those queries follow the stop command.
                teltanorNCP.StopSendingIMUData();

                // On false the views stay disabled and Connect stays enabled. On success,
                // "<serial>.factory" is written with overwrite off, so only the first connect of a
                // given serial number creates it and later connects keep the original.
                if (UpdateEncoderInformation() == false)
                {
                    return;
                }
                else
                {
                    // write parameters into file (factory file)
                    this.SaveParametersAsBinFile(Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData) + @"\Dallerel Precision\EEC for TELTANOR\Archive\" + labelSerialNumberValue.Text + ".factory", false);
                }

                // Update status
                radioButtonPosition.Enabled = true;
                radioButtonInstallationValidation.Enabled = true;
                radioButtonNoise.Enabled = true;
                radioButtonIMU.Enabled = true;
                radioButtonParameters.Enabled = true;

                panelCommunication.BackColor = Globals.PanelBackgroundColor;
                panelCommunication.SetNormalBorder();
                panelView.SetEmphasizeBorder();

                // Setting Checked does not raise Click, so PerformClick is needed to run the
                // position handler.
                radioButtonPosition.Checked = true;
                radioButtonPosition.PerformClick();

                // Connect stays disabled until Disconnect or a failed encoder check turns it back
                // on.
                buttonConnect.Enabled = false;
            }
            else
            {
                // Retry refreshes the port list and re-enables the controls for another attempt;
                // Cancel ends the process with exit code 1.
                if (MessageBox.Show($"Can't open Communication Port.\n\nPlease connect TELTANOR encoder and press Retry or press Cancel to exit the Application", $"{Globals.ApplicationName} Error", MessageBoxButtons.RetryCancel, MessageBoxIcon.Error) == DialogResult.Retry)
                {

                    this.comboBoxPorts.Items.Clear();
                    string[] ports = SerialPort.GetPortNames();

                    foreach (string portName1 in ports)
                    {
                        this.comboBoxPorts.Items.Add(portName1);
                    }
                    buttonDisconnect.Enabled = false;
                    buttonConnect.Enabled = true;
                    this.comboBoxPorts.Enabled = true;
                }
                else
                {
                    Environment.Exit(1);
                }
            }
        }

        /// <summary>
        /// Stops all view work and closes the link when the window closes, including after Exit is
        /// confirmed.
        /// </summary>
        private void MainForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            DisconnectAll();
        }

        /// <summary>
        /// Any selection, including a manual pick among several ports, makes Connect available.
        /// </summary>
        private void comboBoxPorts_SelectedIndexChanged(object sender, EventArgs e)
        {
            buttonConnect.Enabled = true;
        }

        private void labelCopyright2_Click(object sender, EventArgs e)
        {
            // UseShellExecute must be true for a web address to open in the default browser, since
            // .NET defaults it to false.
            Process.Start(new ProcessStartInfo("http://netzerprecision.example") { UseShellExecute = true });
        }

        // read from encoder to file (overwrite = True, force overwrite for last file)
        private void SaveParametersAsBinFile(string fileName, bool overwrite = false)
        {
            // if exist skip create file
            if (File.Exists(fileName) && !overwrite) return;

            // if exist and overwrite then delete file
            if (File.Exists(fileName)) File.Delete(fileName);

            // Catalog number, serial number, resolution and firmware come from the labels, while
            // protocol, FPGA version and AqbIndex are queried from the encoder.
            EncoderParameters parameters = new EncoderParameters();

            parameters.CatalogNumber = this.labelCatalogNumberValue.Text;
            parameters.SerialNumber = this.labelSerialNumberValue.Text;

            // Splitting "17 [bit]" on " [" gives "17" and "bit]"; the label must therefore start
            // with an integer, or Convert.ToInt32 throws.
            string[] resolutionParts = this.labelResolutionValue.Text.Split(new[] { " [" }, StringSplitOptions.None);
            parameters.Resolution = Convert.ToInt32(resolutionParts[0]);

            // The protocol is read directly from the encoder and stored as its integer value.
            parameters.Protocol = (int)this.teltanorNCP.GetProtocol();
            parameters.FWVersion = this.labelFWValue.Text;
            parameters.FPGAVersion = this.teltanorNCP.GetFPGAVersion();
            parameters.AqbIndex = this.teltanorNCP.GetAqbIndex();

            // Writes the collected parameters to the given path in the archive folder.
            BinFileHandler.SaveParameters(fileName, parameters);
        }

        /// <summary>
        /// Applied when the parameters view reports new values: the labels and the position view's
        /// resolution take the new data, while the firmware label keeps its value.
        /// </summary>
        private void ParametersUpdated(object sender, EventArgs e)
        {
            // Ensure that the sender is the parameters form directly
            if (sender != null && e != null)
            {
                // The event args must be an EncoderParameters instance; any other type makes this
                // cast throw InvalidCastException.
                EncoderParameters data = (EncoderParameters)e;

                // Update the GUI with the new parameters
                this.labelCatalogNumberValue.Text = data.CatalogNumber;
                this.labelSerialNumberValue.Text = data.SerialNumber;
                // Uses the same "<n> [bit]" format that SaveParametersAsBinFile parses.
                this.labelResolutionValue.Text = data.Resolution.ToString() + " [bit]";
                this.positionForm.SetResolution(data.Resolution);
            }
        }

        /// <summary>
        /// Disconnect is disabled before the shutdown so it cannot be clicked twice while
        /// DisconnectAll waits.
        /// </summary>
        private void buttonDisconnect_Click(object sender, EventArgs e)
        {
            buttonDisconnect.Enabled = false;
            DisconnectAll();
            buttonConnect.Enabled = true;
        }

        /// <summary>
        /// Stops every view's background work, then closes the link and locks the view buttons until
        /// the next good connect; called by Connect, Disconnect and window close.
        /// </summary>
        private void DisconnectAll()
        {
            // Second task to stop from the IMU form
            if (this.imuForm.teltanorNCP != null)
            {
                this.imuForm.StopReadAndDrawData();
                Thread.Sleep(1000); // Continue with the first task after 1 second
            }

            this.positionForm.StopReadingPosition();
            this.noiseForm.StopNoiseTest();
            this.installationValidationForm.StopProcess();

            // Runs last, after all views have been told to stop using the shared backend.
            this.teltanorNCP.Disconnect();            
            radioButtonPosition.Enabled = false;
            radioButtonInstallationValidation.Enabled = false;
            radioButtonNoise.Enabled = false;
            radioButtonIMU.Enabled = false;
            radioButtonParameters.Enabled = false;
        }

        /// <summary>
        /// Shows a blur overlay at the window position and asks for confirmation; Yes closes the
        /// window, which triggers FormClosed and DisconnectAll, and No removes the overlay.
        /// </summary>
        private void ExitApplication()
        {
            Point mainFormLocation = new Point(Location.X, Location.Y);

            BlurEffectForm blur = new BlurEffectForm(mainFormLocation);
            blur.Show();

            if (MessageBox.Show("Exit Application?", Globals.ApplicationName, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                this.Close();
                return;
            }

            blur.Close();
        }

        /// <summary>
        /// The overlay stays up while the modal About dialog is open; both are closed once the
        /// dialog returns.
        /// </summary>
        private void ShowAboutDlg()
        {
            Point mainFormLocation = new Point(Location.X, Location.Y);
            Size mainFormSize = new Size(Width, Height);

            BlurEffectForm blur = new BlurEffectForm(mainFormLocation);

            AboutForm about = new AboutForm(applicationVersion, mainFormLocation, mainFormSize);

            blur.Show();
            about.ShowDialog();
            about.Dispose();
            blur.Close();
        }

        /// <summary>
        /// Reads PositionUnit from the redirected config; a missing key converts to 0 and thus to
        /// enum value 0, and a non-numeric value throws FormatException.
        /// </summary>
        private PositionUnit GetPositionUnit()
        {
            int settingValue = Convert.ToInt32(ConfigurationManager.AppSettings["PositionUnit"]);

            return (PositionUnit)settingValue;
        }

        /// <summary>
        /// KeyPreview set in the constructor lets this run whichever control has focus.
        /// </summary>
        private void MainForm_KeyDown(object sender, KeyEventArgs e)
        {
            // Check if the combination of Control + Alt + V is pressed
            if (e.Control && e.Alt && e.KeyCode == Keys.V)
            {
                // Retrieve the last write time
                FileInfo info = new FileInfo(System.Windows.Forms.Application.ExecutablePath);

                // The build date is the executable's last write time, formatted
                // year.month.day__hour.minute.second.
                string dateString = $"{info.LastWriteTime:yyyy.MM.dd__HH.mm.ss}";
                MessageBox.Show($"Build: \t\t{applicationVersion}.{applicationBuild}\n\nBuild Date: \t{dateString}", "Build Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void buttonExit_Click(object sender, EventArgs e)
        {
            ExitApplication();
        }

        private void buttonAbout_Click(object sender, EventArgs e)
        {
            ShowAboutDlg();
        }
    }
}
