using System.Drawing;
using System.Windows.Forms;

namespace JalteLio
{
    partial class PositionForm
    {
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label titleUnits;
        private System.Windows.Forms.Panel panelUnits;
        private System.Windows.Forms.RadioButton radioButtonRadian;
        private System.Windows.Forms.RadioButton radioButtonDegree;
        private System.Windows.Forms.RadioButton radioButtonDegreesMinutesSeconds;
        private System.Windows.Forms.Label titlePositionView;
        private System.Windows.Forms.Panel panelPositionView;
        private System.Windows.Forms.RadioButton radioButtonRecordedPositionView;
        private System.Windows.Forms.RadioButton radioButtonCurrentPositionView;
        private System.Windows.Forms.Label titleControl;
        private JalteLio.ExtLabel panelControl;
        private System.Windows.Forms.Label titleContainer;
        private System.Windows.Forms.Panel panelSubContainer;
        private Label labelSeparator;

        private System.Windows.Forms.Label titleRecording;
        private System.Windows.Forms.Panel panelRecording;
        private System.Windows.Forms.Button buttonGenerateFileName;
        private System.Windows.Forms.TextBox textBoxRecordedFile;
        private System.Windows.Forms.Label labelRecordingFile;
        private System.Windows.Forms.Label labelRecordingFolder;
        private System.Windows.Forms.Button buttonBrowse;
        private System.Windows.Forms.TextBox textBoxRecordedFolder;
        private System.Windows.Forms.Timer timerBlinking;
        private System.Windows.Forms.Button buttonStart;
        private System.Windows.Forms.Button buttonStartRecording;
        private System.Windows.Forms.Button buttonStop;
        private Button buttonLoadSavedData;
        private PictureBox pictureBoxRecording;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PositionForm));
            this.titleUnits = new System.Windows.Forms.Label();
            this.panelUnits = new System.Windows.Forms.Panel();
            this.radioButtonRadian = new System.Windows.Forms.RadioButton();
            this.radioButtonDegree = new System.Windows.Forms.RadioButton();
            this.radioButtonDegreesMinutesSeconds = new System.Windows.Forms.RadioButton();
            this.titlePositionView = new System.Windows.Forms.Label();
            this.panelPositionView = new System.Windows.Forms.Panel();
            this.radioButtonRecordedPositionView = new System.Windows.Forms.RadioButton();
            this.radioButtonCurrentPositionView = new System.Windows.Forms.RadioButton();
            this.titleControl = new System.Windows.Forms.Label();
            this.panelControl = new JalteLio.ExtLabel();
            this.titleContainer = new System.Windows.Forms.Label();
            this.panelSubContainer = new System.Windows.Forms.Panel();
            this.labelSeparator = new System.Windows.Forms.Label();

            this.titleRecording = new System.Windows.Forms.Label();
            this.panelRecording = new System.Windows.Forms.Panel();
            this.buttonGenerateFileName = new System.Windows.Forms.Button();
            this.textBoxRecordedFile = new System.Windows.Forms.TextBox();
            this.labelRecordingFile = new System.Windows.Forms.Label();
            this.labelRecordingFolder = new System.Windows.Forms.Label();
            this.buttonBrowse = new System.Windows.Forms.Button();
            this.textBoxRecordedFolder = new System.Windows.Forms.TextBox();
            this.timerBlinking = new System.Windows.Forms.Timer(this.components);
            this.buttonStart = new System.Windows.Forms.Button();
            this.buttonStartRecording = new System.Windows.Forms.Button();
            this.buttonStop = new System.Windows.Forms.Button();
            this.buttonLoadSavedData = new System.Windows.Forms.Button();
            this.pictureBoxRecording = new System.Windows.Forms.PictureBox();

            this.panelUnits.SuspendLayout();
            this.panelPositionView.SuspendLayout();
            this.panelRecording.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRecording)).BeginInit();
            this.SuspendLayout();
            // 
            // units
            // 
            this.titleUnits.BackColor = System.Drawing.Color.White;
            this.titleUnits.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.titleUnits.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
            this.titleUnits.Location = new System.Drawing.Point(20, 170);
            this.titleUnits.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.titleUnits.Name = "titleUnits";
            this.titleUnits.Size = new System.Drawing.Size(152, 27);
            this.titleUnits.TabIndex = 71;
            this.titleUnits.Text = "Units";
            this.titleUnits.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.panelUnits.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelUnits.Controls.Add(this.radioButtonRadian);
            this.panelUnits.Controls.Add(this.radioButtonDegree);
            this.panelUnits.Controls.Add(this.radioButtonDegreesMinutesSeconds);
            this.panelUnits.Location = new System.Drawing.Point(20, 190);
            this.panelUnits.Name = "panelUnits";
            this.panelUnits.Size = new System.Drawing.Size(152, 130);
            this.panelUnits.TabIndex = 70;
            // 
            // radioButtonRadian
            // 
            this.radioButtonRadian.AutoSize = true;
            this.radioButtonRadian.Location = new System.Drawing.Point(9, 97);
            this.radioButtonRadian.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
            this.radioButtonRadian.Name = "radioButtonRadian";
            this.radioButtonRadian.Size = new System.Drawing.Size(61, 19);
            this.radioButtonRadian.TabIndex = 2;
            this.radioButtonRadian.Text = "Radian";
            radioButtonRadian.UseVisualStyleBackColor = true;
            this.radioButtonRadian.CheckedChanged += new System.EventHandler(this.radioButtonRadian_CheckedChanged);
            // 
            // radioButtonDegree
            // 
            this.radioButtonDegree.AutoSize = true;
            this.radioButtonDegree.Checked = true;
            this.radioButtonDegree.Location = new System.Drawing.Point(9, 22);
            this.radioButtonDegree.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
            this.radioButtonDegree.Name = "radioButtonDegree";
            this.radioButtonDegree.Size = new System.Drawing.Size(62, 19);
            this.radioButtonDegree.TabIndex = 0;
            this.radioButtonDegree.TabStop = true;
            this.radioButtonDegree.Text = "Degree";
            radioButtonDegree.UseVisualStyleBackColor = true;
            this.radioButtonDegree.CheckedChanged += new System.EventHandler(this.radioButtonDegree_CheckedChanged);
            // 
            // radioButtonDegreesMinutesSeconds
            // 
            this.radioButtonDegreesMinutesSeconds.Location = new System.Drawing.Point(9, 50);
            this.radioButtonDegreesMinutesSeconds.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
            this.radioButtonDegreesMinutesSeconds.Name = "radioButtonDegreesMinutesSeconds";
            this.radioButtonDegreesMinutesSeconds.Size = new System.Drawing.Size(113, 41);
            this.radioButtonDegreesMinutesSeconds.TabIndex = 1;
            this.radioButtonDegreesMinutesSeconds.Text = "Degrees Minutes Seconds";
            radioButtonDegreesMinutesSeconds.UseVisualStyleBackColor = true;
            this.radioButtonDegreesMinutesSeconds.CheckedChanged += new System.EventHandler(this.radioButtonDegreesMinutesSeconds_CheckedChanged);
            // 
            // titlePositionView
            // 
            this.titlePositionView.BackColor = System.Drawing.Color.White;
            this.titlePositionView.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.titlePositionView.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
            this.titlePositionView.Location = new System.Drawing.Point(20, 24);
            this.titlePositionView.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.titlePositionView.Name = "titlePositionView";
            this.titlePositionView.Size = new System.Drawing.Size(152, 27);
            this.titlePositionView.TabIndex = 73;
            this.titlePositionView.Text = "Position View";
            this.titlePositionView.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.panelPositionView.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelPositionView.Controls.Add(this.radioButtonRecordedPositionView);
            this.panelPositionView.Controls.Add(this.radioButtonCurrentPositionView);
            this.panelPositionView.Location = new System.Drawing.Point(20, 50);
            this.panelPositionView.Name = "panelPositionView";
            this.panelPositionView.Size = new System.Drawing.Size(152, 100);
            this.panelPositionView.TabIndex = 72;
            // 
            // radioButtonRecordedPositionView
            // 
            this.radioButtonRecordedPositionView.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioButtonRecordedPositionView.Location = new System.Drawing.Point(18, 55);
            this.radioButtonRecordedPositionView.Name = "radioButtonRecordedPositionView";
            this.radioButtonRecordedPositionView.Size = new System.Drawing.Size(115, 25);
            this.radioButtonRecordedPositionView.TabIndex = 1;
            this.radioButtonRecordedPositionView.TabStop = true;
            this.radioButtonRecordedPositionView.Text = "Recorded";
            this.radioButtonRecordedPositionView.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            radioButtonRecordedPositionView.UseVisualStyleBackColor = true;
            this.radioButtonRecordedPositionView.CheckedChanged += new System.EventHandler(this.radioButtonRecordedPositionView_CheckedChanged);
            // 
            // radioButtonCurrentPositionView
            // 
            this.radioButtonCurrentPositionView.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioButtonCurrentPositionView.Location = new System.Drawing.Point(18, 16);
            this.radioButtonCurrentPositionView.Name = "radioButtonCurrentPositionView";
            this.radioButtonCurrentPositionView.Size = new System.Drawing.Size(115, 24);
            this.radioButtonCurrentPositionView.TabIndex = 0;
            this.radioButtonCurrentPositionView.TabStop = true;
            this.radioButtonCurrentPositionView.Text = "Current";
            this.radioButtonCurrentPositionView.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            radioButtonCurrentPositionView.UseVisualStyleBackColor = true;
            this.radioButtonCurrentPositionView.CheckedChanged += new System.EventHandler(this.radioButtonCurrentPositionView_CheckedChanged);
            // 
            // titleControl
            // 
            this.titleControl.BackColor = System.Drawing.Color.White;
            this.titleControl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.titleControl.Font = new System.Drawing.Font("Microsoft Sans Serif", 9, FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.titleControl.Location = new System.Drawing.Point(835, 497);
            this.titleControl.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.titleControl.Name = "titleControl";
            this.titleControl.Size = new System.Drawing.Size(215, 27);
            this.titleControl.TabIndex = 75;
            this.titleControl.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.panelControl.BackColor = System.Drawing.SystemColors.ControlLight;
            this.panelControl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelControl.Controls.Add(this.pictureBoxRecording);
            this.panelControl.Controls.Add(this.buttonLoadSavedData);
            this.panelControl.Controls.Add(this.buttonStop);
            this.panelControl.Controls.Add(this.buttonStartRecording);
            this.panelControl.Controls.Add(this.buttonStart);
            this.panelControl.Controls.Add(this.labelSeparator);
            this.panelControl.Location = new System.Drawing.Point(835, 523);
            this.panelControl.Name = "panelControl";
            this.panelControl.Size = new System.Drawing.Size(215, 166);
            this.panelControl.TabIndex = 74;
            // 
            // titleContainer
            // 
            this.titleContainer.BackColor = System.Drawing.Color.White;
            this.titleContainer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.titleContainer.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.titleContainer.Location = new System.Drawing.Point(194, 24);
            this.titleContainer.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.titleContainer.Name = "titleContainer";
            this.titleContainer.Size = new System.Drawing.Size(616, 27);
            this.titleContainer.TabIndex = 76;
            this.titleContainer.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.panelSubContainer.BackColor = System.Drawing.Color.Yellow;
            this.panelSubContainer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelSubContainer.Location = new System.Drawing.Point(194, 50);
            this.panelSubContainer.Name = "panelSubContainer";
            this.panelSubContainer.Size = new System.Drawing.Size(616, 641);
            this.panelSubContainer.TabIndex = 73;

            this.labelSeparator.BackColor = System.Drawing.Color.Transparent;
            this.labelSeparator.ForeColor = SystemColors.ControlLight;
            this.labelSeparator.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.labelSeparator.Location = new System.Drawing.Point(62, 98);
            this.labelSeparator.Name = "labelSeparator";
            this.labelSeparator.Size = new System.Drawing.Size(100, 23);
            this.labelSeparator.TabIndex = 81;
            this.labelSeparator.Text = "_______________________________";

            // recording container
            this.titleRecording.BackColor = System.Drawing.Color.White;
            this.titleRecording.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.titleRecording.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
            this.titleRecording.Location = new System.Drawing.Point(835, 329);
            this.titleRecording.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.titleRecording.Name = "titleRecording";
            this.titleRecording.Size = new System.Drawing.Size(215, 27);
            this.titleRecording.TabIndex = 87;
            this.titleRecording.Text = "Recording Data File";
            this.titleRecording.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.panelRecording.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelRecording.Controls.Add(this.buttonGenerateFileName);
            this.panelRecording.Controls.Add(this.textBoxRecordedFile);
            this.panelRecording.Controls.Add(this.labelRecordingFile);
            this.panelRecording.Controls.Add(this.labelRecordingFolder);
            this.panelRecording.Controls.Add(this.buttonBrowse);
            this.panelRecording.Controls.Add(this.textBoxRecordedFolder);
            this.panelRecording.Location = new System.Drawing.Point(835, 355);
            this.panelRecording.Name = "panelRecording";
            this.panelRecording.Size = new System.Drawing.Size(215, 117);
            this.panelRecording.TabIndex = 86;

            // 
            // buttonGenerateFileName
            // 
            this.buttonGenerateFileName.Location = new System.Drawing.Point(178, 78);
            this.buttonGenerateFileName.Name = "buttonGenerateFileName";
            this.buttonGenerateFileName.Size = new System.Drawing.Size(28, 23);
            this.buttonGenerateFileName.TabIndex = 11;
            this.buttonGenerateFileName.Text = "#";
            buttonGenerateFileName.UseVisualStyleBackColor = true;
            this.buttonGenerateFileName.Click += new System.EventHandler(this.buttonGenerateFileName_Click);
            // 
            // textBoxRecordedFile
            // 
            this.textBoxRecordedFile.Location = new System.Drawing.Point(13, 78);
            this.textBoxRecordedFile.Name = "textBoxRecordedFile";
            this.textBoxRecordedFile.Size = new System.Drawing.Size(163, 23);
            this.textBoxRecordedFile.TabIndex = 10;
            // 
            // labelRecordingFile
            this.labelRecordingFile.AutoSize = true;
            this.labelRecordingFile.Location = new System.Drawing.Point(13, 60);
            this.labelRecordingFile.Name = "labelRecordingFile";
            this.labelRecordingFile.Size = new System.Drawing.Size(28, 15);
            this.labelRecordingFile.TabIndex = 9;
            this.labelRecordingFile.Text = "File:";
            // 
            // labelRecordingFolder
            this.labelRecordingFolder.AutoSize = true;
            this.labelRecordingFolder.Location = new System.Drawing.Point(12, 9);
            this.labelRecordingFolder.Name = "labelRecordingFolder";
            this.labelRecordingFolder.Size = new System.Drawing.Size(43, 15);
            this.labelRecordingFolder.TabIndex = 8;
            this.labelRecordingFolder.Text = "Folder:";
            // 
            // buttonBrowse
            // 
            this.buttonBrowse.Location = new System.Drawing.Point(178, 27);
            this.buttonBrowse.Name = "buttonBrowse";
            this.buttonBrowse.Size = new System.Drawing.Size(28, 23);
            this.buttonBrowse.TabIndex = 7;
            this.buttonBrowse.Text = "...";
            buttonBrowse.UseVisualStyleBackColor = true;
            this.buttonBrowse.Click += new System.EventHandler(this.buttonBrowse_Click);
            // 
            // textBoxRecordedFolder
            // 
            this.textBoxRecordedFolder.Location = new System.Drawing.Point(12, 27);
            this.textBoxRecordedFolder.Name = "textBoxRecordedFolder";
            this.textBoxRecordedFolder.Size = new System.Drawing.Size(163, 23);
            this.textBoxRecordedFolder.TabIndex = 6;

            // 
            // timerBlinking
            // 
            timerBlinking.Interval = 1000;
            timerBlinking.Tick += new System.EventHandler(this.timerBlinking_Tick);

            this.buttonStart.Location = new System.Drawing.Point(40, 15);
            this.buttonStart.Name = "buttonStart";
            this.buttonStart.Size = new System.Drawing.Size(137, 23);
            this.buttonStart.TabIndex = 88;
            this.buttonStart.Text = "Start";
            buttonStart.UseVisualStyleBackColor = true;
            this.buttonStart.Click += new System.EventHandler(this.buttonStart_Click);

            this.buttonStartRecording.Location = new System.Drawing.Point(40, 45);
            this.buttonStartRecording.Name = "buttonStartRecording";
            this.buttonStartRecording.Size = new System.Drawing.Size(137, 23);
            this.buttonStartRecording.TabIndex = 89;
            this.buttonStartRecording.Text = "Start Recording";
            buttonStartRecording.UseVisualStyleBackColor = true;
            this.buttonStartRecording.Click += new System.EventHandler(this.buttonStartWithRecording_Click);

            this.buttonStop.Location = new System.Drawing.Point(40, 75);
            this.buttonStop.Name = "buttonStop";
            this.buttonStop.Size = new System.Drawing.Size(137, 23);
            this.buttonStop.TabIndex = 90;
            this.buttonStop.Text = "Stop";
            buttonStop.UseVisualStyleBackColor = true;
            this.buttonStop.Click += new System.EventHandler(this.buttonStop_Click);

            this.buttonLoadSavedData.Location = new System.Drawing.Point(40, 125);
            this.buttonLoadSavedData.Name = "buttonLoadSavedData";
            this.buttonLoadSavedData.Size = new System.Drawing.Size(137, 23);
            this.buttonLoadSavedData.TabIndex = 91;
            this.buttonLoadSavedData.Text = "Load Saved Data";
            buttonLoadSavedData.UseVisualStyleBackColor = true;
            this.buttonLoadSavedData.Click += new System.EventHandler(this.buttonLoadSavedData_Click);

            this.pictureBoxRecording.Location = new System.Drawing.Point(10, 45);
            this.pictureBoxRecording.Name = "pictureBoxRecording";
            this.pictureBoxRecording.Size = new System.Drawing.Size(26, 21);
            this.pictureBoxRecording.SizeMode = PictureBoxSizeMode.Zoom;
            this.pictureBoxRecording.TabIndex = 92;
            this.pictureBoxRecording.TabStop = false;
            this.pictureBoxRecording.Image = (System.Drawing.Image)resources.GetObject("pictureBoxRecording.Image");

            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((((byte)(185)))), ((((byte)(209)))), ((((byte)(234)))));
            this.ClientSize = new System.Drawing.Size(1075, 863);
            this.Controls.Add(this.titleRecording);
            this.Controls.Add(this.panelRecording);
            this.Controls.Add(this.titleContainer);
            this.Controls.Add(this.titleControl);
            this.Controls.Add(this.panelControl);
            this.Controls.Add(this.titlePositionView);
            this.Controls.Add(this.panelPositionView);
            this.Controls.Add(this.titleUnits);
            this.Controls.Add(this.panelUnits);
            this.Controls.Add(this.panelSubContainer);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.Name = "PositionForm";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.PositionForm_FormClosed);
            this.Load += new System.EventHandler(this.PositionForm_Load);
            this.Leave += new System.EventHandler(this.PositionForm_Leave);
            this.panelUnits.ResumeLayout(false);
            this.panelUnits.PerformLayout();
            this.panelPositionView.ResumeLayout(false);
            this.panelRecording.ResumeLayout(false);
            this.panelRecording.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRecording)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
