/*
 * Hosts two sub-forms inside one panel, a live position view and a recorded position view, and
 * drives them from the unit, view and start/stop/record controls. The constructor builds both
 * sub-forms, makes sure the default log folder exists and styles the controls. Load then passes
 * the backend endpoints and the stored unit down and selects the live view, which starts reading.
 * The Start, Start Recording and Stop handlers are where reading state and button enablement
 * change together, so the public start/stop methods and the unit handlers click those buttons
 * instead of calling the sub-form. The chosen unit is written back to the executable's
 * appSettings, and a one-second timer blinks a recording icon while a log is being written.
 */
using Shared.Enums;
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace JalteLio
{

    public partial class PositionForm : Form
    {
        /// <summary>
        /// Backend endpoints handed in through SetTeltanorNcp. PositionForm_Load copies this reference
        /// into the live sub-form, so it must be set before the form loads; a later call does not
        /// reach the sub-form.
        /// </summary>
        internal BackendJalteLio.BackendTeltanorEECendpoints teltanorNCP = null;

        /// <summary>
        /// Unit given through SetUnit and read again in PositionForm_Load to choose which unit
        /// radio button to check. The unit radio handlers never write it back here.
        /// </summary>
        Shared.Enums.PositionUnit positionUnit;

        /// <summary>
        /// Both sub-forms are created once in InitSubForms and share panelSubContainer; the view
        /// radio buttons show one and hide the other.
        /// </summary>
        PositionCurrentForm positionCurrentForm;
        PositionRecodedForm positionRecodedForm;

        /// <summary>
        /// Tracks whether the blinking icon is shown right now: each timer tick flips it and
        /// buttonStop_Click clears it.
        /// </summary>
        bool recordingIconShown = false;

        public PositionForm()
        {
            // InitSubForms must run right after InitializeComponent, because the steps that follow
            // and every handler reach the sub-forms through these fields.
            InitializeComponent();
            InitSubForms();

            // Creates the default log folder. CreateDirectory does nothing when the folder already
            // exists, so the recording and open dialogs always start in an existing folder.
            Directory.CreateDirectory(GetRecordingFolder());

            // InitGUI applies the theme colors first. FixGuiByScale runs after it, so at scale 1.5
            // the colors it sets, such as the white units title and the yellow container, replace
            // the theme ones.
            InitGUI();
            FixGuiByScale();
            ShowEmphasizeBorder();
        }
        public void SetTeltanorNcp(BackendJalteLio.BackendTeltanorEECendpoints backendTeltanorEECendpoints)
        {
            teltanorNCP = backendTeltanorEECendpoints;
        }
        public void SetResolution(int res)
        {
            // Forwards the resolution to the live view only; the recorded view is not told.
            positionCurrentForm.SetResolution(res);
        }
        /// <summary>
        /// Goes through the Stop button so its handler also resets the icon, the timer and the
        /// button states. PerformClick raises Click only when the button can be selected, so the
        /// call does nothing while Stop is disabled or not visible.
        /// </summary>
        public void StopReadingPosition()
        {
            buttonStop.PerformClick();
        }
        /// <summary>
        /// Same path as a user click on Start, so it is ignored while Start is disabled, for
        /// example in the recorded view or during a recording.
        /// </summary>
        public void StartReadingPosition()
        {
            buttonStart.PerformClick();
        }

        public void SetUnit(Shared.Enums.PositionUnit unit)
        {
            // Stores the unit for PositionForm_Load, then calls Select on the matching radio
            // button. A value outside the three cases leaves the selection unchanged.
            positionUnit = unit;
            switch (positionUnit)
            {
                case Shared.Enums.PositionUnit.Degree:
                    radioButtonDegree.Select();
                    break;
                case Shared.Enums.PositionUnit.DegreesMinutesSeconds:
                    radioButtonDegreesMinutesSeconds.Select();
                    break;
                case Shared.Enums.PositionUnit.Radian:
                    radioButtonRadian.Select();
                    break;
                default:
                    break;
            }
        }

        private void FixGuiByScale()
        {
            // Only a scale of exactly 1.5 changes anything; any other value keeps the layout from
            // InitializeComponent. The block shrinks fonts to 6–7 points and moves and resizes
            // each title, panel and button into a smaller arrangement whose columns start at x 20,
            // 154 and 666.
            if (Globals.ApplicationScale == 1.5)
            {
                // units
                titleUnits.BackColor = Color.White;
                titleUnits.BorderStyle = BorderStyle.FixedSingle;
                titleUnits.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Bold);
                titleUnits.Location = new Point(20, 90);
                titleUnits.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
                titleUnits.Name = "titleUnits";
                titleUnits.Size = new Size(120, 18);
                titleUnits.TabIndex = 71;
                titleUnits.Text = "Units";
                titleUnits.TextAlign = ContentAlignment.MiddleCenter;
                panelUnits.BorderStyle = BorderStyle.FixedSingle;
                panelUnits.Location = new Point(20, 107);
                panelUnits.Name = "panelUnits";
                panelUnits.Size = new Size(120, 80);
                panelUnits.TabIndex = 70;
                // Radian
                radioButtonRadian.AutoSize = true;
                radioButtonRadian.Font = new Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular);
                radioButtonRadian.Location = new Point(9, 60);
                radioButtonRadian.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
                radioButtonRadian.Name = "radioButtonRadian";
                radioButtonRadian.Size = new Size(61, 19);
                radioButtonRadian.TabIndex = 2;
                radioButtonRadian.Text = "Radian";
                radioButtonRadian.UseVisualStyleBackColor = true;
                // Degree
                radioButtonDegree.AutoSize = true;
                radioButtonDegree.Font = new Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular);
                // Setting Checked raises radioButtonDegree_CheckedChanged only when Degree was not
                // already checked. That handler would restart reading and save unit 0.
                radioButtonDegree.Checked = true;
                radioButtonDegree.Location = new Point(9, 10);
                radioButtonDegree.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
                radioButtonDegree.Name = "radioButtonDegree";
                radioButtonDegree.Size = new Size(62, 19);
                radioButtonDegree.TabIndex = 0;
                radioButtonDegree.TabStop = true;
                radioButtonDegree.Text = "Degree";
                radioButtonDegree.UseVisualStyleBackColor = true;
                // Degrees Minutes Seconds
                radioButtonDegreesMinutesSeconds.AutoSize = false;
                radioButtonDegreesMinutesSeconds.Location = new Point(9, 20);
                radioButtonDegreesMinutesSeconds.Font = new Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular);
                radioButtonDegreesMinutesSeconds.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
                radioButtonDegreesMinutesSeconds.Name = "radioButtonDegreesMinutesSeconds";
                radioButtonDegreesMinutesSeconds.Size = new Size(113, 41);
                radioButtonDegreesMinutesSeconds.TabIndex = 1;
                radioButtonDegreesMinutesSeconds.Text = "Degrees Minutes Seconds";
                radioButtonDegreesMinutesSeconds.UseVisualStyleBackColor = true;

                // position view
                titlePositionView.BackColor = Color.White;
                titlePositionView.BorderStyle = BorderStyle.FixedSingle;
                titlePositionView.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Bold);
                titlePositionView.Location = new Point(20, 10);
                titlePositionView.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
                titlePositionView.Name = "titlePositionView";
                titlePositionView.Size = new Size(120, 18);
                titlePositionView.TabIndex = 73;
                titlePositionView.Text = "Position View";
                titlePositionView.TextAlign = ContentAlignment.MiddleCenter;
                panelPositionView.BorderStyle = BorderStyle.FixedSingle;
                panelPositionView.Location = new Point(20, 27);
                panelPositionView.Name = "panelPositionView";
                panelPositionView.Size = new Size(120, 56);
                panelPositionView.TabIndex = 72;
                // radioButtonRecordedPositionView
                radioButtonRecordedPositionView.Appearance = Appearance.Button;
                radioButtonRecordedPositionView.Location = new Point(28, 30);
                radioButtonRecordedPositionView.Font = new Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, GraphicsUnit.Point, (byte)(0));
                radioButtonRecordedPositionView.Name = "radioButtonRecordedPositionView";
                radioButtonRecordedPositionView.Size = new Size(60, 16);
                radioButtonRecordedPositionView.TabIndex = 1;
                radioButtonRecordedPositionView.TabStop = true;
                radioButtonRecordedPositionView.Text = "Recorded";
                radioButtonRecordedPositionView.TextAlign = ContentAlignment.MiddleCenter;
                radioButtonRecordedPositionView.UseVisualStyleBackColor = true;
                // radioButtonCurrentPositionView
                radioButtonCurrentPositionView.Appearance = Appearance.Button;
                radioButtonCurrentPositionView.Location = new Point(28, 8);
                radioButtonCurrentPositionView.Font = new Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, GraphicsUnit.Point, (byte)(0));
                radioButtonCurrentPositionView.Name = "radioButtonCurrentPositionView";
                radioButtonCurrentPositionView.Size = new Size(60, 16);
                radioButtonCurrentPositionView.TabIndex = 0;
                radioButtonCurrentPositionView.TabStop = true;
                radioButtonCurrentPositionView.Text = "Current";
                radioButtonCurrentPositionView.TextAlign = ContentAlignment.MiddleCenter;
                radioButtonCurrentPositionView.UseVisualStyleBackColor = true;

                titleControl.BackColor = Color.White;
                titleControl.BorderStyle = BorderStyle.FixedSingle;
                titleControl.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Bold, GraphicsUnit.Point, (byte)(0));
                titleControl.Location = new Point(666, 360);
                titleControl.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
                titleControl.Name = "titleControl";
                titleControl.Size = new Size(182, 18);
                titleControl.TabIndex = 75;
                titleControl.TextAlign = ContentAlignment.MiddleCenter;
                panelControl.BorderStyle = BorderStyle.FixedSingle;
                panelControl.Location = new Point(666, 377);
                panelControl.Name = "panelControl";
                panelControl.Size = new Size(182, 110);
                panelControl.TabIndex = 74;

                // Container
                titleContainer.BackColor = Color.White;
                titleContainer.BorderStyle = BorderStyle.FixedSingle;
                titleContainer.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Bold, GraphicsUnit.Point, (byte)(0));
                titleContainer.Location = new Point(154, 10);
                titleContainer.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
                titleContainer.Name = "titleContainer";
                titleContainer.Size = new Size(500, 18);
                titleContainer.TabIndex = 76;
                titleContainer.TextAlign = ContentAlignment.MiddleCenter;
                panelSubContainer.BackColor = Color.Yellow;
                panelSubContainer.BorderStyle = BorderStyle.FixedSingle;
                panelSubContainer.Location = new Point(154, 27);
                panelSubContainer.Name = "panelSubContainer";
                panelSubContainer.Size = new Size(500, 460);
                panelSubContainer.TabIndex = 73;

                labelSeparator.BackColor = Color.Transparent;
                labelSeparator.ForeColor = SystemColors.ControlLight;
                labelSeparator.ImageAlign = ContentAlignment.TopCenter;
                labelSeparator.Location = new Point(60, 60);
                labelSeparator.Name = "labelSeparator";
                labelSeparator.Size = new Size(70, 23);
                labelSeparator.TabIndex = 81;
                labelSeparator.Text = "_______________________________";

                // Recording
                titleRecording.BackColor = Color.White;
                titleRecording.BorderStyle = BorderStyle.FixedSingle;
                titleRecording.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Bold);
                titleRecording.Location = new Point(666, 253);
                titleRecording.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
                titleRecording.Name = "titleRecording";
                titleRecording.Size = new Size(182, 18);
                titleRecording.TabIndex = 87;
                titleRecording.Text = "Recording Data File";
                titleRecording.TextAlign = ContentAlignment.MiddleCenter;
                panelRecording.BorderStyle = BorderStyle.FixedSingle;
                panelRecording.Location = new Point(666, 270);
                panelRecording.Name = "panelRecording";
                panelRecording.Size = new Size(182, 80);
                panelRecording.TabIndex = 86;

                buttonGenerateFileName.Location = new Point(152, 52);
                buttonGenerateFileName.Font = new Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, GraphicsUnit.Point, (byte)(0));
                buttonGenerateFileName.Name = "buttonGenerateFileName";
                buttonGenerateFileName.Size = new Size(20, 14);
                buttonGenerateFileName.TabIndex = 11;
                buttonGenerateFileName.Text = "#";
                buttonGenerateFileName.TextAlign = ContentAlignment.TopCenter;
                buttonGenerateFileName.UseVisualStyleBackColor = true;
                textBoxRecordedFile.Location = new Point(6, 52);
                textBoxRecordedFile.Name = "textBoxRecordedFile";
                textBoxRecordedFile.Font = new Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, GraphicsUnit.Point, (byte)(0));
                textBoxRecordedFile.Size = new Size(143, 18);
                textBoxRecordedFile.TabIndex = 10;
                labelRecordingFile.AutoSize = true;
                labelRecordingFile.Font = new Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, GraphicsUnit.Point, (byte)(0));
                labelRecordingFile.Location = new Point(6, 40);
                labelRecordingFile.Name = "labelRecordingFile";
                labelRecordingFile.Size = new Size(28, 15);
                labelRecordingFile.TabIndex = 9;
                labelRecordingFile.Text = "File:";
                labelRecordingFolder.AutoSize = true;
                labelRecordingFolder.Font = new Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, GraphicsUnit.Point, (byte)(0));
                labelRecordingFolder.Location = new Point(6, 7);
                labelRecordingFolder.Name = "labelRecordingFolder";
                labelRecordingFolder.Size = new Size(43, 15);
                labelRecordingFolder.TabIndex = 8;
                labelRecordingFolder.Text = "Folder:";
                buttonBrowse.Location = new Point(152, 20);
                buttonBrowse.Font = new Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, GraphicsUnit.Point, (byte)(0));
                buttonBrowse.Name = "buttonBrowse";
                buttonBrowse.Size = new Size(20, 14);
                buttonBrowse.TabIndex = 7;
                buttonBrowse.Text = "...";
                buttonBrowse.UseVisualStyleBackColor = true;
                textBoxRecordedFolder.Location = new Point(6, 20);
                textBoxRecordedFolder.Font = new Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, GraphicsUnit.Point, (byte)(0));
                textBoxRecordedFolder.Name = "textBoxRecordedFolder";
                textBoxRecordedFolder.Size = new Size(143, 18);
                textBoxRecordedFolder.TabIndex = 6;

                buttonStart.Location = new Point(42, 10);
                buttonStart.Font = new Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, GraphicsUnit.Point, (byte)(0));
                buttonStart.Name = "buttonStart";
                buttonStart.Size = new Size(97, 16);
                buttonStart.TabIndex = 88;
                buttonStart.Text = "Start";
                buttonStart.UseVisualStyleBackColor = true;

                buttonStartRecording.Location = new Point(42, 30);
                buttonStartRecording.Font = new Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, GraphicsUnit.Point, (byte)(0));
                buttonStartRecording.Name = "buttonStartRecording";
                buttonStartRecording.Size = new Size(97, 16);
                buttonStartRecording.TabIndex = 89;
                buttonStartRecording.Text = "Start Recording";
                buttonStartRecording.UseVisualStyleBackColor = true;

                buttonStop.Location = new Point(42, 50);
                buttonStop.Font = new Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, GraphicsUnit.Point, (byte)(0));
                buttonStop.Name = "buttonStop";
                buttonStop.Size = new Size(97, 16);
                buttonStop.TabIndex = 90;
                buttonStop.Text = "Stop";
                buttonStop.UseVisualStyleBackColor = true;

                buttonLoadSavedData.Location = new Point(42, 80);
                buttonLoadSavedData.Font = new Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, GraphicsUnit.Point, (byte)(0));
                buttonLoadSavedData.Name = "buttonLoadSavedData";
                buttonLoadSavedData.Size = new Size(97, 16);
                buttonLoadSavedData.TabIndex = 91;
                buttonLoadSavedData.Text = "Load Saved Data";
                buttonLoadSavedData.UseVisualStyleBackColor = true;

                pictureBoxRecording.Location = new Point(25, 33);
                pictureBoxRecording.Name = "pictureBoxRecording";
                pictureBoxRecording.Size = new Size(16, 11);
                pictureBoxRecording.SizeMode = PictureBoxSizeMode.Zoom;
                pictureBoxRecording.TabIndex = 92;
                pictureBoxRecording.TabStop = false;

                // Also resets the form's scaling base, background and client size to the same
                // values InitializeComponent uses.
                this.AutoScaleDimensions = new SizeF(7F, 15F);
                this.AutoScaleMode = AutoScaleMode.Font;
                this.BackColor = Color.FromArgb(185, 209, 234);
                ClientSize = new Size(1075, 863);
            }
        }

        private void ShowEmphasizeBorder()
        {
            panelControl.SetEmphasizeBorder(true);
        }
        private void InitSubForms()
        {
            // TopLevel must be false before a form can be added to another control's Controls
            // collection; adding a top-level form there throws.
            positionCurrentForm = new PositionCurrentForm();
            positionCurrentForm.TopLevel = false;
            panelSubContainer.Controls.Add(positionCurrentForm);
            positionCurrentForm.FormBorderStyle = FormBorderStyle.None;
            // Both sub-forms fill the same panel and overlap, so visibility alone decides which
            // one the user sees. Both start hidden until Load checks a view radio button.
            positionCurrentForm.Dock = DockStyle.Fill;
            positionCurrentForm.Hide();

            positionRecodedForm = new PositionRecodedForm();
            positionRecodedForm.TopLevel = false;
            panelSubContainer.Controls.Add(positionRecodedForm);
            positionRecodedForm.FormBorderStyle = FormBorderStyle.None;
            positionRecodedForm.Dock = DockStyle.Fill;
            positionRecodedForm.Hide();
        }

        private void InitGUI()
        {
            BackColor = Globals.PanelBackgroundColor;

            radioButtonDegree.ForeColor = Globals.PanelForgroundColor;
            radioButtonDegreesMinutesSeconds.ForeColor = Globals.PanelForgroundColor;
            radioButtonRadian.ForeColor = Globals.PanelForgroundColor;

            panelUnits.BackColor = Globals.SecondaryPanelBackgroundColor;
            panelControl.BackColor = Globals.SecondaryPanelBackgroundColor;
            panelSubContainer.BackColor = Globals.SecondaryPanelBackgroundColor;
            panelPositionView.BackColor = Globals.SecondaryPanelBackgroundColor;
            panelRecording.BackColor = Globals.SecondaryPanelBackgroundColor;

            titleUnits.ForeColor = Globals.TitleForgroundColor;
            titleUnits.BackColor = Globals.TitleBackgroundColor;

            labelSeparator.BackColor = Globals.SecondaryPanelBackgroundColor;
            pictureBoxRecording.BackColor = Globals.SecondaryPanelBackgroundColor;
            // The recording icon stays hidden until the blinking timer starts toggling it.
            pictureBoxRecording.Hide();

        }

        private string GetRecordingFolder()
        {
            // Builds a fixed subfolder under the common application data folder, which all users
            // share. The constructor creates it, and recording, browsing and loading use it as
            // their default.
            String recordingFolder = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            recordingFolder = recordingFolder + "\\Dallerel Precision\\EEC for TELTANOR\\Position_Logs";
            return recordingFolder;
        }
        private string GenerateRecordingFileName()
        {
            // The name is "Position_", eight date digits, an underscore, six time digits and
            // ".csv", taken from local time. The time has one-second resolution, so two recordings
            // started in the same second get the same name.
            String fileName = "Position_" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + "." + "csv";
            return fileName;
        }

        private void PositionForm_Load(object sender, EventArgs e)
        {
            // The reference is copied here, not in the constructor, because SetTeltanorNcp can only be
            // called after construction. If it is still null, the live view gets null.
            positionCurrentForm.teltanorNCP = teltanorNCP;
            // Setting Checked raises that button's CheckedChanged, which pushes the unit to both
            // sub-forms, saves it and restarts reading. The recorded form is also set directly so
            // it gets the unit when Checked was already true and no event fires. In the default
            // case the Degree selection from InitializeComponent stays.
            switch (positionUnit)
            {
                case Shared.Enums.PositionUnit.Degree:
                    positionRecodedForm?.SetUnit(Shared.Enums.PositionUnit.Degree);
                    radioButtonDegree.Checked = true;
                    radioButtonDegree.PerformClick();
                    break;
                case Shared.Enums.PositionUnit.DegreesMinutesSeconds:
                    positionRecodedForm?.SetUnit(Shared.Enums.PositionUnit.DegreesMinutesSeconds);
                    radioButtonDegreesMinutesSeconds.Checked = true;
                    radioButtonDegreesMinutesSeconds.PerformClick();
                    break;
                case Shared.Enums.PositionUnit.Radian:
                    positionRecodedForm?.SetUnit(Shared.Enums.PositionUnit.Radian);
                    radioButtonRadian.Checked = true;
                    radioButtonRadian.PerformClick();
                    break;
                default:
                    break;
            }

            // Selecting the live view last shows the live sub-form and presses Start, so reading
            // begins as soon as the form loads.
            radioButtonCurrentPositionView.Checked = true;
            radioButtonCurrentPositionView.PerformClick();
        }

        private void PositionForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Stops the live sub-form directly instead of through the Stop button, so the buttons
            // keep their current enabled states.
            positionCurrentForm.StopReadingPosition();

            timerBlinking.Enabled = false;
        }
        private void PositionForm_Leave(object sender, EventArgs e)
        {
            // Leave fires when focus moves out of this form to another control, so reading and
            // blinking stop as soon as the user works elsewhere.
            positionCurrentForm.StopReadingPosition();

            timerBlinking.Enabled = false;
        }

        private void radioButtonDegree_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged fires both on the button losing its check and on the one gaining it,
            // so one unit change runs two handlers. Each stops and restarts reading, but only the
            // newly checked one applies and saves the unit.
            buttonStop.PerformClick();
            if (((RadioButton)sender).Checked)
            {
                positionCurrentForm?.SetUnit(Shared.Enums.PositionUnit.Degree);
                positionRecodedForm?.SetUnit(Shared.Enums.PositionUnit.Degree);

                // The stored codes are 0 for degrees, 1 for degrees-minutes-seconds and 2 for
                // radians.
                SaveConfig((int)Shared.Enums.PositionUnit.Degree);
            }
            // Pressing Start again restarts reading in the new unit. While Start is disabled this
            // click does nothing.
            buttonStart.PerformClick();
        }

        private void radioButtonDegreesMinutesSeconds_CheckedChanged(object sender, EventArgs e)
        {
            buttonStop.PerformClick();
            if (((RadioButton)sender).Checked)
            {
                positionCurrentForm?.SetUnit(Shared.Enums.PositionUnit.DegreesMinutesSeconds);
                positionRecodedForm?.SetUnit(Shared.Enums.PositionUnit.DegreesMinutesSeconds);
                SaveConfig((int)Shared.Enums.PositionUnit.DegreesMinutesSeconds);
            }
            buttonStart.PerformClick();
        }

        private void radioButtonRadian_CheckedChanged(object sender, EventArgs e)
        {
            buttonStop.PerformClick();
            if (((RadioButton)sender).Checked)
            {
                positionCurrentForm?.SetUnit(Shared.Enums.PositionUnit.Radian);
                positionRecodedForm?.SetUnit(Shared.Enums.PositionUnit.Radian);
                SaveConfig((int)Shared.Enums.PositionUnit.Radian);
            }
            buttonStart.PerformClick();
        }

        private void radioButtonCurrentPositionView_CheckedChanged(object sender, EventArgs e)
        {
            if (((RadioButton)sender).Checked)
            {
                // reset container
                titleContainer.Text = "Current Position";
                positionCurrentForm.Show();
                positionRecodedForm.Hide();
                // enable set unit panel
                panelUnits.BackColor = Globals.SecondaryPanelBackgroundColor;
                panelUnits.Enabled = true;
                radioButtonDegree.Enabled = true;
                radioButtonDegreesMinutesSeconds.Enabled = true;
                radioButtonRadian.Enabled = true;
                titleUnits.Enabled = true;

                // enable load
                buttonStart.Enabled = true;
                buttonStartRecording.Enabled = true;
                // Loading saved logs is possible only in the recorded view.
                buttonLoadSavedData.Enabled = false;

                // This enables the file fields, but the Start click just below disables them
                // again. They become editable once the user presses Stop.
                EnableRecorededDataFile(true);

                buttonStart.PerformClick();
            }
        }

        private void radioButtonRecordedPositionView_CheckedChanged(object sender, EventArgs e)
        {
            if (((RadioButton)sender).Checked)
            {
                timerBlinking.Enabled = false;
                // Stop must run first because its handler re-enables Start, Start Recording, the
                // file fields and the unit radios; the lines after it disable them again for the
                // recorded view. If Stop is already disabled the click does nothing, and the line
                // above has already stopped the timer.
                buttonStop.PerformClick();

                // disable load data button
                buttonStart.Enabled = false;
                buttonStartRecording.Enabled = false;
                buttonLoadSavedData.Enabled = true;

                // reset container
                titleContainer.Text = "Recorded Position";
                positionRecodedForm.Show();
                positionCurrentForm.Hide();
                // disable set unit panel
                panelUnits.BackColor = Globals.PanelBackgroundColor;
                panelUnits.Enabled = false;
                radioButtonDegree.Enabled = false;
                radioButtonDegreesMinutesSeconds.Enabled = false;
                radioButtonRadian.Enabled = false;
                titleUnits.Enabled = false;

                // Recorded view keeps the file fields read-only; buttonLoadSavedData_Click fills
                // them from the chosen file.
                EnableRecorededDataFile(false);
            }
        }

        bool SelectRecordingFolder()
        {
            using (FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog())
            {
                folderBrowserDialog.ShowNewFolderButton = true;
                folderBrowserDialog.SelectedPath = GetRecordingFolder();
                // Only OK counts. Cancel returns false and leaves the text box unchanged.
                if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
                {
                    String fileName = "Position_" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + "." + "csv";
                    String filePath = folderBrowserDialog.SelectedPath + "\\" + fileName;
                    textBoxRecordedFolder.Text = folderBrowserDialog.SelectedPath;
                    MessageBox.Show("Recording File: \n\n" + filePath, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return true;
                }
            }
            return false;
        }
        void SaveConfig(int unit)
        {
            // Opens the configuration file next to the executable, not a per-user one, so the
            // saved unit applies to every user of that install.
            System.Configuration.Configuration config = System.Configuration.ConfigurationManager.OpenExeConfiguration(System.Configuration.ConfigurationUserLevel.None);
            // The PositionUnit key must already exist. A missing key returns null here and the
            // Value assignment throws.
            config.AppSettings.Settings["PositionUnit"].Value = unit.ToString();
            // Full mode writes every property, and the true argument forces the save even when
            // nothing is marked as modified.
            config.Save(System.Configuration.ConfigurationSaveMode.Full, true);
            // Drops the cached appSettings section so later ConfigurationManager.AppSettings reads
            // return the new value and not the one loaded at startup.
            System.Configuration.ConfigurationManager.RefreshSection("appSettings");
        }

        private void buttonBrowse_Click(object sender, EventArgs e)
        {
            SelectRecordingFolder();
        }

        private void buttonGenerateFileName_Click(object sender, EventArgs e)
        {
            // Uses the same naming scheme as GenerateRecordingFileName, but only fills the file
            // box and starts nothing.
            String fileName = "Position_" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + "." + "csv";
            textBoxRecordedFile.Text = fileName;
        }
        void EnableRecorededDataFile(bool enable)
        {
            // titleRecording is outside panelRecording, so it is switched separately. The child
            // controls are also set one by one so they follow the same state as the panel.
            panelRecording.Enabled = enable;
            titleRecording.Enabled = enable;
            textBoxRecordedFile.Enabled = enable;
            textBoxRecordedFolder.Enabled = enable;
            buttonBrowse.Enabled = enable;
            buttonGenerateFileName.Enabled = enable;
        }

        private void timerBlinking_Tick(object sender, EventArgs e)
        {
            // Each tick flips the icon. With the 1000 ms interval from InitializeComponent, it
            // shows for one second and hides for the next.
            if (!recordingIconShown)
            {
                pictureBoxRecording.Show();
                recordingIconShown = true;
            }
            else
            {
                pictureBoxRecording.Hide();
                recordingIconShown = false;
            }
        }
        private void buttonStart_Click(object sender, EventArgs e)
        {
            // Stop comes before Start so every Start begins from a stopped live view, even when
            // reading is already running.
            positionCurrentForm?.StopReadingPosition();
            positionCurrentForm?.StartReadingPosition();

            buttonStart.Enabled = false;
            // Start Recording stays available so the user can move from plain reading to
            // recording; that handler stops and restarts the live view itself.
            buttonStartRecording.Enabled = true;
            buttonStop.Enabled = true;

            // The file fields stay locked while reading and plain reading does not blink; Stop
            // re-enables the fields.
            EnableRecorededDataFile(false);
            timerBlinking.Enabled = false;
        }

        private void buttonStartWithRecording_Click(object sender, EventArgs e)
        {
            // An empty folder box falls back to the default log folder. A new file name is always
            // generated and replaces whatever was typed in the file box.
            if (textBoxRecordedFolder.Text == "")
                textBoxRecordedFolder.Text = GetRecordingFolder();
            textBoxRecordedFile.Text = GenerateRecordingFileName();

            buttonStart.Enabled = false;
            buttonStartRecording.Enabled = false;
            buttonStop.Enabled = true;

            // Joined with one backslash: folder C:\Logs and file Position_x.csv give
            // C:\Logs\Position_x.csv.
            String filePath = textBoxRecordedFolder.Text + "\\" + textBoxRecordedFile.Text;
            // Stops any plain reading first, then restarts the live view in recording mode with
            // this path.
            positionCurrentForm?.StopReadingPosition();
            positionCurrentForm?.StartReadingWithRecordingPosition(filePath);

            EnableRecorededDataFile(false);
            // Units are locked for the whole recording so the unit cannot change while the log is
            // written; Stop unlocks them.
            EnableSetUnitPanel(false);
            // Starts the one-second blink of the recording icon.
            timerBlinking.Enabled = true;
        }

        private void buttonStop_Click(object sender, EventArgs e)
        {
            // The null check guards only the sub-form call and the icon reset. The button and
            // panel states below are restored in every case.
            if (positionCurrentForm != null)
            {
                timerBlinking.Enabled = false;
                pictureBoxRecording.Hide();
                recordingIconShown = false;
                positionCurrentForm.StopReadingPosition();
            }

            // This is the only handler that re-enables Start, Start Recording, the file fields and
            // the unit radios, which is why other handlers click Stop to reset the form.
            buttonStart.Enabled = true;
            buttonStartRecording.Enabled = true;
            buttonStop.Enabled = false;


            EnableRecorededDataFile(true);
            EnableSetUnitPanel(true);
        }

        private void buttonLoadSavedData_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog openFileDialog = new OpenFileDialog())
            {
                openFileDialog.InitialDirectory = GetRecordingFolder();
                openFileDialog.Filter = "csv".ToUpper() + " files (*.csv)| *.csv" + "| All files (*.*)|*.*";
                // FilterIndex is 1-based, so 1 selects the CSV filter. RestoreDirectory puts the
                // process's current directory back after the dialog closes.
                openFileDialog.FilterIndex = 1;
                openFileDialog.RestoreDirectory = true;
                openFileDialog.Title = "Select recorded file";

                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    String file = openFileDialog.FileName;
                    // The recorded sub-form gets the full path to display. The text boxes below
                    // only show where the file came from.
                    positionRecodedForm.ShowPositionRecordedGraph(file);

                    // Example: C:\Logs\a.csv splits into C:, Logs and a.csv. The loop joins all
                    // parts but the last with a backslash between them, giving folder C:\Logs, and
                    // the last part, a.csv, becomes the file name.
                    String[] pathParts = file.Split(new[] { @"\" }, StringSplitOptions.None);
                    textBoxRecordedFolder.Text = "";
                    for (int i = 0; i < pathParts.Length - 1; i++)
                    {
                        textBoxRecordedFolder.Text += pathParts[i];
                        if (i < pathParts.Length - 2)
                            textBoxRecordedFolder.Text += @"\";
                    }
                    textBoxRecordedFile.Text = pathParts[pathParts.Length - 1];
                }
            }
        }
        /// <summary>
        /// Changes only the three radio buttons and the title color, not panelUnits.Enabled, so the
        /// panel keeps the state the view radio buttons gave it.
        /// </summary>
        void EnableSetUnitPanel(bool enable)
        {
            if (enable)
            {
                titleUnits.ForeColor = Globals.TitleForgroundColor;
                radioButtonDegree.Enabled = true;
                radioButtonDegreesMinutesSeconds.Enabled = true;
                radioButtonRadian.Enabled = true;
            }
            else
            {
                // Dark gray marks the units title as locked while a recording runs.
                titleUnits.ForeColor = Color.DarkGray;
                radioButtonDegree.Enabled = false;
                radioButtonDegreesMinutesSeconds.Enabled = false;
                radioButtonRadian.Enabled = false;
            }
        }
    }
}
