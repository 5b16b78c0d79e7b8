/*
 * Streams, stores, plots and records samples from a motion sensor. A sampling thread pulls bytes
 * from teltanorNCP, decodes them into IMU_Data samples and appends them to one large shared array.
 * Separate loops turn that array into time-domain points, FFT spectra or tab-separated file lines.
 * Start and Start Recording both go through IMUStart, which resets the array and counters, asks
 * the device to send, and launches the sampling thread plus either the time-graph thread or the
 * FFT thread, chosen by the Domain View buttons. Every worker loop polls its own running flag and
 * sleeps between passes; CleanUpIMU clears all the flags, asks the device to stop and joins the
 * threads. Drawing always moves to the UI thread through BeginInvoke, and Load Saved Data refills
 * the same array and draws both views once.
 */
namespace JalteLio;

using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using BackendJalteLio;
using MathNet.Numerics;
using MathNet.Numerics.IntegralTransforms;
using ZedGraph;
using FourierOptions = MathNet.Numerics.IntegralTransforms.FourierOptions;

public class IMUForm : Form
    {
        /// <summary>
        /// One decoded sample. After ParseCycleData scales them, the Gyro fields hold angular
        /// velocity in degrees per second and the Axis fields hold acceleration in g. The two
        /// strings are timestamps in samplingTimestampFormat, and PacketIdx is the sample's
        /// position in the acquisition, counted from 0.
        /// </summary>
        internal struct IMU_Data
        {
            /// <summary>
            /// Host clock time of the read that delivered the sample; every sample from one read
            /// shares the same value.
            /// </summary>
            internal string ReadTime;
            /// <summary>
            /// Computed, not received: sampleThreadStartTime plus PacketIdx sample periods, so it
            /// advances about 2.404 ms per sample at 416 Hz. Loading a file leaves it empty because
            /// column 1 is not read back.
            /// </summary>
            internal string FwReadTime;
            /// <summary>
            /// Sequential index taken from the running packet count; a loaded file is rejected
            /// unless neighbouring values differ by exactly 1.
            /// </summary>
            internal int PacketIdx;
            internal double GyroX;
            internal double GyroY;
            internal double GyroZ;
            internal double AxisX;
            internal double AxisY;
            internal double AxisZ;
        }

        /// <summary>
        /// Bytes per sample: six little-endian signed 16-bit values, gyro X, Y, Z and then
        /// acceleration X, Y, Z.
        /// </summary>
        private const byte imuPacketLength = 12;
        /// <summary>
        /// Fixed rate that turns sample indices into seconds and also sets the FFT bin spacing, the
        /// computed timestamps and the "last N seconds" window; it is never read from the device.
        /// </summary>
        private const int samplingFrequency = 416;
        /// <summary>
        /// Starting capacity of the sample array and also the step by which ReadImuData grows it;
        /// 2,000,000 samples cover about 4,808 seconds, roughly 80 minutes, at 416 Hz.
        /// </summary>
        private const int initialMaxNumberOfImuPackets = 2000000;
        /// <summary>
        /// Month and day, then the time to the millisecond; the year is not included.
        /// </summary>
        private const string samplingTimestampFormat = "MM.dd HH:mm:ss.fff";
        /// <summary>
        /// Shared sample store. During acquisition the sampling thread is its only writer, and the
        /// time-graph, FFT and recording loops read the entries below
        /// totalNumberOfAccumulatedImuPackets. It is allocated on first use and cleared, not
        /// reallocated, on later starts, so any size reached by growth is kept.
        /// </summary>
        private IMU_Data[] bufferForAccumulatedImuData;
        /// <summary>
        /// Number of valid entries at the front of the store; ReadImuData advances it one entry at
        /// a time, after that entry has been copied in.
        /// </summary>
        private int totalNumberOfAccumulatedImuPackets;
        /// <summary>
        /// Draw cursor for AddNewImuDataToZedGraph: the number of samples drawn since the last
        /// start or load.
        /// </summary>
        private int indexOfLastDrawImuPacket;
        /// <summary>
        /// Index of the last sample written to the recording file, -1 before the first write;
        /// SaveNewImuPackets writes everything after it.
        /// </summary>
        private int indexOfLastSavedImuPacket;
        /// <summary>
        /// Full-scale values used in scaling: a raw count of 32767 maps to just under +2 g, and
        /// just under +250 dps for the gyro. They also fill the Information labels.
        /// </summary>
        private short accelerationRange = 2;
        private short angularVelocityRange = 250;
        /// <summary>
        /// Full path of the current recording, built from the folder and file text boxes when
        /// recording starts.
        /// </summary>
        private string recordedFile;
        /// <summary>
        /// Each worker thread pairs with a running flag that its loop checks before every pass.
        /// Clearing the flag lets the loop finish its current sleep and pass and then exit, which
        /// is what CleanUpIMU waits for.
        /// </summary>
        private Thread sampleThread;
        private bool sampleThreadRunning;
        /// <summary>
        /// Time base for FwReadTime; it is set immediately before the sampling thread starts.
        /// </summary>
        private DateTime sampleThreadStartTime;
        private Thread graphThread;
        private bool graphThreadRunning;
        private Thread fftGraphThread;
        private bool fftGraphThreadRunning;
        private Thread recordingThread;
        private bool recordingThreadRunning;
        /// <summary>
        /// Device endpoint. Nothing in this class assigns it, so it must be set before Start, Start
        /// Recording or temperature polling, which all call it directly. Only CleanUpIMU and
        /// StopReadAndDrawData check it for null.
        /// </summary>
        internal BackendTeltanorEECendpoints teltanorNCP;
        /// <summary>
        /// Child forms docked into panelSubContainer, with one shown at a time. Axis and graph-view
        /// settings are applied to both, so switching views keeps them in step.
        /// </summary>
        private IMUTimeDomainForm timeDomainForm;
        private IMUFrequencyDomainForm freqiencyDomainForm;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panelSubContainer;
        private System.Windows.Forms.Panel panelDomainView;
        private System.Windows.Forms.RadioButton radioButtonFrequencyDomain;
        private System.Windows.Forms.RadioButton radioButtonTimeDomain;
        private System.Windows.Forms.Label titleDomainView;
        private System.Windows.Forms.Label titleContainer;
        private System.Windows.Forms.Panel panelAccelerationAxis;
        private System.Windows.Forms.Label titleAccelerationAxis;
        private System.Windows.Forms.CheckBox checkBoxAccelerationAxisX;
        private System.Windows.Forms.CheckBox checkBoxAccelerationAxisZ;
        private System.Windows.Forms.CheckBox checkBoxAccelerationAxisY;
        private System.Windows.Forms.Panel panelVelocityAxis;
        private System.Windows.Forms.CheckBox checkBoxVelocityAxisZ;
        private System.Windows.Forms.CheckBox checkBoxVelocityAxisY;
        private System.Windows.Forms.CheckBox checkBoxVelocityAxisX;
        private System.Windows.Forms.Label titleVelocity;
        private System.Windows.Forms.Panel panelGraphView;
        private System.Windows.Forms.CheckBox checkBoxViewVelocityGraph;
        private System.Windows.Forms.CheckBox checkBoxGraphAccelerationView;
        private System.Windows.Forms.Label titleGraphView;
        private System.Windows.Forms.Label titleControl;
        /// <summary>
        /// ExtLabel serves as the container of the start, stop and load buttons;
        /// ShowEmphasizeBorder switches on its emphasized border.
        /// </summary>
        private ExtLabel panelControl;
        private System.Windows.Forms.Button buttonStop;
        private System.Windows.Forms.Button buttonStart;
        private System.Windows.Forms.Button buttonStartRecording;
        private System.Windows.Forms.Label titleRecording;
        private System.Windows.Forms.Panel panelRecording;
        private System.Windows.Forms.Button buttonLoadSavedData;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button buttonBrowse;
        private System.Windows.Forms.TextBox textBoxRecordedFolder;
        private System.Windows.Forms.ToolTip toolTipIMU;
        private System.Windows.Forms.TextBox textBoxRecordedFile;
        private System.Windows.Forms.Label labelRecordingFile;
        private System.Windows.Forms.Label labelRecordingFolder;
        private System.Windows.Forms.Button buttonGenerateFileName;
        private System.Windows.Forms.Panel panelAmplitudeSpectrum;
        private System.Windows.Forms.Label titleAmplitudeSpectrum;
        private System.Windows.Forms.TextBox textBoxRefreshRate;
        private System.Windows.Forms.Label labelRefreshRate;
        private System.Windows.Forms.Label labelSec;
        private System.Windows.Forms.TextBox textBoxShowFftOfLastSeconds;
        private System.Windows.Forms.RadioButton radioButtonShowFftOfLastSeconds;
        private System.Windows.Forms.RadioButton radioButtonShowFftOfAllAccumulatedData;
        private System.Windows.Forms.Label titleTemperature;
        private System.Windows.Forms.Panel panelTemperature;
        private System.Windows.Forms.Label labelTemperature;
        private System.Windows.Forms.Timer timerTemperature;
        private System.Windows.Forms.Panel panelAmplitude;
        private System.Windows.Forms.Label titleAmplitude;
        private System.Windows.Forms.RadioButton radioButtonAmpLinear;
        private System.Windows.Forms.RadioButton radioButtonAmpLog;
        private System.Windows.Forms.Button button100HzFFT;
        private System.Windows.Forms.Label titleInformation;
        private System.Windows.Forms.Panel panelInformation;
        private System.Windows.Forms.Label labelSamplingRateVal;
        private System.Windows.Forms.Label labelSamplingRate;
        private System.Windows.Forms.Label labelAccelerationRange;
        private System.Windows.Forms.Label labelAngularVelocityRange;
        private System.Windows.Forms.Label labelAccelerationRangeVal;
        private System.Windows.Forms.Label labelAngularVelocityRangeVal;
        private System.Windows.Forms.CheckBox checkBoxGenerateSyntheticSignal;
        private System.Windows.Forms.Button buttonLSB;
        private System.Windows.Forms.Button buttonRawDataStart;
        private System.Windows.Forms.Button buttonCollectRawData;

        /// <summary>
        /// The order matters. InitializeComponent creates the controls and wires their events.
        /// InitSubForms must run before InitGUI, because InitGUI checks the Time Domain button,
        /// whose handler shows and hides the child forms. FixGuiByScale then overrides the layout
        /// when the scale is 150%.
        /// </summary>
        public IMUForm()
        {
            this.InitializeComponent();
            this.InitSubForms();
            this.InitGUI();
            this.FixGuiByScale();

            // Makes sure the default recording folder exists; CreateDirectory does nothing if it
            // is already there. Load Saved Data refuses to open its dialog when this folder is
            // missing.
            Directory.CreateDirectory(this.GetRecordingFolder());
            // Temperature is polled every 2 seconds once StartReadingTemperature starts the timer;
            // the designer code leaves the interval unset.
            this.timerTemperature.Interval = 2000;
            // With the fixed ranges these labels read ±2[g] and ±250[dps].
            this.labelAccelerationRangeVal.Text = $"±{this.accelerationRange}[g]";
            this.labelAngularVelocityRangeVal.Text = $"±{this.angularVelocityRange}[dps]";

        }

        /// <summary>
        /// Switches on the emphasized border of the control-button panel.
        /// </summary>
        public void ShowEmphasizeBorder()
        {
            this.panelControl.SetEmphasizeBorder(true);
        }

        /// <summary>
        /// Gives the temperature panel its active colours, blanks the reading and starts the timer.
        /// Each tick then calls teltanorNCP.GetTemperature on the UI thread.
        /// </summary>
        public void StartReadingTemperature()
        {
            this.panelTemperature.BackColor = Globals.SecondaryPanelBackgroundColor;
            this.titleTemperature.ForeColor = Globals.TitleForgroundColor;
            this.labelTemperature.ForeColor = Globals.PanelForgroundColor;
            // Stays blank until the first tick, one full interval after the timer starts.
            this.labelTemperature.Text = "";
            if (this.timerTemperature != null)
            {
                this.timerTemperature.Start();
            }
        }

        /// <summary>
        /// Re-lays out the form when the application scale is exactly 1.5, giving every control
        /// smaller fonts, positions and sizes than the designer layout. At any other scale the
        /// InitializeComponent layout is left unchanged.
        /// </summary>
        private void FixGuiByScale()
        {
            // Exact comparison: a scale such as 1.49 or 1.75 skips this whole block.
            if (Globals.ApplicationScale == 1.5)
            {
                // The child container shrinks from 614x684 to 470x458, and the docked time and
                // frequency forms follow it.
                this.panelSubContainer.Location = new System.Drawing.Point(187, 27);
                this.panelSubContainer.Name = "panelSubContainer";
                this.panelSubContainer.Size = new System.Drawing.Size(470, 458);
                //
                // panelDomainView
                //
                this.panelDomainView.Controls.Add(this.radioButtonFrequencyDomain);
                this.panelDomainView.Controls.Add(this.radioButtonTimeDomain);
                this.panelDomainView.Location = new System.Drawing.Point(20, 27);
                this.panelDomainView.Name = "panelDomainView";
                this.panelDomainView.Size = new System.Drawing.Size(152, 60);
                // 
                // radioButtonFrequencyDomain
                // 
                this.radioButtonFrequencyDomain.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular);
                this.radioButtonFrequencyDomain.Location = new System.Drawing.Point(18, 33);
                this.radioButtonFrequencyDomain.Name = "radioButtonFrequencyDomain";
                this.radioButtonFrequencyDomain.Size = new System.Drawing.Size(115, 18);
                this.radioButtonFrequencyDomain.Text = "Frequency Domain";
                this.radioButtonFrequencyDomain.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                // 
                // radioButtonTimeDomain
                // 
                this.radioButtonTimeDomain.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular);
                this.radioButtonTimeDomain.Location = new System.Drawing.Point(18, 8);
                this.radioButtonTimeDomain.Name = "radioButtonTimeDomain";
                this.radioButtonTimeDomain.Size = new System.Drawing.Size(115, 18);
                this.radioButtonTimeDomain.Text = "Time Domain";
                this.radioButtonTimeDomain.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                this.radioButtonTimeDomain.UseVisualStyleBackColor = true;
                // 
                // titleDomainView
                // 
                this.titleDomainView.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Bold);
                this.titleDomainView.Location = new System.Drawing.Point(20, 10);
                this.titleDomainView.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
                this.titleDomainView.Name = "titleDomainView";
                this.titleDomainView.Size = new System.Drawing.Size(152, 18);
                this.titleDomainView.TabIndex = 18;
                this.titleDomainView.Text = "Domain View";
                this.titleDomainView.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                // 
                // titleContainer
                // 
                this.titleContainer.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
                this.titleContainer.ForeColor = System.Drawing.Color.Black;
                this.titleContainer.Location = new System.Drawing.Point(187, 10);
                this.titleContainer.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
                this.titleContainer.Name = "titleContainer";
                this.titleContainer.Size = new System.Drawing.Size(470, 18);
                this.titleContainer.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                // 
                // panelAccelerationAxis
                // 
                this.panelAccelerationAxis.Location = new System.Drawing.Point(20, 187);
                this.panelAccelerationAxis.Name = "panelAccelerationAxis";
                this.panelAccelerationAxis.Size = new System.Drawing.Size(152, 68);
                // 
                // checkBoxAccelerationAxisZ
                // 
                this.checkBoxAccelerationAxisZ.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular);
                this.checkBoxAccelerationAxisZ.AutoSize = true;
                // The designer has already checked these boxes, so assigning true here does not
                // raise CheckedChanged, and the axis handlers do not run again.
                this.checkBoxAccelerationAxisZ.Checked = true;
                this.checkBoxAccelerationAxisZ.CheckState = CheckState.Checked;
                this.checkBoxAccelerationAxisZ.Location = new System.Drawing.Point(23, 46);
                this.checkBoxAccelerationAxisZ.Name = "checkBoxAccelerationAxisZ";
                this.checkBoxAccelerationAxisZ.Size = new System.Drawing.Size(102, 19);
                this.checkBoxAccelerationAxisZ.Text = "Acceleration Z";
                this.checkBoxAccelerationAxisZ.UseVisualStyleBackColor = true;
                // 
                // checkBoxAccelerationAxisY
                // 
                this.checkBoxAccelerationAxisY.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular);
                this.checkBoxAccelerationAxisY.AutoSize = true;
                this.checkBoxAccelerationAxisY.Checked = true;
                this.checkBoxAccelerationAxisY.CheckState = CheckState.Checked;
                this.checkBoxAccelerationAxisY.Location = new System.Drawing.Point(23, 27);
                this.checkBoxAccelerationAxisY.Name = "checkBoxAccelerationAxisY";
                this.checkBoxAccelerationAxisY.Size = new System.Drawing.Size(102, 19);
                this.checkBoxAccelerationAxisY.TabIndex = 2;
                this.checkBoxAccelerationAxisY.Text = "Acceleration Y";
                this.checkBoxAccelerationAxisY.UseVisualStyleBackColor = true;
                // 
                // checkBoxAccelerationAxisX
                // 
                this.checkBoxAccelerationAxisX.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular);
                this.checkBoxAccelerationAxisX.AutoSize = true;
                this.checkBoxAccelerationAxisX.Checked = true;
                this.checkBoxAccelerationAxisX.CheckState = CheckState.Checked;
                this.checkBoxAccelerationAxisX.Location = new System.Drawing.Point(23, 8);
                this.checkBoxAccelerationAxisX.Name = "checkBoxAccelerationAxisX";
                this.checkBoxAccelerationAxisX.Size = new System.Drawing.Size(102, 19);
                this.checkBoxAccelerationAxisX.TabIndex = 1;
                this.checkBoxAccelerationAxisX.Text = "Acceleration X";
                this.checkBoxAccelerationAxisX.UseVisualStyleBackColor = true;
                // 
                // titleAccelerationAxis
                // 
                this.titleAccelerationAxis.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Bold);
                this.titleAccelerationAxis.Location = new System.Drawing.Point(20, 171);
                this.titleAccelerationAxis.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
                this.titleAccelerationAxis.Name = "titleAccelerationAxis";
                this.titleAccelerationAxis.Size = new System.Drawing.Size(152, 18);
                this.titleAccelerationAxis.TabIndex = 24;
                this.titleAccelerationAxis.Text = "Acceleration Axis";
                this.titleAccelerationAxis.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                // 
                // panelVelocityAxis
                // 
                this.panelVelocityAxis.Location = new System.Drawing.Point(20, 280);
                this.panelVelocityAxis.Name = "panelVelocityAxis";
                this.panelVelocityAxis.Size = new System.Drawing.Size(152, 68);
                // 
                // checkBoxVelocityAxisZ
                // 
                this.checkBoxVelocityAxisZ.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular);
                this.checkBoxVelocityAxisZ.AutoSize = true;
                this.checkBoxVelocityAxisZ.Checked = true;
                this.checkBoxVelocityAxisZ.CheckState = CheckState.Checked;
                this.checkBoxVelocityAxisZ.Location = new System.Drawing.Point(23, 46);
                this.checkBoxVelocityAxisZ.Name = "checkBoxVelocityAxisZ";
                this.checkBoxVelocityAxisZ.Size = new System.Drawing.Size(122, 19);
                this.checkBoxVelocityAxisZ.Text = "Angular Velocity Z";
                this.checkBoxVelocityAxisZ.UseVisualStyleBackColor = true;
                // 
                // checkBoxVelocityAxisY
                // 
                this.checkBoxVelocityAxisY.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular);
                this.checkBoxVelocityAxisY.AutoSize = true;
                this.checkBoxVelocityAxisY.Checked = true;
                this.checkBoxVelocityAxisY.CheckState = CheckState.Checked;
                this.checkBoxVelocityAxisY.Location = new System.Drawing.Point(23, 27);
                this.checkBoxVelocityAxisY.Name = "checkBoxVelocityAxisY";
                this.checkBoxVelocityAxisY.Size = new System.Drawing.Size(122, 19);
                this.checkBoxVelocityAxisY.TabIndex = 2;
                this.checkBoxVelocityAxisY.Text = "Angular Velocity Y";
                this.checkBoxVelocityAxisY.UseVisualStyleBackColor = true;
                // 
                // checkBoxVelocityAxisX
                // 
                this.checkBoxVelocityAxisX.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular);
                this.checkBoxVelocityAxisX.AutoSize = true;
                this.checkBoxVelocityAxisX.Checked = true;
                this.checkBoxVelocityAxisX.CheckState = CheckState.Checked;
                this.checkBoxVelocityAxisX.Location = new System.Drawing.Point(23, 8);
                this.checkBoxVelocityAxisX.Name = "checkBoxVelocityAxisX";
                this.checkBoxVelocityAxisX.Size = new System.Drawing.Size(122, 19);
                this.checkBoxVelocityAxisX.TabIndex = 1;
                this.checkBoxVelocityAxisX.Text = "Angular Velocity X";
                this.checkBoxVelocityAxisX.UseVisualStyleBackColor = true;
                // 
                // titleVelocity
                // 
                this.titleVelocity.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Bold);
                this.titleVelocity.Location = new System.Drawing.Point(20, 264);
                this.titleVelocity.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
                this.titleVelocity.Name = "titleVelocity";
                this.titleVelocity.Size = new System.Drawing.Size(152, 18);
                this.titleVelocity.TabIndex = 26;
                this.titleVelocity.Text = "Velocity Axis";
                this.titleVelocity.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                // 
                // panelGraphView
                // 
                this.panelGraphView.Location = new System.Drawing.Point(20, 112);
                this.panelGraphView.Name = "panelGraphView";
                this.panelGraphView.Size = new System.Drawing.Size(152, 50);
                // 
                // checkBoxViewVelocityGraph
                // 
                this.checkBoxViewVelocityGraph.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular);
                this.checkBoxViewVelocityGraph.AutoSize = true;
                this.checkBoxViewVelocityGraph.Checked = true;
                this.checkBoxViewVelocityGraph.CheckState = CheckState.Checked;
                this.checkBoxViewVelocityGraph.Location = new System.Drawing.Point(23, 27);
                this.checkBoxViewVelocityGraph.Name = "checkBoxViewVelocityGraph";
                this.checkBoxViewVelocityGraph.Size = new System.Drawing.Size(102, 14);
                this.checkBoxViewVelocityGraph.TabIndex = 2;
                this.checkBoxViewVelocityGraph.Text = "Velocity Graph";
                this.checkBoxViewVelocityGraph.UseVisualStyleBackColor = true;
                // 
                // checkBoxGraphAccelerationView
                // 
                this.checkBoxGraphAccelerationView.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular);
                // AutoSize is turned off for this box alone so that its fixed 120x14 size holds.
                this.checkBoxGraphAccelerationView.AutoSize = false;
                this.checkBoxGraphAccelerationView.Checked = true;
                this.checkBoxGraphAccelerationView.CheckState = CheckState.Checked;
                this.checkBoxGraphAccelerationView.Location = new System.Drawing.Point(23, 8);
                this.checkBoxGraphAccelerationView.Name = "checkBoxGraphAccelerationView";
                this.checkBoxGraphAccelerationView.Size = new System.Drawing.Size(120, 14);
                this.checkBoxGraphAccelerationView.TabIndex = 1;
                this.checkBoxGraphAccelerationView.Text = "Acceleration Graph";
                this.checkBoxGraphAccelerationView.UseVisualStyleBackColor = true;
                // 
                // titleGraphView
                // 
                this.titleGraphView.BorderStyle = BorderStyle.FixedSingle;
                this.titleGraphView.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Bold);
                this.titleGraphView.Location = new System.Drawing.Point(20, 96);
                this.titleGraphView.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
                this.titleGraphView.Name = "titleGraphView";
                this.titleGraphView.Size = new System.Drawing.Size(152, 18);
                this.titleGraphView.TabIndex = 28;
                this.titleGraphView.Text = "Graph View";
                this.titleGraphView.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                // 
                // titleControl
                // 
                this.titleControl.BorderStyle = BorderStyle.FixedSingle;
                this.titleControl.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
                // In this layout the Control, Recording, Amplitude Spectrum, Amplitude and
                // Information blocks move to a right-hand column at x = 670.
                this.titleControl.Location = new System.Drawing.Point(670, 363);
                this.titleControl.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
                this.titleControl.Name = "titleControl";
                this.titleControl.Size = new System.Drawing.Size(180, 18);
                this.titleControl.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                // 
                // panelControl
                // 
                this.panelControl.Location = new System.Drawing.Point(670, 379);
                this.panelControl.Name = "panelControl";
                this.panelControl.Size = new System.Drawing.Size(180, 106);
                // 
                // buttonLoadSavedData
                // 
                this.buttonLoadSavedData.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular);
                this.buttonLoadSavedData.Location = new System.Drawing.Point(34, 78);
                this.buttonLoadSavedData.Name = "buttonLoadSavedData";
                this.buttonLoadSavedData.Size = new System.Drawing.Size(110, 18);
                this.buttonLoadSavedData.TabIndex = 6;
                this.buttonLoadSavedData.Text = "Load Saved Data";
                this.buttonLoadSavedData.UseVisualStyleBackColor = true;
                // 
                // buttonStop
                // 
                this.buttonStop.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular);
                this.buttonStop.Location = new System.Drawing.Point(34, 50);
                this.buttonStop.Margin = new Padding(5, 3, 5, 3);
                this.buttonStop.Name = "buttonStop";
                this.buttonStop.Size = new System.Drawing.Size(110, 18);
                this.buttonStop.TabIndex = 4;
                this.buttonStop.Text = "Stop";
                this.buttonStop.UseVisualStyleBackColor = true;
                // 
                // label4
                // 
                this.label4.Location = new System.Drawing.Point(45, 60);
                this.label4.Name = "label4";
                this.label4.Size = new System.Drawing.Size(90, 18);
                // A row of underscores drawn as a separator line between the start and stop
                // buttons and the load button.
                this.label4.Text = "_______________________________";
                // 
                // buttonStartRecording
                // 
                this.buttonStartRecording.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular);
                this.buttonStartRecording.Location = new System.Drawing.Point(34, 29);
                this.buttonStartRecording.Margin = new Padding(5, 3, 5, 3);
                this.buttonStartRecording.Name = "buttonStartRecording";
                this.buttonStartRecording.Size = new System.Drawing.Size(110, 18);
                this.buttonStartRecording.Text = "Start Recording";
                this.buttonStartRecording.UseVisualStyleBackColor = true;
                // 
                // buttonStart
                // 
                this.buttonStart.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular);
                this.buttonStart.Location = new System.Drawing.Point(34, 8);
                this.buttonStart.Margin = new Padding(5, 3, 5, 3);
                this.buttonStart.Name = "buttonStart";
                this.buttonStart.Size = new System.Drawing.Size(110, 18);
                this.buttonStart.Text = "Start";
                this.buttonStart.UseVisualStyleBackColor = true;
                // 
                // titleRecording
                // 
                this.titleRecording.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Bold);
                this.titleRecording.Location = new System.Drawing.Point(670, 255);
                this.titleRecording.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
                this.titleRecording.Name = "titleRecording";
                this.titleRecording.Size = new System.Drawing.Size(180, 18);
                this.titleRecording.TabIndex = 44;
                this.titleRecording.Text = "Recording Data File";
                this.titleRecording.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                // 
                // panelRecording
                // 
                this.panelRecording.Location = new System.Drawing.Point(670, 267);
                this.panelRecording.Name = "panelRecording";
                this.panelRecording.Size = new System.Drawing.Size(180, 78);
                // 
                // buttonGenerateFileName
                // 
                this.buttonGenerateFileName.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular);
                this.buttonGenerateFileName.Location = new System.Drawing.Point(155, 55);
                this.buttonGenerateFileName.Name = "buttonGenerateFileName";
                this.buttonGenerateFileName.Size = new System.Drawing.Size(20, 14);
                this.buttonGenerateFileName.TabIndex = 11;
                this.buttonGenerateFileName.Text = "#";
                this.buttonGenerateFileName.UseVisualStyleBackColor = true;
                // 
                // textBoxRecordedFile
                // 
                this.textBoxRecordedFile.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular);
                this.textBoxRecordedFile.Location = new System.Drawing.Point(4, 55);
                this.textBoxRecordedFile.Name = "textBoxRecordedFile";
                this.textBoxRecordedFile.Size = new System.Drawing.Size(150, 16);
                // 
                // labelRecordingFile
                // 
                this.labelRecordingFile.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular);
                this.labelRecordingFile.AutoSize = true;
                this.labelRecordingFile.Location = new System.Drawing.Point(4, 43);
                this.labelRecordingFile.Name = "labelRecordingFile";
                this.labelRecordingFile.Size = new System.Drawing.Size(28, 15);
                this.labelRecordingFile.Text = "File:";
                // 
                // labelRecordingFolder
                // 
                this.labelRecordingFolder.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular);
                this.labelRecordingFolder.AutoSize = true;
                this.labelRecordingFolder.Location = new System.Drawing.Point(4, 9);
                this.labelRecordingFolder.Name = "labelRecordingFolder";
                this.labelRecordingFolder.Size = new System.Drawing.Size(43, 15);
                this.labelRecordingFolder.Text = "Folder:";
                // 
                // buttonBrowse
                // 
                this.buttonBrowse.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular);
                this.buttonBrowse.Location = new System.Drawing.Point(155, 22);
                this.buttonBrowse.Name = "buttonBrowse";
                this.buttonBrowse.Size = new System.Drawing.Size(20, 14);
                this.buttonBrowse.TabIndex = 7;
                this.buttonBrowse.Text = "...";
                this.buttonBrowse.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                this.toolTipIMU.SetToolTip(this.buttonBrowse, "Select the recording data folder");
                this.buttonBrowse.UseVisualStyleBackColor = true;
                // 
                // textBoxRecordedFolder
                // 
                this.textBoxRecordedFolder.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular);
                this.textBoxRecordedFolder.Location = new System.Drawing.Point(4, 22);
                this.textBoxRecordedFolder.Name = "textBoxRecordedFolder";
                this.textBoxRecordedFolder.Size = new System.Drawing.Size(150, 16);
                // 
                // titleAmplitudeSpectrum
                // 
                this.titleAmplitudeSpectrum.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Bold);
                this.titleAmplitudeSpectrum.Location = new System.Drawing.Point(670, 100);
                this.titleAmplitudeSpectrum.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
                this.titleAmplitudeSpectrum.Name = "titleAmplitudeSpectrum";
                this.titleAmplitudeSpectrum.Size = new System.Drawing.Size(180, 18);
                this.titleAmplitudeSpectrum.TabIndex = 45;
                this.titleAmplitudeSpectrum.Text = "Amplitude Spectrum";
                this.titleAmplitudeSpectrum.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                // 
                // panelAmplitudeSpectrum
                // 
                this.panelAmplitudeSpectrum.Location = new System.Drawing.Point(670, 117);
                this.panelAmplitudeSpectrum.Name = "panelAmplitudeSpectrum";
                this.panelAmplitudeSpectrum.Size = new System.Drawing.Size(180, 68);
                // 
                // labelSec
                // 
                this.labelSec.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular);
                this.labelSec.AutoSize = true;
                this.labelSec.Location = new System.Drawing.Point(136, 45);
                this.labelSec.Name = "labelSec";
                this.labelSec.Size = new System.Drawing.Size(24, 15);
                this.labelSec.TabIndex = 9;
                this.labelSec.Text = "sec";
                // 
                // textBoxShowFftOfLastSeconds
                // 
                this.textBoxShowFftOfLastSeconds.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular);
                this.textBoxShowFftOfLastSeconds.Location = new System.Drawing.Point(75, 45);
                this.textBoxShowFftOfLastSeconds.Name = "textBoxShowFftOfLastSeconds";
                this.textBoxShowFftOfLastSeconds.Size = new System.Drawing.Size(57, 16);
                this.textBoxShowFftOfLastSeconds.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
                // 
                // radioButtonShowFftOfLastSeconds
                // 
                this.radioButtonShowFftOfLastSeconds.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular);
                this.radioButtonShowFftOfLastSeconds.AutoSize = true;
                this.radioButtonShowFftOfLastSeconds.Location = new System.Drawing.Point(4, 45);
                this.radioButtonShowFftOfLastSeconds.Name = "radioButtonShowFftOfLastSeconds";
                this.radioButtonShowFftOfLastSeconds.Size = new System.Drawing.Size(75, 19);
                this.radioButtonShowFftOfLastSeconds.TabStop = true;
                this.radioButtonShowFftOfLastSeconds.Text = "Show last";
                this.radioButtonShowFftOfLastSeconds.UseVisualStyleBackColor = true;
                // 
                // radioButtonShowFftOfAllAccumulatedData
                // 
                this.radioButtonShowFftOfAllAccumulatedData.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular);
                this.radioButtonShowFftOfAllAccumulatedData.AutoSize = true;
                this.radioButtonShowFftOfAllAccumulatedData.Location = new System.Drawing.Point(4, 25);
                this.radioButtonShowFftOfAllAccumulatedData.Name = "radioButtonShowFftOfAllAccumulatedData";
                this.radioButtonShowFftOfAllAccumulatedData.Size = new System.Drawing.Size(167, 19);
                this.radioButtonShowFftOfAllAccumulatedData.Text = "Show all accumulated data";
                this.radioButtonShowFftOfAllAccumulatedData.UseVisualStyleBackColor = true;
                // 
                // textBoxRefreshRate
                // 
                this.textBoxRefreshRate.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular);
                this.textBoxRefreshRate.Location = new System.Drawing.Point(119, 7);
                this.textBoxRefreshRate.Name = "textBoxRefreshRate";
                this.textBoxRefreshRate.Size = new System.Drawing.Size(55, 16);
                this.textBoxRefreshRate.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
                // 
                // labelRefreshRate
                // 
                this.labelRefreshRate.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular);
                this.labelRefreshRate.AutoSize = true;
                this.labelRefreshRate.Location = new System.Drawing.Point(4, 7);
                this.labelRefreshRate.Name = "labelRefreshRate";
                this.labelRefreshRate.Size = new System.Drawing.Size(111, 15);
                this.labelRefreshRate.Text = "Refresh rate [msec]:";
                // 
                // titleTemperature
                // 
                this.titleTemperature.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Bold);
                this.titleTemperature.Location = new System.Drawing.Point(20, 431);
                this.titleTemperature.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
                this.titleTemperature.Name = "titleTemperature";
                this.titleTemperature.Size = new System.Drawing.Size(152, 18);
                this.titleTemperature.TabIndex = 47;
                this.titleTemperature.Text = "Temperature";
                this.titleTemperature.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                // 
                // panelTemperature
                // 
                this.panelTemperature.BorderStyle = BorderStyle.FixedSingle;
                this.panelTemperature.Controls.Add(this.labelTemperature);
                this.panelTemperature.Location = new System.Drawing.Point(20, 448);
                this.panelTemperature.Name = "panelTemperature";
                this.panelTemperature.Size = new System.Drawing.Size(152, 36);
                // 
                // labelTemperature
                // 
                this.labelTemperature.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular);
                this.labelTemperature.BorderStyle = BorderStyle.FixedSingle;
                this.labelTemperature.Location = new System.Drawing.Point(45, 10);
                this.labelTemperature.Name = "labelTemperature";
                this.labelTemperature.Size = new System.Drawing.Size(60, 16);
                this.labelTemperature.TabIndex = 3;
                this.labelTemperature.Text = "-";
                this.labelTemperature.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                // 
                // panelAmplitude
                // 
                this.panelAmplitude.Location = new System.Drawing.Point(670, 209);
                this.panelAmplitude.Name = "panelAmplitude";
                this.panelAmplitude.Size = new System.Drawing.Size(180, 39);
                // 
                // radioButtonAmpLinear
                // 
                this.radioButtonAmpLinear.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular);
                this.radioButtonAmpLinear.AutoSize = true;
                this.radioButtonAmpLinear.Location = new System.Drawing.Point(100, 9);
                this.radioButtonAmpLinear.Name = "radioButtonAmpLinear";
                this.radioButtonAmpLinear.Size = new System.Drawing.Size(57, 19);
                this.radioButtonAmpLinear.TabIndex = 1;
                this.radioButtonAmpLinear.TabStop = true;
                this.radioButtonAmpLinear.Text = "Linear";
                this.radioButtonAmpLinear.UseVisualStyleBackColor = true;
                // 
                // radioButtonAmpLog
                // 
                this.radioButtonAmpLog.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular);
                this.radioButtonAmpLog.AutoSize = true;
                this.radioButtonAmpLog.Location = new System.Drawing.Point(40, 9);
                this.radioButtonAmpLog.Name = "radioButtonAmpLog";
                this.radioButtonAmpLog.Size = new System.Drawing.Size(45, 19);
                this.radioButtonAmpLog.TabIndex = 0;
                this.radioButtonAmpLog.TabStop = true;
                this.radioButtonAmpLog.Text = "Log";
                this.radioButtonAmpLog.UseVisualStyleBackColor = true;
                // 
                // titleAmplitude
                // 
                this.titleAmplitude.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Bold);
                this.titleAmplitude.Location = new System.Drawing.Point(670, 192);
                this.titleAmplitude.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
                this.titleAmplitude.Name = "titleAmplitude";
                this.titleAmplitude.Size = new System.Drawing.Size(180, 18);
                this.titleAmplitude.Text = "Amplitude";
                this.titleAmplitude.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                // 
                // button100HzFFT
                // 
                this.button100HzFFT.Location = new System.Drawing.Point(40, 582);
                this.button100HzFFT.Name = "button100HzFFT";
                this.button100HzFFT.Size = new System.Drawing.Size(75, 23);
                this.button100HzFFT.TabIndex = 53;
                this.button100HzFFT.Text = "100 Hz FFT";
                this.button100HzFFT.UseVisualStyleBackColor = true;
                this.button100HzFFT.Visible = false;
                // 
                // titleInformation
                // 
                this.titleInformation.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Bold);
                this.titleInformation.Location = new System.Drawing.Point(670, 10);
                this.titleInformation.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
                this.titleInformation.Name = "titleInformation";
                this.titleInformation.Size = new System.Drawing.Size(180, 18);
                this.titleInformation.Text = "Information";
                this.titleInformation.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                // 
                // panelInformation
                // 
                this.panelInformation.Location = new System.Drawing.Point(670, 27);
                this.panelInformation.Name = "panelInformation";
                this.panelInformation.Size = new System.Drawing.Size(180, 66);
                // 
                // labelAngularVelocityRangeVal
                // 
                this.labelAngularVelocityRangeVal.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular);
                this.labelAngularVelocityRangeVal.Location = new System.Drawing.Point(119, 45);
                this.labelAngularVelocityRangeVal.Name = "labelAngularVelocityRangeVal";
                this.labelAngularVelocityRangeVal.Size = new System.Drawing.Size(55, 16);
                this.labelAngularVelocityRangeVal.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                // 
                // labelAccelerationRangeVal
                // 
                this.labelAccelerationRangeVal.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular);
                this.labelAccelerationRangeVal.Location = new System.Drawing.Point(119, 24);
                this.labelAccelerationRangeVal.Name = "labelAccelerationRangeVal";
                this.labelAccelerationRangeVal.Size = new System.Drawing.Size(55, 16);
                this.labelAccelerationRangeVal.TabIndex = 54;
                this.labelAccelerationRangeVal.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                // 
                // labelAngularVelocityRange
                // 
                this.labelAngularVelocityRange.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular);
                this.labelAngularVelocityRange.AutoSize = true;
                this.labelAngularVelocityRange.Location = new System.Drawing.Point(4, 47);
                this.labelAngularVelocityRange.Name = "labelAngularVelocityRange";
                this.labelAngularVelocityRange.Size = new System.Drawing.Size(132, 15);
                this.labelAngularVelocityRange.TabIndex = 53;
                this.labelAngularVelocityRange.Text = "Angular Velocity Range:";
                // 
                // labelAccelerationRange
                // 
                this.labelAccelerationRange.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular);
                this.labelAccelerationRange.AutoSize = true;
                this.labelAccelerationRange.Location = new System.Drawing.Point(4, 26);
                this.labelAccelerationRange.Name = "labelAccelerationRange";
                this.labelAccelerationRange.Size = new System.Drawing.Size(112, 15);
                this.labelAccelerationRange.TabIndex = 52;
                this.labelAccelerationRange.Text = "Acceleration Range:";
                // 
                // labelSamplingRateVal
                // 
                this.labelSamplingRateVal.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular);
                this.labelSamplingRateVal.BorderStyle = BorderStyle.FixedSingle;
                this.labelSamplingRateVal.Location = new System.Drawing.Point(119, 5);
                this.labelSamplingRateVal.Name = "labelSamplingRateVal";
                this.labelSamplingRateVal.Size = new System.Drawing.Size(55, 16);
                this.labelSamplingRateVal.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                // 
                // labelSamplingRate
                // 
                this.labelSamplingRate.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular);
                this.labelSamplingRate.AutoSize = true;
                this.labelSamplingRate.Location = new System.Drawing.Point(4, 9);
                this.labelSamplingRate.Name = "labelSamplingRate";
                this.labelSamplingRate.Size = new System.Drawing.Size(86, 15);
                this.labelSamplingRate.TabIndex = 11;
                this.labelSamplingRate.Text = "Sampling Rate:";
                // 
                // checkBoxGenerateSyntheticSignal
                // 
                this.checkBoxGenerateSyntheticSignal.AutoSize = true;
                this.checkBoxGenerateSyntheticSignal.Location = new System.Drawing.Point(40, 611);
                this.checkBoxGenerateSyntheticSignal.Name = "checkBoxGenerateSyntheticSignal";
                this.checkBoxGenerateSyntheticSignal.Size = new System.Drawing.Size(149, 19);
                this.checkBoxGenerateSyntheticSignal.TabIndex = 4;
                this.checkBoxGenerateSyntheticSignal.Text = "Syntethic signal for FFT";
                this.checkBoxGenerateSyntheticSignal.UseVisualStyleBackColor = true;
                this.checkBoxGenerateSyntheticSignal.Visible = false;
                // 
                // buttonRawDataStart
                // 
                this.buttonRawDataStart.Location = new System.Drawing.Point(20, 543);
                this.buttonRawDataStart.Name = "buttonRawDataStart";
                this.buttonRawDataStart.Size = new System.Drawing.Size(75, 23);
                this.buttonRawDataStart.TabIndex = 56;
                this.buttonRawDataStart.Text = "Raw data";
                this.buttonRawDataStart.UseVisualStyleBackColor = true;
                this.buttonRawDataStart.Visible = false;
                // 
                // buttonCollectRawData
                // 
                this.buttonCollectRawData.Location = new System.Drawing.Point(197, 741);
                this.buttonCollectRawData.Name = "buttonCollectRawData";
                this.buttonCollectRawData.Size = new System.Drawing.Size(106, 23);
                this.buttonCollectRawData.TabIndex = 57;
                this.buttonCollectRawData.Text = "Collect Raw data";
                this.buttonCollectRawData.UseVisualStyleBackColor = true;
                this.buttonCollectRawData.Visible = false;
                // 
                // IMUForm
                // 
                this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
                this.ClientSize = new System.Drawing.Size(1347, 785);
            }
        }

        /// <summary>
        /// Stops the timer, greys out the temperature panel and resets the reading to "-". It runs
        /// before each acquisition starts and from StopReadAndDrawData.
        /// </summary>
        private void StopReadingTemperature()
        {
            if (this.timerTemperature != null)
            {
                this.timerTemperature.Stop();
            }
            this.panelTemperature.BackColor = Globals.PanelBackgroundColor;
            this.titleTemperature.ForeColor = Color.DarkGray;
            this.labelTemperature.ForeColor = Color.DarkGray;
            this.labelTemperature.Text = "-";
        }

        /// <summary>
        /// Embeds both child forms in panelSubContainer. TopLevel must be false before a Form can
        /// be added as a child control, and Fill docking makes each form cover the container. Both
        /// start hidden; the domain radio handlers decide which one shows.
        /// </summary>
        private void InitSubForms()
        {
            //
            // Time Domain Form
            //
            this.timeDomainForm = new IMUTimeDomainForm();
            this.timeDomainForm.TopLevel = false;
            this.panelSubContainer.Controls.Add(this.timeDomainForm);
            this.timeDomainForm.FormBorderStyle = FormBorderStyle.None;
            this.timeDomainForm.Dock = System.Windows.Forms.DockStyle.Fill;
            this.timeDomainForm.Hide();
            
            //
            // Frequency Domain Form
            //
            this.freqiencyDomainForm = new IMUFrequencyDomainForm();
            this.freqiencyDomainForm.TopLevel = false;
            this.panelSubContainer.Controls.Add(this.freqiencyDomainForm);
            this.freqiencyDomainForm.FormBorderStyle = FormBorderStyle.None;
            this.freqiencyDomainForm.Dock = System.Windows.Forms.DockStyle.Fill;
            this.freqiencyDomainForm.Hide();
        }

        /// <summary>
        /// Applies the theme colours and sets starting values. Checking Time Domain fires its
        /// handler, which shows the time-domain form and greys the spectrum controls. The spectrum
        /// defaults to a 500 ms refresh over the last 10 seconds, Log amplitude is selected, and
        /// Stop starts disabled because nothing is running.
        /// </summary>
        private void InitGUI()
        {

            this.BackColor = Globals.PanelBackgroundColor;

            this.panelControl.BackColor = Globals.SecondaryPanelBackgroundColor;
            this.panelRecording.BackColor = Globals.SecondaryPanelBackgroundColor;

            this.panelSubContainer.BackColor = Globals.SecondaryPanelBackgroundColor;
            this.panelDomainView.BackColor = Globals.SecondaryPanelBackgroundColor;
            this.panelAccelerationAxis.BackColor = Globals.SecondaryPanelBackgroundColor;
            this.panelVelocityAxis.BackColor = Globals.SecondaryPanelBackgroundColor;

            this.panelGraphView.BackColor = Globals.SecondaryPanelBackgroundColor;
            this.panelInformation.BackColor = Globals.SecondaryPanelBackgroundColor;
            this.panelTemperature.BackColor = Globals.SecondaryPanelBackgroundColor;

            this.titleContainer.Text = "";   

            //
            // init domain view
            //
            this.radioButtonTimeDomain.Checked = true;
            // PerformClick on a radio button that is already checked does not change Checked, so
            // the handler has already run from the line above.
            this.radioButtonTimeDomain.PerformClick();

            this.textBoxRecordedFolder.Text = "";

            this.buttonStop.Enabled = false;
            this.panelDomainView.Enabled = true;

            this.textBoxRefreshRate.Text = "500";
            this.textBoxShowFftOfLastSeconds.Text = "10";
            // Also unchecks "Show all accumulated data", because the two buttons share a panel.
            this.radioButtonShowFftOfLastSeconds.Checked = true;

            this.EnableAmplitudeSpectrum(false);
            this.EnableAmplitude(false);
            // Checking Log runs its handler, which puts the spectrum y-axis on a log scale from
            // the start.
            this.radioButtonAmpLog.Checked = true;

            // Replaces the designer's placeholder text with "416 Hz".
            this.labelSamplingRateVal.Text = $"{samplingFrequency} Hz";

            this.titleTemperature.Text = "Temperature (°c)";

        }

        /// <summary>
        /// Runs on both checking and unchecking, because CheckedChanged fires for either change and
        /// the handler does not test Checked. It clears the FFT loop's flag, shows the time-domain
        /// form and greys out the spectrum controls. It starts a time-graph thread only when
        /// sampling is running and no graph thread is active.
        /// </summary>
        private void radioButtonTimeDomain_CheckedChanged(object sender, EventArgs e)
        {
            // The FFT thread is not joined; it leaves its loop after its current sleep and pass.
            this.fftGraphThreadRunning = false;
            this.titleContainer.Text = "Time Domain";
            this.timeDomainForm.Show();
            this.freqiencyDomainForm.Hide();
            //
            // amplitude spectrum
            //
            this.EnableAmplitudeSpectrum(false);
            //
            // amplitude
            //
            this.EnableAmplitude(false);

            // sampleThreadRunning is false at construction, so the call made from InitGUI only
            // sets up the view.
            if (this.sampleThreadRunning && !this.graphThreadRunning)
            {
                this.graphThread = this.CreateImuGraphThread();
                this.graphThreadRunning = true;
                this.graphThread.Start();
            }
        }

        /// <summary>
        /// Mirror of the time-domain handler for the spectrum view. It clears the time-graph flag
        /// and enables the spectrum and amplitude controls, and it also runs on both checking and
        /// unchecking.
        /// </summary>
        private void radioButtonFrequencyDomain_CheckedChanged(object sender, EventArgs e)
        {
            this.graphThreadRunning = false;
            this.titleContainer.Text = "Frequency Domain";
            this.freqiencyDomainForm.Show();
            this.timeDomainForm.Hide();
            //
            // amplitude spectrum
            //
            this.EnableAmplitudeSpectrum(true);
            //
            // amplitude
            //
            this.EnableAmplitude(true);

            if (this.sampleThreadRunning && !this.fftGraphThreadRunning)
            {
                this.CreateFftThread();
                this.fftGraphThreadRunning = true;
                this.fftGraphThread.Start();
            }

            // Ends with the full stop path, which clears every worker flag, asks the device to
            // stop, re-enables Start and restarts temperature polling, so acquisition is stopped
            // once this handler returns.
            this.ButtonStopClicked();

        }

        /// <summary>
        /// Shows a modal error that names the axis group, for example "At least one Velocity axis
        /// must be selected."
        /// </summary>
        private void ShowAxisErrorMsg(string axisName)
        {
            MessageBox.Show("At least one " + axisName + " axis must be selected.", Globals.ApplicationName + " Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
        
        /// <summary>
        /// Keeps at least one acceleration axis selected. If X is unchecked while Y and Z are
        /// already unchecked, the message appears and X is set back to checked. That assignment
        /// re-enters this handler with X checked, which applies visibility true and redraws; the
        /// outer call then returns without touching the graphs.
        /// </summary>
        private void checkBoxAccelerationAxisX_CheckedChanged(object sender, EventArgs e)
        {
            if (!this.checkBoxAccelerationAxisX.Checked && !this.checkBoxAccelerationAxisY.Checked && !this.checkBoxAccelerationAxisZ.Checked)
            {
                this.ShowAxisErrorMsg("Acceleration");
                this.checkBoxAccelerationAxisX.Checked = true;
                return;
            }

            // The same visibility goes to both child forms so a hidden axis stays hidden after
            // switching views; both graphs are then redrawn.
            this.timeDomainForm.SetAccelerationXVisibility(((CheckBox)sender).Checked);
            this.freqiencyDomainForm.SetAccelerationXVisibility(((CheckBox)sender).Checked);
            this.timeDomainForm.RedrawAccelerationGraph();
            this.freqiencyDomainForm.RedrawAccelerationGraph();
        }

        /// <summary>
        /// Same rule as the X handler, applied to acceleration Y.
        /// </summary>
        private void checkBoxAccelerationAxisY_CheckedChanged(object sender, EventArgs e)
        {
            if (!this.checkBoxAccelerationAxisX.Checked && !this.checkBoxAccelerationAxisY.Checked && !this.checkBoxAccelerationAxisZ.Checked)
            {
                this.ShowAxisErrorMsg("Acceleration");
                this.checkBoxAccelerationAxisY.Checked = true;
                return;
            }
            this.timeDomainForm.SetAccelerationYVisibility(((CheckBox)sender).Checked);
            this.freqiencyDomainForm.SetAccelerationYVisibility(((CheckBox)sender).Checked);
            this.timeDomainForm.RedrawAccelerationGraph();
            this.freqiencyDomainForm.RedrawAccelerationGraph();
        }

        /// <summary>
        /// Same rule, applied to acceleration Z.
        /// </summary>
        private void checkBoxAccelerationAxisZ_CheckedChanged(object sender, EventArgs e)
        {
            if (!this.checkBoxAccelerationAxisX.Checked && !this.checkBoxAccelerationAxisY.Checked && !this.checkBoxAccelerationAxisZ.Checked)
            {
                this.ShowAxisErrorMsg("Acceleration");
                this.checkBoxAccelerationAxisZ.Checked = true;
                return;
            }

            this.timeDomainForm.SetAccelerationZVisibility(((CheckBox)sender).Checked);
            this.freqiencyDomainForm.SetAccelerationZVisibility(((CheckBox)sender).Checked);
            this.timeDomainForm.RedrawAccelerationGraph();
            this.freqiencyDomainForm.RedrawAccelerationGraph();
        }

        /// <summary>
        /// The three velocity handlers repeat the acceleration rule for the gyro series: the last
        /// checked box cannot be cleared.
        /// </summary>
        private void checkBoxVelocityAxisX_CheckedChanged(object sender, EventArgs e)
        {
            if (!this.checkBoxVelocityAxisX.Checked && !this.checkBoxVelocityAxisY.Checked && !this.checkBoxVelocityAxisZ.Checked)
            {
                this.ShowAxisErrorMsg("Velocity");
                this.checkBoxVelocityAxisX.Checked = true;
                return;
            }

            this.timeDomainForm.SetVelocityXVisibility(((CheckBox)sender).Checked);
            this.freqiencyDomainForm.SetVelocityXVisibility(((CheckBox)sender).Checked);
            this.timeDomainForm.RedrawVelocityGraph();
            this.freqiencyDomainForm.RedrawVelocityGraph();
        }

        private void checkBoxVelocityAxisY_CheckedChanged(object sender, EventArgs e)
        {
            if (!this.checkBoxVelocityAxisX.Checked && !this.checkBoxVelocityAxisY.Checked && !this.checkBoxVelocityAxisZ.Checked)
            {
                this.ShowAxisErrorMsg("Velocity");
                this.checkBoxVelocityAxisY.Checked = true;
                return;
            }
            this.timeDomainForm.SetVelocityYVisibility(((CheckBox)sender).Checked);
            this.freqiencyDomainForm.SetVelocityYVisibility(((CheckBox)sender).Checked);
            this.timeDomainForm.RedrawVelocityGraph();
            this.freqiencyDomainForm.RedrawVelocityGraph();
        }

        private void checkBoxVelocityAxisZ_CheckedChanged(object sender, EventArgs e)
        {
            if (!this.checkBoxVelocityAxisX.Checked && !this.checkBoxVelocityAxisY.Checked && !this.checkBoxVelocityAxisZ.Checked)
            {
                this.ShowAxisErrorMsg("Velocity");
                this.checkBoxVelocityAxisZ.Checked = true;
                return;
            }

            this.timeDomainForm.SetVelocityZVisibility(((CheckBox)sender).Checked);
            this.freqiencyDomainForm.SetVelocityZVisibility(((CheckBox)sender).Checked);
            this.timeDomainForm.RedrawVelocityGraph();
            this.freqiencyDomainForm.RedrawVelocityGraph();
        }

        /// <summary>
        /// Public stop that halts temperature polling and, when a device endpoint exists, tears
        /// down acquisition. Unlike the Stop button, it does not restart the temperature timer.
        /// </summary>
        public void StopReadAndDrawData()
        {
            this.StopReadingTemperature();
            if (this.teltanorNCP != null)
            {
                this.CleanUpIMU();
            }
        }

        /// <summary>
        /// Starts a live acquisition without recording. Start, Start Recording and the domain
        /// selector are disabled first so a second start cannot begin while threads run. The
        /// temperature timer is halted for the whole acquisition, and Stop is enabled only after
        /// IMUStart returns.
        /// </summary>
        private void buttonStart_Click(object sender, EventArgs e)
        {
            // Restores the acceleration titles, which Load Saved Data marks as "{Recorded}".
            this.timeDomainForm.zedGraphImuAcceleration.GraphPane.Title.Text = "Acceleration";
            this.freqiencyDomainForm.zedGraphImuAcceleration.GraphPane.Title.Text = "Acceleration";
            this.buttonStart.Enabled = false;
            this.buttonStartRecording.Enabled = false;
            this.panelDomainView.Enabled = false;
            this.StopReadingTemperature();

            this.IMUStart();
            this.buttonStop.Enabled = true;
        }

        /// <summary>
        /// Resets the sample store and launches acquisition in a fixed order. Counters are reset
        /// before the device is asked to send, and the start time is taken just before the sampling
        /// thread starts, so computed timestamps begin there. Graphs are cleared before any drawing
        /// thread can add points, and one drawing thread is launched for the selected domain.
        /// </summary>
        private void IMUStart()
        {
            // Raises the whole process to High priority while streaming; CleanUpIMU sets it back
            // to Normal.
            Process.GetCurrentProcess().PriorityClass = ProcessPriorityClass.High;

            if (this.bufferForAccumulatedImuData == null)
            {
                // 2,000,000 entries of at least 68 bytes each on a 64-bit process, so at least 136
                // MB is allocated at once.
                this.bufferForAccumulatedImuData = new IMU_Data[initialMaxNumberOfImuPackets];
            }
            else
            {
                // Reuse keeps the current length, including any growth from an earlier run, and
                // resets old samples to their defaults.
                Array.Clear(this.bufferForAccumulatedImuData, 0, this.bufferForAccumulatedImuData.Length);
            }
            this.totalNumberOfAccumulatedImuPackets = 0;
            // 0 makes the next AddNewImuDataToZedGraph start drawing from sample 0.
            this.indexOfLastDrawImuPacket = 0;

            // indexOfLastSavedImuPacket is not reset here; only the recording start resets it.
            this.teltanorNCP.StartSendingIMUData();

            // The thread is created first and its flag set before Start, so the loop's first check
            // already sees true.
            this.sampleThread = this.CreateSampleThread();
            this.sampleThreadRunning = true;
            this.sampleThreadStartTime = DateTime.Now;
            this.sampleThread.Start();

            // Each graph is cleared and then redrawn so the empty state shows before new points
            // arrive.
            this.timeDomainForm.ClearAccelerationGraph();
            this.timeDomainForm.RedrawAccelerationGraph();
            this.timeDomainForm.ClearVelocityGraph();
            this.timeDomainForm.RedrawVelocityGraph();

            this.freqiencyDomainForm.ClearGraphs();
            this.freqiencyDomainForm.RedrawAccelerationGraph();
            this.freqiencyDomainForm.RedrawVelocityGraph();

            // Both buttons are tested, but they are exclusive, so only one drawing thread starts.
            if (this.radioButtonTimeDomain.Checked)
            {
                this.graphThread = this.CreateImuGraphThread();
                this.graphThreadRunning = true;
                this.graphThread.Start();
            }

            if (this.radioButtonFrequencyDomain.Checked)
            {
                this.CreateFftThread();
                this.fftGraphThreadRunning = true;
                this.fftGraphThread.Start();
            }
        }


        /// <summary>
        /// Stops all acquisition work. The flags are cleared first so every loop exits at its next
        /// check, and the device stop request is wrapped so that a failure there does not skip the
        /// joins. Each live thread gets up to 500 ms to finish, and the recording thread as long as
        /// its last pass takes. The handles are then dropped, and the process priority and buttons
        /// are restored.
        /// </summary>
        internal void CleanUpIMU()
        {
            // Each loop tests its flag after sleeping, so a thread ends within one sleep plus one
            // pass.
            this.sampleThreadRunning = false;
            this.graphThreadRunning = false;
            this.fftGraphThreadRunning = false;
            this.recordingThreadRunning = false;

            //
            // Ask the device to stop sending IMU data
            //
            try
            {
                // The null-conditional call means a form whose endpoint was never set can still be
                // cleaned up.
                this.teltanorNCP?.StopSendingIMUData();
            }
            catch
            {
            }
            //
            // Wait for tasks to complete
            if (this.sampleThread != null && this.sampleThread.IsAlive)
            {
                // Join returns after 500 ms even if the thread is still running.
                this.sampleThread.Join(500);
            }
            if (this.graphThread != null && this.graphThread.IsAlive)
            {
                this.graphThread.Join(500);
            }
            if (this.fftGraphThread != null && this.fftGraphThread.IsAlive)
            {
                this.fftGraphThread.Join(500);
            }
            if (this.recordingThread != null && this.recordingThread.IsAlive)
            {
                // The recording loop sleeps 1000 ms per pass and ends after one more save pass; it
                // is waited for, so a recording started next cannot find it still running.
                this.recordingThread.Join();
            }
            //
            // Clear thread handles
            //
            this.sampleThread = null;
            this.graphThread = null;
            this.fftGraphThread = null;
            this.recordingThread = null;

            // Returns the process to Normal, the level before IMUStart raised it.
            Process.GetCurrentProcess().PriorityClass = ProcessPriorityClass.Normal;

            this.buttonStop.Enabled = false;
            this.panelDomainView.Enabled = true;
            this.buttonStart.Enabled = true;
            this.buttonStartRecording.Enabled = true;
        }

        /// <summary>
        /// Stop-button path: tears down acquisition and then restarts temperature polling, which
        /// StopReadAndDrawData does not do.
        /// </summary>
        private void ButtonStopClicked()
        {
            this.CleanUpIMU();
            this.buttonStop.Enabled = false;
            this.buttonStart.Enabled = true;
            this.buttonStartRecording.Enabled = true;
            this.panelDomainView.Enabled = true;
            this.StartReadingTemperature();
        }

        private void buttonStop_Click(object sender, EventArgs e)
        {
            this.ButtonStopClicked();
        }

        /// <summary>
        /// Decodes a block of 12-byte packets into samples. Each value is two bytes, low byte
        /// first; they are combined into an int and cast to short so the top bit becomes the sign,
        /// then multiplied by range / 32768. Bytes 0x00 0x40 give 16384, which is 125 dps on a gyro
        /// field. Bytes 0x00 0xC0 give 49152, which wraps to -16384, or -1 g on an acceleration
        /// field. Trailing bytes short of a full packet are ignored.
        /// </summary>
        private IMU_Data[] ParseCycleData(byte[] cycleData)
        {
            var numberOfSamples = cycleData.Length / imuPacketLength;

            // About 0.00763 dps per count for the ±250 range.
            double dpsScale = this.angularVelocityRange / Math.Pow(2, 15);
            // About 0.000061 g per count for the ±2 range.
            double accelScale = this.accelerationRange / Math.Pow(2, 15);
            
            IMU_Data[] dataSamples = new IMU_Data[numberOfSamples];
            for (int sampleIndex = 0; sampleIndex < numberOfSamples; sampleIndex++)
            {
                var offset = sampleIndex * imuPacketLength;

                // Gyro values occupy bytes 0 to 5 of the packet and acceleration values bytes 6 to
                // 11.
                dataSamples[sampleIndex].GyroX = (short)(cycleData[offset] | (cycleData[offset + 1] << 8)) * dpsScale;
                dataSamples[sampleIndex].GyroY = (short)(cycleData[offset + 2] | (cycleData[offset + 3] << 8)) * dpsScale;
                dataSamples[sampleIndex].GyroZ = (short)(cycleData[offset + 4] | (cycleData[offset + 5] << 8)) * dpsScale;

                dataSamples[sampleIndex].AxisX = (short)(cycleData[offset + 6] | (cycleData[offset + 7] << 8)) * accelScale;
                dataSamples[sampleIndex].AxisY = (short)(cycleData[offset + 8] | (cycleData[offset + 9] << 8)) * accelScale;
                dataSamples[sampleIndex].AxisZ = (short)(cycleData[offset + 10] | (cycleData[offset + 11] << 8)) * accelScale;
            }

            return dataSamples;
        }

        /// <summary>
        /// Builds, but does not start, the reader loop, which drains the waiting complete packets
        /// every 100 ms. At 416 Hz a 100 ms gap collects about 41 or 42 samples, roughly 500 bytes,
        /// per pass.
        /// </summary>
        private Thread CreateSampleThread()
        {
            return new Thread(() =>
            {
                while (this.sampleThreadRunning)
                {
                    Thread.Sleep(100);
                    this.ReadImuData();
                }
            });
        }

        /// <summary>
        /// Moves all complete packets from the device into the sample store. It asks how many bytes
        /// are waiting, rounds down to whole packets, reads exactly that many and decodes them. It
        /// then grows the store if needed and appends each sample with its timestamps. With 30
        /// bytes waiting, 24 are read as 2 samples and 6 stay for the next pass; with fewer than
        /// 12, nothing is read.
        /// </summary>
        private void ReadImuData()
        {
            DateTime thisDateTime = DateTime.Now;
            // Taken once per call, so every sample in this batch gets the same ReadTime.
            string readTime = thisDateTime.ToString(samplingTimestampFormat);

            byte[] cycleBytes = null;
            var totalExistingBytes = this.teltanorNCP.BytesToRead();
            if (totalExistingBytes < imuPacketLength)
            {
                return;
            }
            // Integer division drops a partial packet: (30 / 12) * 12 = 24.
            var bytesInBufferToRead = (totalExistingBytes / imuPacketLength) * imuPacketLength;
            cycleBytes = this.teltanorNCP.ReadExistingBytes(bytesInBufferToRead);
            IMU_Data[] dataSamples = this.ParseCycleData(cycleBytes);

            // Slots needed after this batch, compared with the store's length to decide on growth.
            var totalNumberOfPacketsAfterAddingCurrentData = (this.totalNumberOfAccumulatedImuPackets + dataSamples.Length);
            try
            {
                // Grows by one step of 2,000,000 entries when the batch would not fit.
                // Array.Resize copies the existing samples into the larger array and replaces the
                // field.
                if (totalNumberOfPacketsAfterAddingCurrentData > this.bufferForAccumulatedImuData.Length)
                {
                    Array.Resize(ref this.bufferForAccumulatedImuData, this.bufferForAccumulatedImuData.Length + initialMaxNumberOfImuPackets);
                }
            }
            catch (Exception exc)
            {
                // If resizing throws, the device is asked to stop sending, the exception text is
                // shown and the batch, which does not fit, is dropped.
                this.teltanorNCP.StopSendingIMUData();
                MessageBox.Show(exc.Message);
                return;
            }
            // i walks the decoded batch while j walks the store from its first free slot.
            for (int i = 0, j = this.totalNumberOfAccumulatedImuPackets; i < dataSamples.Length; i++, j++)
            {
                this.bufferForAccumulatedImuData[j] = dataSamples[i];
                this.bufferForAccumulatedImuData[j].ReadTime = readTime;
                // Post-increment: the sample receives the current count as its PacketIdx and the
                // count then grows by one, so live indices run 0, 1, 2 with no gaps.
                this.bufferForAccumulatedImuData[j].PacketIdx = this.totalNumberOfAccumulatedImuPackets++;
                // Offset in milliseconds from the start time: 1000 / 416 ≈ 2.404 ms per sample.
                // Sample 416 is therefore stamped exactly 1 second after sampleThreadStartTime,
                // whenever its bytes actually arrived.
                var offset = 1000.0d / samplingFrequency * this.bufferForAccumulatedImuData[j].PacketIdx;
                var firmwareThisDateTime = this.sampleThreadStartTime.AddMilliseconds(offset);
                this.bufferForAccumulatedImuData[j].FwReadTime = firmwareThisDateTime.ToString(samplingTimestampFormat);
            }
        }

        /// <summary>
        /// Builds the time-graph loop, which every 100 ms queues AddNewImuDataToZedGraph onto the
        /// UI thread with BeginInvoke and does not wait for it. As a background thread it cannot
        /// keep the process alive. It exits when its flag clears, when the form has no handle or is
        /// disposed, or when BeginInvoke throws InvalidOperationException.
        /// </summary>
        private Thread CreateImuGraphThread()
        {
            return new Thread(() =>
            {
                while (this.graphThreadRunning)
                {
                    Thread.Sleep(100);
                    // If the form is closing, exit loop to allow thread join.
                    if (!this.IsHandleCreated || this.IsDisposed) 
                        break;
                    try
                    {
                        // The disposed check is repeated inside the queued call because the form
                        // can be disposed between queuing and execution.
                        this.BeginInvoke((MethodInvoker)(() => { if (!this.IsDisposed) this.AddNewImuDataToZedGraph(); }));
                    }
                    catch (InvalidOperationException) { break; }
                }
            })
            {
                IsBackground = true
            };
        }

        /// <summary>
        /// Runs on the UI thread, appends samples to the six time-domain series, then redraws. The
        /// x value is index / 416 seconds, so sample 832 plots at 2.0 s. The checkbox states are
        /// read once at the start; all six series get points regardless, and the boxes only decide
        /// which graphs are redrawn.
        /// </summary>
        private void AddNewImuDataToZedGraph()
        {
            var calcVelocityX = this.checkBoxVelocityAxisX.Checked;
            var calcVelocityY = this.checkBoxVelocityAxisY.Checked;
            var calcVelocityZ = this.checkBoxVelocityAxisZ.Checked;
            var calcAccelerationX = this.checkBoxAccelerationAxisX.Checked;
            var calcAccelerationY = this.checkBoxAccelerationAxisY.Checked;
            var calcAccelerationZ = this.checkBoxAccelerationAxisZ.Checked;

            for (var i = 0; i < this.totalNumberOfAccumulatedImuPackets; i++)
            {
                // The draw cursor advances once per added sample. After Load Saved Data sets it to
                // 0 with 3 samples, i = 0, 1 and 2 each satisfy i >= cursor, so all three are
                // added and the cursor ends at 3.
                if ((this.indexOfLastDrawImuPacket == -1) || (i >= this.indexOfLastDrawImuPacket))
                {
                    var time = (double)i / samplingFrequency;
                    // Struct copy, so later writes to the store do not change the point being
                    // added.
                    var data = this.bufferForAccumulatedImuData[i];
                    this.timeDomainForm.AddVelocityXPoint(time, data.GyroX);
                    this.timeDomainForm.AddVelocityYPoint(time, data.GyroY);
                    this.timeDomainForm.AddVelocityZPoint(time, data.GyroZ);
                    this.timeDomainForm.AddAccelerationXPoint(time, data.AxisX);
                    this.timeDomainForm.AddAccelerationYPoint(time, data.AxisY);
                    this.timeDomainForm.AddAccelerationZPoint(time, data.AxisZ);
                    this.indexOfLastDrawImuPacket++;
                }
            }

            // The axis handlers keep at least one box per group checked, so both graphs are
            // normally redrawn.
            if (calcAccelerationX | calcAccelerationY | calcAccelerationZ)
            {
                this.timeDomainForm.RedrawAccelerationGraph();
            }
            if (calcVelocityX | calcVelocityY | calcVelocityZ)
            {
                this.timeDomainForm.RedrawVelocityGraph();
            }

        }

        /// <summary>
        /// Builds, but does not start, the spectrum loop and stores it in fftGraphThread. Each pass
        /// sleeps for the refresh-rate value in milliseconds, picks a window of samples, computes
        /// the spectra on this worker thread and queues the drawing onto the UI thread. Both text
        /// boxes are read every pass, so edits take effect on the next pass; text that is not a
        /// whole number counts as the box's default.
        /// </summary>
        private void CreateFftThread()
        {
            this.fftGraphThread = new Thread(() =>
            {
                while (this.fftGraphThreadRunning)
                {
                    // The default text of 500 gives two refreshes per second; while the box holds
                    // no whole number, as while it is being retyped, that default is used.
                    Thread.Sleep(int.TryParse(this.textBoxRefreshRate.Text, out int refreshRate) ? refreshRate : 500);
                    int startIdx = 0;
                    // "Show all accumulated data" uses every sample from index 0.
                    var numberOfImuPacketsForFftCalculation = this.totalNumberOfAccumulatedImuPackets;
                    if (this.radioButtonShowFftOfLastSeconds.Checked)
                    {
                        // Window length in samples: the default 10 seconds, also used while the box
                        // holds no whole number, gives 10 * 416 = 4,160.
                        numberOfImuPacketsForFftCalculation = (int.TryParse(this.textBoxShowFftOfLastSeconds.Text, out int seconds) ? seconds : 10) * samplingFrequency;
                        if (this.totalNumberOfAccumulatedImuPackets > numberOfImuPacketsForFftCalculation)
                        {
                            // With 10,000 samples collected the window starts at 10,000 - 4,160 =
                            // 5,840 and covers the newest 4,160.
                            startIdx = this.totalNumberOfAccumulatedImuPackets - numberOfImuPacketsForFftCalculation;
                        }
                        else
                        {
                            startIdx = 0;
                            // With only 3,000 collected the window shrinks to the whole store,
                            // 3,000 samples from index 0.
                            numberOfImuPacketsForFftCalculation = this.totalNumberOfAccumulatedImuPackets;
                        }
                    }
                    // The axis checkboxes decide which spectra are computed; an unchecked axis
                    // yields a null array that the drawing step skips.
                    CalculateFft(startIdx, numberOfImuPacketsForFftCalculation, this.checkBoxVelocityAxisX.Checked, this.checkBoxVelocityAxisY.Checked, this.checkBoxVelocityAxisZ.Checked, this.checkBoxAccelerationAxisX.Checked, this.checkBoxAccelerationAxisY.Checked, this.checkBoxAccelerationAxisZ.Checked, out var GyroXcomplexSignal, out var GyroYcomplexSignal, out var GyroZcomplexSignal, out var AxisXcomplexSignal, out var AxisYcomplexSignal, out var AxisZcomplexSignal);
                    try
                    {
                            // Leaves the loop once the form has no handle or is disposed, because
                            // BeginInvoke cannot be used then.
                            if (!this.IsHandleCreated || this.IsDisposed)
                                break;
                        // The spectrum arrays are captured by the queued call, so each pass draws
                        // the arrays it computed after clearing the previous curves.
                        this.BeginInvoke((MethodInvoker)(() =>
                        {
                            if (this.IsDisposed) return;
                            this.freqiencyDomainForm.ClearGraphs();
                            DrawFftZedGraph(GyroXcomplexSignal, GyroYcomplexSignal, GyroZcomplexSignal, AxisXcomplexSignal, AxisYcomplexSignal, AxisZcomplexSignal);
                            this.freqiencyDomainForm.RedrawAccelerationGraph();
                            this.freqiencyDomainForm.RedrawVelocityGraph();
                        }));
                    }
                    catch (InvalidOperationException) { }
                }
            });
        }

        /// <summary>
        /// Copies a window of samples into complex arrays, real part only, and transforms each
        /// selected axis in place. Samples startIdx to startIdx + count - 1 must already be filled,
        /// since the loop indexes the store directly. Values are narrowed from double to float for
        /// Complex32. With AsymmetricScaling the forward transform is not divided by the length, so
        /// a unit sine exactly on a bin over 4,160 samples peaks near 2,080.
        /// </summary>
        private void CalculateFft(int startIdx, int numberOfImuPacketsForFftCalculation, 
            bool calculateGyroX, bool calculateGyroY, bool calculateGyroZ,
            bool calculateAxisX, bool calculateAxisY, bool calculateAxisZ,
            out MathNet.Numerics.Complex32[] gyroXComplexSignal, out MathNet.Numerics.Complex32[] gyroYComplexSignal, out MathNet.Numerics.Complex32[] gyroZComplexSignal,
            out MathNet.Numerics.Complex32[] axisXComplexSignal, out MathNet.Numerics.Complex32[] axisYComplexSignal, out MathNet.Numerics.Complex32[] axisZComplexSignal)
        {
            // Unselected axes stay null; DrawFftZedGraph takes null to mean "not computed".
            gyroXComplexSignal = null;
            gyroYComplexSignal = null;
            gyroZComplexSignal = null;
            axisXComplexSignal = null;
            axisYComplexSignal = null;
            axisZComplexSignal = null;

            if (calculateGyroX)
            {
                // All selected arrays share the window length, which DrawFftZedGraph relies on
                // when it reads the length from whichever array comes first.
                gyroXComplexSignal = new MathNet.Numerics.Complex32[numberOfImuPacketsForFftCalculation];
            }
            if (calculateGyroY)
            {
                gyroYComplexSignal = new MathNet.Numerics.Complex32[numberOfImuPacketsForFftCalculation];
            }
            if (calculateGyroZ)
            {
                gyroZComplexSignal = new MathNet.Numerics.Complex32[numberOfImuPacketsForFftCalculation];
            }    
            if (calculateAxisX)
            {
                axisXComplexSignal = new MathNet.Numerics.Complex32[numberOfImuPacketsForFftCalculation];
            }
            if (calculateAxisY)
            {
                axisYComplexSignal = new MathNet.Numerics.Complex32[numberOfImuPacketsForFftCalculation];
            }
            if (calculateAxisZ)
            {
                axisZComplexSignal = new MathNet.Numerics.Complex32[numberOfImuPacketsForFftCalculation];
            }

            // outputIdx counts within the window while imuIdx counts within the store; for a
            // startIdx of 5,840 the first output slot takes sample 5,840.
            for (int outputIdx = 0, imuIdx = startIdx; outputIdx < numberOfImuPacketsForFftCalculation; outputIdx++, imuIdx++)
            {
                if (calculateGyroX)
                {
                    var realSignal = (float)this.bufferForAccumulatedImuData[imuIdx].GyroX;
                    // The imaginary part is 0 because the sensor signal is real.
                    gyroXComplexSignal[outputIdx] = new MathNet.Numerics.Complex32(realSignal, 0);
                }
                if (calculateGyroY)
                {
                    var realSignal = (float)this.bufferForAccumulatedImuData[imuIdx].GyroY;
                    gyroYComplexSignal[outputIdx] = new MathNet.Numerics.Complex32(realSignal, 0);
                }
                if (calculateGyroZ)
                {
                    var realSignal = (float)this.bufferForAccumulatedImuData[imuIdx].GyroZ;
                    gyroZComplexSignal[outputIdx] = new MathNet.Numerics.Complex32(realSignal, 0);
                }
                if (calculateAxisX)
                {
                    var realSignal = (float)this.bufferForAccumulatedImuData[imuIdx].AxisX;
                    axisXComplexSignal[outputIdx] = new MathNet.Numerics.Complex32(realSignal, 0);
                }
                if (calculateAxisY)
                {
                    var realSignal = (float)this.bufferForAccumulatedImuData[imuIdx].AxisY;
                    axisYComplexSignal[outputIdx] = new MathNet.Numerics.Complex32(realSignal, 0);
                }
                if (calculateAxisZ)
                {
                    var realSignal = (float)this.bufferForAccumulatedImuData[imuIdx].AxisZ;
                    axisZComplexSignal[outputIdx] = new MathNet.Numerics.Complex32(realSignal, 0);
                }
            }

            FourierOptions fourierOptions = FourierOptions.AsymmetricScaling;
            if (calculateGyroX)
            {
                // Fourier.Forward overwrites the array with its spectrum, so the time samples are
                // not kept.
                Fourier.Forward(gyroXComplexSignal, fourierOptions);
            }
            if (calculateGyroY)
            {
                Fourier.Forward(gyroYComplexSignal, fourierOptions);
            }
            if (calculateGyroZ)
            {
                Fourier.Forward(gyroZComplexSignal, fourierOptions);
            }
            if (calculateAxisX)
            {
                Fourier.Forward(axisXComplexSignal, fourierOptions);
            }
            if (calculateAxisY)
            {
                Fourier.Forward(axisYComplexSignal, fourierOptions);
            }
            if (calculateAxisZ)
            {
                Fourier.Forward(axisZComplexSignal, fourierOptions);
            }
        }

        /// <summary>
        /// Turns spectra into frequency and magnitude points on the frequency-domain form. Only
        /// bins below half the length are plotted, at i * 416 / N Hz each; with N = 4,160 they are
        /// 0.1 Hz apart and the last bin drawn is 2,079, at 207.9 Hz. Bin 0 carries the magnitude
        /// of the window's sum, so a constant offset shows there.
        /// </summary>
        private void DrawFftZedGraph(MathNet.Numerics.Complex32[] gyroXComplexSignal, MathNet.Numerics.Complex32[] gyroYComplexSignal, MathNet.Numerics.Complex32[] gyroZComplexSignal,
                                     MathNet.Numerics.Complex32[] axisXComplexSignal, MathNet.Numerics.Complex32[] axisYComplexSignal, MathNet.Numerics.Complex32[] axisZComplexSignal)
        {
            // -1 remains only when every array is null; the plotting loop then does not run.
            int complexSignalLength = -1;
            if (gyroXComplexSignal != null)
            {
                // Arrays are tried in a fixed order, gyro X first, and the first non-null one
                // supplies the length.
                complexSignalLength = gyroXComplexSignal.Length;
            }
            else if (gyroYComplexSignal != null)
            {
                complexSignalLength = gyroYComplexSignal.Length;
            }
            else if (gyroZComplexSignal != null)
            {
                complexSignalLength = gyroZComplexSignal.Length;
            }
            else if (axisXComplexSignal != null)
            {
                complexSignalLength = axisXComplexSignal.Length;
            }
            else if (axisYComplexSignal != null)
            {
                complexSignalLength = axisYComplexSignal.Length;
            }
            else if (axisZComplexSignal != null)
            {
                complexSignalLength = axisZComplexSignal.Length;
            }
            else
            {
                MessageBox.Show("BUG in Draw_FFT_Zed_Graph()");
            }
            //
            // There is no processing on the imaginary data.
            // There is no negative FFT;
            //
            for (int i = 0; i < complexSignalLength / 2; i++)
            {
                // Bin frequency: with N = 4,160, bin 1,000 sits at 1,000 * 416 / 4,160 = 100 Hz.
                var frequency = i * ((double)samplingFrequency / complexSignalLength);
                if (gyroXComplexSignal != null)
                {
                    // Magnitude is the length of the complex value, so phase is discarded.
                    this.freqiencyDomainForm.AddVelocityXPoint(frequency, gyroXComplexSignal[i].Magnitude);
                }
                if (gyroYComplexSignal != null)
                {
                    this.freqiencyDomainForm.AddVelocityYPoint(frequency, gyroYComplexSignal[i].Magnitude);
                }
                if (gyroZComplexSignal != null)
                {
                    this.freqiencyDomainForm.AddVelocityZPoint(frequency, gyroZComplexSignal[i].Magnitude);
                }
                if (axisXComplexSignal != null)
                {
                    this.freqiencyDomainForm.AddAccelerationXPoint(frequency, axisXComplexSignal[i].Magnitude);
                }
                if (axisYComplexSignal != null)
                {
                    this.freqiencyDomainForm.AddAccelerationYPoint(frequency, axisYComplexSignal[i].Magnitude);
                }
                if (axisZComplexSignal != null)
                {
                    this.freqiencyDomainForm.AddAccelerationZPoint(frequency, axisZComplexSignal[i].Magnitude);
                }
            }
        }

        /// <summary>
        /// Fires on both check and uncheck, so it acts only when Log becomes checked, switching the
        /// spectrum y-axis to log and refreshing the form.
        /// </summary>
        private void radioButtonAmpLog_CheckedChanged(object sender, EventArgs e)
        {
            if (this.radioButtonAmpLog.Checked)
            {
                this.freqiencyDomainForm.ShowYAxisAsLog();
                this.freqiencyDomainForm.Refresh();                
            }
        }

        /// <summary>
        /// Counterpart for the linear y-axis. Log and Linear share a panel, so only the newly
        /// checked button's handler does anything.
        /// </summary>
        private void radioButtonAmpLinear_CheckedChanged(object sender, EventArgs e)
        {
            if (this.radioButtonAmpLinear.Checked)
            {
                this.freqiencyDomainForm.ShowYAxisAsLinear();
                this.freqiencyDomainForm.Refresh();               
            }
        }

        /// <summary>
        /// Handler for the hidden 100 Hz FFT button. It shows the spectrum view and plots the FFT
        /// of a pure 100 Hz sine sampled at 1,000 Hz for 1 second. With N = 1,000 the bins are 1 Hz
        /// apart, so the peak falls exactly in bin 100 with a magnitude of about 500, N / 2 for an
        /// unscaled forward transform.
        /// </summary>
        private void button100HzFFT_Click(object sender, EventArgs e)
        {
            this.titleContainer.Text = "Frequency Domain";
            this.freqiencyDomainForm.Show();
            this.timeDomainForm.Hide();

            int Fs_in = 1000;
            double f0 = 100.0;
            double Fin = 1;
            // 1000 * 1 gives 1,000 samples.
            var complexSignalLength = (int)(Fs_in * Fin);
            double[] realSignal = new double[complexSignalLength];
            for (int idx = 0; idx < complexSignalLength; ++idx)
            {
                double t = (double)idx / Fs_in;
                // Unit-amplitude sine with t in seconds; at t = 0.0025 the phase is π / 2 and the
                // value is 1.
                realSignal[idx] = Math.Sin(2.0 * Math.PI * f0 * t);
            }
            //
            // Prepare complex numbers for FFT - FFT works with complex numbers
            //
            System.Numerics.Complex[] complexSignal = new System.Numerics.Complex[complexSignalLength];
            for (int idx = 0; idx < complexSignalLength; ++idx)
            {
                complexSignal[idx] = new System.Numerics.Complex(realSignal[idx], 0);
            }
            //
            // Perform FFT on complexSignal. Results stored in complexSignal
            //
            Fourier.Forward(complexSignal, FourierOptions.AsymmetricScaling);
            //
            // There is no processing on the imaginary data.
            // There is no negative FFT;
            //
            Console.WriteLine("Частота (Гц)\tАмплитуда");
            for (int i = 0; i < complexSignalLength / 2; i++)
            {
                // Same bin spacing rule as DrawFftZedGraph but at 1,000 Hz: bin 100 is 100 * 1000
                // / 1000 = 100 Hz.
                double frequency = (double)(i * Fs_in) / complexSignalLength;
                double amplitude = complexSignal[i].Magnitude;
                Console.WriteLine($"{frequency:F1}\t\t{amplitude:F2}");
                // Points go into the velocity X series of the spectrum form and are added to
                // whatever curves it already holds.
                this.freqiencyDomainForm.AddVelocityXPoint(frequency, amplitude);
            }
        }

        /// <summary>
        /// Default recording location: a fixed subfolder of the machine-wide common application
        /// data folder, shared by all users rather than stored per user.
        /// </summary>
        private string GetRecordingFolder()
        {
            return Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData) +
                "\\Dallerel Precision\\EEC for TELTANOR\\IMU_Logs";
        }

        /// <summary>
        /// Builds, but does not start, the recording loop, which once a second appends every sample
        /// collected since the previous pass. It sleeps before saving, so the first lines appear
        /// about a second after recording starts.
        /// </summary>
        private void Create_Recording_Thread()
        {
            this.recordingThread = new Thread(() =>
            {
                while (this.recordingThreadRunning)
                {
                    Thread.Sleep(1000);
                    this.SaveNewImuPackets();
                }
            });
        }

        private void SaveNewImuPackets()
        {
            int numberOfAccumulatedImuPackets = this.totalNumberOfAccumulatedImuPackets;
            // Both branches give the same number: with the index at -1, count - (-1 + 1) equals
            // count.
            var numberOfPacketToSave = this.indexOfLastSavedImuPacket < 0
                                        ? numberOfAccumulatedImuPackets
                                        : numberOfAccumulatedImuPackets - (this.indexOfLastSavedImuPacket + 1);
            // When nothing is new the pass does not touch the file.
            if (numberOfPacketToSave == 0)
            {
                return;
            }
            string[] packetStringToSave = new string[numberOfPacketToSave];
            // The string array is sized exactly for the samples from index + 1 up to the count
            // read above.
            for (int i = this.indexOfLastSavedImuPacket + 1, j = 0; i < numberOfAccumulatedImuPackets; i++, j++)
            {
                var data = this.bufferForAccumulatedImuData[i];
                packetStringToSave[j] = $"{data.ReadTime}\t{data.FwReadTime}\t{data.PacketIdx}\t{data.GyroX}\t{data.GyroY}\t{data.GyroZ}\t{data.AxisX}\t{data.AxisY}\t{data.AxisZ}";
            }
            // AppendAllLines creates the file if it is missing and ends every line with a line
            // terminator.
            File.AppendAllLines(this.recordedFile, packetStringToSave);
            this.indexOfLastSavedImuPacket += numberOfPacketToSave;
        }

        /// <summary>
        /// Starts acquisition and file recording together. Acquisition starts first; then the
        /// target path is fixed, the save index is reset to -1 and the header written, and only
        /// then does the recording thread start, so its appends land after the header. The file
        /// name box is always overwritten with a fresh generated name.
        /// </summary>
        private void buttonStartWithRecording_Click(object sender, EventArgs e)
        {
            this.timeDomainForm.zedGraphImuAcceleration.GraphPane.Title.Text = "Acceleration";
            this.freqiencyDomainForm.zedGraphImuAcceleration.GraphPane.Title.Text = "Acceleration";
            this.buttonStartRecording.Enabled = false;
            this.buttonStart.Enabled = false;
            this.buttonStop.Enabled = true;
            this.panelDomainView.Enabled = false;
            this.StopReadingTemperature();

            this.IMUStart();

            //
            // Prepare recording
            //

            if (this.textBoxRecordedFolder.Text == "")
            {
                this.textBoxRecordedFolder.Text = this.GetRecordingFolder();
            }
            this.textBoxRecordedFile.Text = this.GenerateRecordingFileName();
            // The path is built by plain concatenation with a backslash, so the folder box should
            // not end with a separator.
            this.recordedFile = this.textBoxRecordedFolder.Text + "\\" + this.textBoxRecordedFile.Text;
            this.indexOfLastSavedImuPacket = -1;
            // WriteAllText replaces an existing file of the same name. Two recordings started
            // within the same second get the same name, so the second replaces the first.
            File.WriteAllText(this.recordedFile, $"Read time\tFW read time\tPacket_Idx\tGyro_X\tGyro_Y\tGyro_Z\tAxis_X\tAxis_Y\tAxis_Z\n");
            this.Create_Recording_Thread();
            this.recordingThreadRunning = true;
            this.recordingThread.Start();
            // Shown right after recording begins; samples keep being appended to the named path
            // until Stop.
            MessageBox.Show($"Recording data was saved to: {this.recordedFile}", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);

        }

        private void buttonGenerateFileName_Click(object sender, EventArgs e)
        {
            this.textBoxRecordedFile.Text = this.GenerateRecordingFileName();
        }

        /// <summary>
        /// Builds a name from the local date and time to the second; a start at 14:05:09 gives a
        /// name ending in _140509.xls. The content is tab-separated text despite the extension.
        /// </summary>
        private string GenerateRecordingFileName()
        {
            return $"IMU_{DateTime.Now:yyyyMMdd_HHmmss}.xls";
        }

        /// <summary>
        /// Replaces the sample store with recorded or synthetic data and draws both views once.
        /// Acquisition is stopped first so that no sampling thread writes into the store while it
        /// is refilled. With the hidden synthetic box checked it generates 60 seconds of a 100 Hz
        /// sine on acceleration X. Otherwise the user picks a file, which is parsed and checked for
        /// consecutive packet indices before drawing.
        /// </summary>
        private void buttonLoadSavedData_Click(object sender, EventArgs e)
        {
            this.ButtonStopClicked();
            // Titles mark both views as recorded; Start restores only the acceleration titles.
            this.timeDomainForm.zedGraphImuAcceleration.GraphPane.Title.Text = "Acceleration {Recorded}";
            this.freqiencyDomainForm.zedGraphImuAcceleration.GraphPane.Title.Text = "Acceleration {Recorded}";
            this.timeDomainForm.zedGraphImuVelocity.GraphPane.Title.Text = "Angular Velocity {Recorded}";
            this.freqiencyDomainForm.zedGraphImuVelocity.GraphPane.Title.Text = "Angular Velocity {Recorded}";

            if (this.checkBoxGenerateSyntheticSignal.Checked)
            {
                if (this.bufferForAccumulatedImuData == null)
                {
                    this.bufferForAccumulatedImuData = new IMU_Data[initialMaxNumberOfImuPackets];
                }
                else
                {
                    Array.Clear(this.bufferForAccumulatedImuData, 0, this.bufferForAccumulatedImuData.Length);
                }
                double f0 = 100.0;
                double recordingSeconds = 60.0;
                // 416 * 60 = 24,960 samples. All other fields stay at their cleared defaults, so
                // only acceleration X is non-zero.
                int complexSignalLength = (int)(samplingFrequency * recordingSeconds);
                for (int idx = 0; idx < complexSignalLength; ++idx)
                {
                    double t = (double)idx / samplingFrequency;
                    this.bufferForAccumulatedImuData[idx].AxisX = Math.Sin(2.0 * Math.PI * f0 * t);
                }
                this.totalNumberOfAccumulatedImuPackets = complexSignalLength;

            }
            else
            {
                //
                // select file
                //
                string recordingFolder = this.GetRecordingFolder();
                // Loading is refused when the default recording folder is missing, since the file
                // dialog opens there.
                if (!Directory.Exists(recordingFolder))
                {
                    MessageBox.Show("Recorded data does not exist", "Load Recorded Data", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                var openFileDialog = new OpenFileDialog();
                openFileDialog.Title = "Specify file with recorded IMU data";
                openFileDialog.InitialDirectory = recordingFolder;
                var result = openFileDialog.ShowDialog();
                if (result != DialogResult.OK)
                {
                    return;
                }
                string recordedFileName = openFileDialog.FileName;
                //
                // read file
                //
                this.Cursor = Cursors.WaitCursor;
                // Lets the wait cursor appear before the blocking read of the whole file.
                Application.DoEvents();
                string[] recordedFileLines = File.ReadAllLines(recordedFileName);
                if (this.bufferForAccumulatedImuData == null || this.bufferForAccumulatedImuData.Length < recordedFileLines.Length - 1)
                {
                    // Sized for the whole file when it is larger than the usual capacity or the
                    // store in use: 3,000,001 lines give room for 3,000,000 samples.
                    this.bufferForAccumulatedImuData = new IMU_Data[Math.Max(recordedFileLines.Length - 1, initialMaxNumberOfImuPackets)];
                }
                else
                {
                    Array.Clear(this.bufferForAccumulatedImuData, 0, this.bufferForAccumulatedImuData.Length);
                }
                for (int packetIdx = 1, writeIdx = 0; packetIdx < recordedFileLines.Length; packetIdx++, writeIdx++)
                {
                    // A line with fewer than 9 tab-separated fields makes the indexing below
                    // throw.
                    string[] fields = recordedFileLines[packetIdx].Split('\t');
                    var imuData = new IMU_Data
                    {
                        ReadTime = fields[0],
                        PacketIdx = Convert.ToInt32(fields[2]),
                        GyroX = Convert.ToDouble(fields[3]),
                        GyroY = Convert.ToDouble(fields[4]),
                        GyroZ = Convert.ToDouble(fields[5]),
                        AxisX = Convert.ToDouble(fields[6]),
                        AxisY = Convert.ToDouble(fields[7]),
                        AxisZ = Convert.ToDouble(fields[8])
                    };
                    this.bufferForAccumulatedImuData[writeIdx] = imuData;
                }
                // The header is excluded, so a file of 4 lines holds 3 samples.
                this.totalNumberOfAccumulatedImuPackets = recordedFileLines.Length - 1;
                // Verify data, due to some bug
                Application.DoEvents();
                // Compares each adjacent pair: with 3 samples the loop checks slots 0-1 and 1-2.
                // Indices 41 followed by 43 stop the load with an error naming the slot and both
                // indices.
                for (int packetIdx = 0; packetIdx < recordedFileLines.Length - 2; packetIdx++)
                {
                    var currentPacketIdx = this.bufferForAccumulatedImuData[packetIdx].PacketIdx;
                    var nextPacketIdx = this.bufferForAccumulatedImuData[packetIdx + 1].PacketIdx;
                    if (nextPacketIdx - currentPacketIdx != 1)
                    {
                        this.Cursor = Cursors.Default;
                        MessageBox.Show($"ERROR:\n\nRecord {packetIdx}, Packet_Idx {currentPacketIdx}, Next__Packet_Idx {nextPacketIdx}", "Recorded data", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }
            }
            //
            // Draw data in time domain form
            //
            this.timeDomainForm.ClearAccelerationGraph();
            this.timeDomainForm.ClearVelocityGraph();
            this.timeDomainForm.RedrawAccelerationGraph();
            this.timeDomainForm.RedrawVelocityGraph();
            //
            // Read all samples from buffer and add them to graph even if already drawn
            //
            this.indexOfLastDrawImuPacket = 0;
            this.AddNewImuDataToZedGraph();
            //
            // Draw FFT form
            //            
            Application.DoEvents();
            // The spectrum always covers all the loaded data, ignoring the "last seconds" setting,
            // and is computed here on the UI thread.
            int startIdx = 0;
            var numberOfImuPacketsForFftCalculation = this.totalNumberOfAccumulatedImuPackets;
            this.CalculateFft(startIdx, numberOfImuPacketsForFftCalculation, this.checkBoxVelocityAxisX.Checked, this.checkBoxVelocityAxisY.Checked, this.checkBoxVelocityAxisZ.Checked, this.checkBoxAccelerationAxisX.Checked, this.checkBoxAccelerationAxisY.Checked, this.checkBoxAccelerationAxisZ.Checked, out var GyroXcomplexSignal, out var GyroYcomplexSignal, out var GyroZcomplexSignal, out var AxisXcomplexSignal, out var AxisYcomplexSignal, out var AxisZcomplexSignal);
            this.freqiencyDomainForm.ClearGraphs();
            this.DrawFftZedGraph(GyroXcomplexSignal, GyroYcomplexSignal, GyroZcomplexSignal, AxisXcomplexSignal, AxisYcomplexSignal, AxisZcomplexSignal);
            this.freqiencyDomainForm.RedrawAccelerationGraph();
            this.freqiencyDomainForm.RedrawVelocityGraph();

            // The cursor is reset on the success path; the index-check error path resets it before
            // showing its message.
            this.Cursor = Cursors.Default;
        }

        private void buttonBrowse_Click(object sender, EventArgs e)
        {
            this.SelectRecordingFolder();
        }

        /// <summary>
        /// Lets the user choose the folder for later recordings. It returns true and updates the
        /// folder box only when the dialog is confirmed. The dialog opens in the default recording
        /// folder and allows new folders to be created.
        /// </summary>
        private bool SelectRecordingFolder()
        {
            var folderBrowse = new FolderBrowserDialog();
            folderBrowse.ShowNewFolderButton = true;
            folderBrowse.SelectedPath = this.GetRecordingFolder();
            if (folderBrowse.ShowDialog() == DialogResult.OK)
            {
                this.textBoxRecordedFolder.Text = folderBrowse.SelectedPath;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Switches the refresh-rate and FFT-window controls between active colours and a greyed,
        /// disabled state. Only the frequency-domain view enables them, since only the FFT loop
        /// reads these settings.
        /// </summary>
        private void EnableAmplitudeSpectrum(bool enable)
        {
            if (enable)
            {
                this.titleAmplitudeSpectrum.ForeColor = Globals.PanelForgroundColor;
                this.panelAmplitudeSpectrum.ForeColor = Globals.PanelForgroundColor;
                this.panelAmplitudeSpectrum.BackColor = Globals.SecondaryPanelBackgroundColor;
                this.panelAmplitudeSpectrum.Enabled = true;
                this.labelSec.ForeColor = Globals.PanelForgroundColor;
                this.labelRefreshRate.ForeColor = Globals.PanelForgroundColor;
                this.radioButtonShowFftOfAllAccumulatedData.Enabled = true;
                this.radioButtonShowFftOfAllAccumulatedData.ForeColor = Globals.PanelForgroundColor;
                this.radioButtonShowFftOfLastSeconds.Enabled = true;
                this.radioButtonShowFftOfLastSeconds.ForeColor = Globals.PanelForgroundColor;
                this.textBoxRefreshRate.Enabled = true;
                this.textBoxShowFftOfLastSeconds.Enabled = true;

            }
            else
            {
                this.titleAmplitudeSpectrum.ForeColor = Color.DarkGray;
                this.panelAmplitudeSpectrum.ForeColor = Color.DarkGray;
                this.panelAmplitudeSpectrum.BackColor = Globals.PanelBackgroundColor;
                this.panelAmplitudeSpectrum.Enabled = false;
                this.labelSec.ForeColor = Color.DarkGray;
                this.labelRefreshRate.ForeColor = Color.DarkGray;
                this.radioButtonShowFftOfAllAccumulatedData.Enabled = false;
                this.radioButtonShowFftOfAllAccumulatedData.ForeColor = Color.DarkGray;
                this.radioButtonShowFftOfLastSeconds.Enabled = false;
                this.radioButtonShowFftOfLastSeconds.ForeColor = Color.DarkGray;
                this.textBoxRefreshRate.Enabled = false;
                this.textBoxShowFftOfLastSeconds.Enabled = false;
            }
        }

        /// <summary>
        /// Same switch for the Log and Linear amplitude choice, which affects only the
        /// frequency-domain graphs.
        /// </summary>
        private void EnableAmplitude(bool enable)
        {
            if (enable)
            {
                this.titleAmplitude.ForeColor = Globals.PanelForgroundColor;
                this.panelAmplitude.ForeColor = Globals.PanelForgroundColor;
                this.panelAmplitude.BackColor = Globals.SecondaryPanelBackgroundColor;
                this.panelAmplitude.Enabled = true;
                this.radioButtonAmpLinear.Enabled = true;
                this.radioButtonAmpLog.Enabled = true;
            }
            else
            {
                this.titleAmplitude.ForeColor = Color.DarkGray;
                this.panelAmplitude.ForeColor = Color.DarkGray;
                this.panelAmplitude.BackColor = Globals.PanelBackgroundColor;
                this.panelAmplitude.Enabled = false;
                this.radioButtonAmpLinear.Enabled = false;
                this.radioButtonAmpLog.Enabled = false;
            }
        }

        private void timerTemperature_Tick(object sender, EventArgs e)
        {
            // One decimal place, so a reading of 36.47 shows as 36.5.
            this.labelTemperature.Text = this.teltanorNCP.GetTemperature().ToString("F1");
        }

        private void buttonRawDataStart_Click(object sender, EventArgs e)
        {
        }

        private void buttonCollectRawData_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Shows or hides the velocity graph control on both child forms together, so the choice
        /// survives a domain switch.
        /// </summary>
        private void checkBoxViewVelocityGraph_CheckedChanged(object sender, EventArgs e)
        {
            if (((CheckBox)sender).Checked)
            {
                this.timeDomainForm.zedGraphImuVelocity.Show();
                this.freqiencyDomainForm.zedGraphImuVelocity.Show();
            }
            else
            {
                this.timeDomainForm.zedGraphImuVelocity.Hide();
                this.freqiencyDomainForm.zedGraphImuVelocity.Hide();
            }
        }

        /// <summary>
        /// Same for the acceleration graph control on both child forms.
        /// </summary>
        private void checkBoxGraphAccelerationView_CheckedChanged(object sender, EventArgs e)
        {

            if (((CheckBox)sender).Checked)
            {
                this.timeDomainForm.zedGraphImuAcceleration.Show();
                this.freqiencyDomainForm.zedGraphImuAcceleration.Show();
            }
            else
            {
                this.timeDomainForm.zedGraphImuAcceleration.Hide();
                this.freqiencyDomainForm.zedGraphImuAcceleration.Hide();
            }
        }

        /// <summary>
        /// Disposing the components container also releases the tooltip and the temperature timer
        /// created with it in InitializeComponent.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout at normal scale: creates every control, sets positions and colours,
        /// wires the event handlers and adds controls to their panels. Because the handlers are
        /// attached here, later changes to Checked in InitGUI run them. The tooltip and temperature
        /// timer belong to the components container. The sampling-rate label starts with
        /// placeholder text that InitGUI replaces.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panelSubContainer = new System.Windows.Forms.Panel();
            this.panelDomainView = new System.Windows.Forms.Panel();
            this.radioButtonFrequencyDomain = new System.Windows.Forms.RadioButton();
            this.radioButtonTimeDomain = new System.Windows.Forms.RadioButton();
            this.titleDomainView = new System.Windows.Forms.Label();
            this.titleContainer = new System.Windows.Forms.Label();
            this.panelAccelerationAxis = new System.Windows.Forms.Panel();
            this.checkBoxAccelerationAxisZ = new System.Windows.Forms.CheckBox();
            this.checkBoxAccelerationAxisY = new System.Windows.Forms.CheckBox();
            this.checkBoxAccelerationAxisX = new System.Windows.Forms.CheckBox();
            this.titleAccelerationAxis = new System.Windows.Forms.Label();
            this.panelVelocityAxis = new System.Windows.Forms.Panel();
            this.checkBoxVelocityAxisZ = new System.Windows.Forms.CheckBox();
            this.checkBoxVelocityAxisY = new System.Windows.Forms.CheckBox();
            this.checkBoxVelocityAxisX = new System.Windows.Forms.CheckBox();
            this.titleVelocity = new System.Windows.Forms.Label();
            this.panelGraphView = new System.Windows.Forms.Panel();
            this.checkBoxViewVelocityGraph = new System.Windows.Forms.CheckBox();
            this.checkBoxGraphAccelerationView = new System.Windows.Forms.CheckBox();
            this.titleGraphView = new System.Windows.Forms.Label();
            this.titleControl = new System.Windows.Forms.Label();
            this.panelControl = new ExtLabel();
            this.buttonLoadSavedData = new System.Windows.Forms.Button();
            this.buttonStop = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.buttonStartRecording = new System.Windows.Forms.Button();
            this.buttonStart = new System.Windows.Forms.Button();
            this.titleRecording = new System.Windows.Forms.Label();
            this.panelRecording = new System.Windows.Forms.Panel();
            this.buttonGenerateFileName = new System.Windows.Forms.Button();
            this.textBoxRecordedFile = new System.Windows.Forms.TextBox();
            this.labelRecordingFile = new System.Windows.Forms.Label();
            this.labelRecordingFolder = new System.Windows.Forms.Label();
            this.buttonBrowse = new System.Windows.Forms.Button();
            this.textBoxRecordedFolder = new System.Windows.Forms.TextBox();
            this.toolTipIMU = new System.Windows.Forms.ToolTip(this.components);
            this.titleAmplitudeSpectrum = new System.Windows.Forms.Label();
            this.panelAmplitudeSpectrum = new System.Windows.Forms.Panel();
            this.labelSec = new System.Windows.Forms.Label();
            this.textBoxShowFftOfLastSeconds = new System.Windows.Forms.TextBox();
            this.radioButtonShowFftOfLastSeconds = new System.Windows.Forms.RadioButton();
            this.radioButtonShowFftOfAllAccumulatedData = new System.Windows.Forms.RadioButton();
            this.textBoxRefreshRate = new System.Windows.Forms.TextBox();
            this.labelRefreshRate = new System.Windows.Forms.Label();
            this.titleTemperature = new System.Windows.Forms.Label();
            this.panelTemperature = new System.Windows.Forms.Panel();
            this.labelTemperature = new System.Windows.Forms.Label();
            this.timerTemperature = new System.Windows.Forms.Timer(this.components);
            this.panelAmplitude = new System.Windows.Forms.Panel();
            this.radioButtonAmpLinear = new System.Windows.Forms.RadioButton();
            this.radioButtonAmpLog = new System.Windows.Forms.RadioButton();
            this.titleAmplitude = new System.Windows.Forms.Label();
            this.button100HzFFT = new System.Windows.Forms.Button();
            this.titleInformation = new System.Windows.Forms.Label();
            this.panelInformation = new System.Windows.Forms.Panel();
            this.labelAngularVelocityRangeVal = new System.Windows.Forms.Label();
            this.labelAccelerationRangeVal = new System.Windows.Forms.Label();
            this.labelAngularVelocityRange = new System.Windows.Forms.Label();
            this.labelAccelerationRange = new System.Windows.Forms.Label();
            this.labelSamplingRateVal = new System.Windows.Forms.Label();
            this.labelSamplingRate = new System.Windows.Forms.Label();
            this.checkBoxGenerateSyntheticSignal = new System.Windows.Forms.CheckBox();
            this.buttonRawDataStart = new System.Windows.Forms.Button();
            this.buttonCollectRawData = new System.Windows.Forms.Button();
            this.panelDomainView.SuspendLayout();
            this.panelAccelerationAxis.SuspendLayout();
            this.panelVelocityAxis.SuspendLayout();
            this.panelGraphView.SuspendLayout();
            this.panelControl.SuspendLayout();
            this.panelRecording.SuspendLayout();
            this.panelAmplitudeSpectrum.SuspendLayout();
            this.panelTemperature.SuspendLayout();
            this.panelAmplitude.SuspendLayout();
            this.panelInformation.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelSubContainer
            // 
            this.panelSubContainer.BackColor = System.Drawing.Color.DarkKhaki;
            this.panelSubContainer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelSubContainer.Location = new System.Drawing.Point(197, 51);
            this.panelSubContainer.Name = "panelSubContainer";
            this.panelSubContainer.Size = new System.Drawing.Size(614, 684);
            this.panelSubContainer.TabIndex = 0;
            // 
            // panelDomainView
            // 
            this.panelDomainView.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelDomainView.Controls.Add(this.radioButtonFrequencyDomain);
            this.panelDomainView.Controls.Add(this.radioButtonTimeDomain);
            this.panelDomainView.Location = new System.Drawing.Point(20, 50);
            this.panelDomainView.Name = "panelDomainView";
            this.panelDomainView.Size = new System.Drawing.Size(152, 100);
            this.panelDomainView.TabIndex = 1;
            // 
            // radioButtonFrequencyDomain
            // 
            this.radioButtonFrequencyDomain.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioButtonFrequencyDomain.Location = new System.Drawing.Point(18, 53);
            this.radioButtonFrequencyDomain.Name = "radioButtonFrequencyDomain";
            this.radioButtonFrequencyDomain.Size = new System.Drawing.Size(115, 25);
            this.radioButtonFrequencyDomain.TabIndex = 1;
            this.radioButtonFrequencyDomain.TabStop = true;
            this.radioButtonFrequencyDomain.Text = "Frequency Domain";
            this.radioButtonFrequencyDomain.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radioButtonFrequencyDomain.UseVisualStyleBackColor = true;
            this.radioButtonFrequencyDomain.CheckedChanged += new System.EventHandler(this.radioButtonFrequencyDomain_CheckedChanged);
            // 
            // radioButtonTimeDomain
            // 
            this.radioButtonTimeDomain.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioButtonTimeDomain.Location = new System.Drawing.Point(18, 18);
            this.radioButtonTimeDomain.Name = "radioButtonTimeDomain";
            this.radioButtonTimeDomain.Size = new System.Drawing.Size(115, 24);
            this.radioButtonTimeDomain.TabIndex = 0;
            this.radioButtonTimeDomain.TabStop = true;
            this.radioButtonTimeDomain.Text = "Time Domain";
            this.radioButtonTimeDomain.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radioButtonTimeDomain.UseVisualStyleBackColor = true;
            this.radioButtonTimeDomain.CheckedChanged += new System.EventHandler(this.radioButtonTimeDomain_CheckedChanged);
            // 
            // titleDomainView
            // 
            this.titleDomainView.BackColor = System.Drawing.Color.White;
            this.titleDomainView.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.titleDomainView.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
            this.titleDomainView.Location = new System.Drawing.Point(20, 24);
            this.titleDomainView.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.titleDomainView.Name = "titleDomainView";
            this.titleDomainView.Size = new System.Drawing.Size(152, 27);
            this.titleDomainView.TabIndex = 18;
            this.titleDomainView.Text = "Domain View";
            this.titleDomainView.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // titleContainer
            // 
            this.titleContainer.BackColor = System.Drawing.Color.White;
            this.titleContainer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.titleContainer.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.titleContainer.ForeColor = System.Drawing.Color.Black;
            this.titleContainer.Location = new System.Drawing.Point(197, 24);
            this.titleContainer.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.titleContainer.Name = "titleContainer";
            this.titleContainer.Size = new System.Drawing.Size(614, 27);
            this.titleContainer.TabIndex = 22;
            this.titleContainer.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panelAccelerationAxis
            // 
            this.panelAccelerationAxis.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelAccelerationAxis.Controls.Add(this.checkBoxAccelerationAxisZ);
            this.panelAccelerationAxis.Controls.Add(this.checkBoxAccelerationAxisY);
            this.panelAccelerationAxis.Controls.Add(this.checkBoxAccelerationAxisX);
            this.panelAccelerationAxis.Location = new System.Drawing.Point(20, 304);
            this.panelAccelerationAxis.Name = "panelAccelerationAxis";
            this.panelAccelerationAxis.Size = new System.Drawing.Size(152, 92);
            this.panelAccelerationAxis.TabIndex = 23;
            // 
            // checkBoxAccelerationAxisZ
            // 
            this.checkBoxAccelerationAxisZ.AutoSize = true;
            this.checkBoxAccelerationAxisZ.Checked = true;
            this.checkBoxAccelerationAxisZ.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxAccelerationAxisZ.Location = new System.Drawing.Point(23, 62);
            this.checkBoxAccelerationAxisZ.Name = "checkBoxAccelerationAxisZ";
            this.checkBoxAccelerationAxisZ.Size = new System.Drawing.Size(102, 19);
            this.checkBoxAccelerationAxisZ.TabIndex = 3;
            this.checkBoxAccelerationAxisZ.Text = "Acceleration Z";
            this.checkBoxAccelerationAxisZ.UseVisualStyleBackColor = true;
            this.checkBoxAccelerationAxisZ.CheckedChanged += new System.EventHandler(this.checkBoxAccelerationAxisZ_CheckedChanged);
            // 
            // checkBoxAccelerationAxisY
            // 
            this.checkBoxAccelerationAxisY.AutoSize = true;
            this.checkBoxAccelerationAxisY.Checked = true;
            this.checkBoxAccelerationAxisY.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxAccelerationAxisY.Location = new System.Drawing.Point(23, 37);
            this.checkBoxAccelerationAxisY.Name = "checkBoxAccelerationAxisY";
            this.checkBoxAccelerationAxisY.Size = new System.Drawing.Size(102, 19);
            this.checkBoxAccelerationAxisY.TabIndex = 2;
            this.checkBoxAccelerationAxisY.Text = "Acceleration Y";
            this.checkBoxAccelerationAxisY.UseVisualStyleBackColor = true;
            this.checkBoxAccelerationAxisY.CheckedChanged += new System.EventHandler(this.checkBoxAccelerationAxisY_CheckedChanged);
            // 
            // checkBoxAccelerationAxisX
            // 
            this.checkBoxAccelerationAxisX.AutoSize = true;
            this.checkBoxAccelerationAxisX.Checked = true;
            this.checkBoxAccelerationAxisX.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxAccelerationAxisX.Location = new System.Drawing.Point(23, 12);
            this.checkBoxAccelerationAxisX.Name = "checkBoxAccelerationAxisX";
            this.checkBoxAccelerationAxisX.Size = new System.Drawing.Size(102, 19);
            this.checkBoxAccelerationAxisX.TabIndex = 1;
            this.checkBoxAccelerationAxisX.Text = "Acceleration X";
            this.checkBoxAccelerationAxisX.UseVisualStyleBackColor = true;
            this.checkBoxAccelerationAxisX.CheckedChanged += new System.EventHandler(this.checkBoxAccelerationAxisX_CheckedChanged);
            // 
            // titleAccelerationAxis
            // 
            this.titleAccelerationAxis.BackColor = System.Drawing.Color.White;
            this.titleAccelerationAxis.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.titleAccelerationAxis.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
            this.titleAccelerationAxis.Location = new System.Drawing.Point(20, 278);
            this.titleAccelerationAxis.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.titleAccelerationAxis.Name = "titleAccelerationAxis";
            this.titleAccelerationAxis.Size = new System.Drawing.Size(152, 27);
            this.titleAccelerationAxis.TabIndex = 24;
            this.titleAccelerationAxis.Text = "Acceleration Axis";
            this.titleAccelerationAxis.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panelVelocityAxis
            // 
            this.panelVelocityAxis.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelVelocityAxis.Controls.Add(this.checkBoxVelocityAxisZ);
            this.panelVelocityAxis.Controls.Add(this.checkBoxVelocityAxisY);
            this.panelVelocityAxis.Controls.Add(this.checkBoxVelocityAxisX);
            this.panelVelocityAxis.Location = new System.Drawing.Point(20, 443);
            this.panelVelocityAxis.Name = "panelVelocityAxis";
            this.panelVelocityAxis.Size = new System.Drawing.Size(152, 92);
            this.panelVelocityAxis.TabIndex = 25;
            // 
            // checkBoxVelocityAxisZ
            // 
            this.checkBoxVelocityAxisZ.AutoSize = true;
            this.checkBoxVelocityAxisZ.Checked = true;
            this.checkBoxVelocityAxisZ.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxVelocityAxisZ.Location = new System.Drawing.Point(23, 62);
            this.checkBoxVelocityAxisZ.Name = "checkBoxVelocityAxisZ";
            this.checkBoxVelocityAxisZ.Size = new System.Drawing.Size(122, 19);
            this.checkBoxVelocityAxisZ.TabIndex = 3;
            this.checkBoxVelocityAxisZ.Text = "Angular Velocity Z";
            this.checkBoxVelocityAxisZ.UseVisualStyleBackColor = true;
            this.checkBoxVelocityAxisZ.CheckedChanged += new System.EventHandler(this.checkBoxVelocityAxisZ_CheckedChanged);
            // 
            // checkBoxVelocityAxisY
            // 
            this.checkBoxVelocityAxisY.AutoSize = true;
            this.checkBoxVelocityAxisY.Checked = true;
            this.checkBoxVelocityAxisY.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxVelocityAxisY.Location = new System.Drawing.Point(23, 37);
            this.checkBoxVelocityAxisY.Name = "checkBoxVelocityAxisY";
            this.checkBoxVelocityAxisY.Size = new System.Drawing.Size(122, 19);
            this.checkBoxVelocityAxisY.TabIndex = 2;
            this.checkBoxVelocityAxisY.Text = "Angular Velocity Y";
            this.checkBoxVelocityAxisY.UseVisualStyleBackColor = true;
            this.checkBoxVelocityAxisY.CheckedChanged += new System.EventHandler(this.checkBoxVelocityAxisY_CheckedChanged);
            // 
            // checkBoxVelocityAxisX
            // 
            this.checkBoxVelocityAxisX.AutoSize = true;
            this.checkBoxVelocityAxisX.Checked = true;
            this.checkBoxVelocityAxisX.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxVelocityAxisX.Location = new System.Drawing.Point(23, 12);
            this.checkBoxVelocityAxisX.Name = "checkBoxVelocityAxisX";
            this.checkBoxVelocityAxisX.Size = new System.Drawing.Size(122, 19);
            this.checkBoxVelocityAxisX.TabIndex = 1;
            this.checkBoxVelocityAxisX.Text = "Angular Velocity X";
            this.checkBoxVelocityAxisX.UseVisualStyleBackColor = true;
            this.checkBoxVelocityAxisX.CheckedChanged += new System.EventHandler(this.checkBoxVelocityAxisX_CheckedChanged);
            // 
            // titleVelocity
            // 
            this.titleVelocity.BackColor = System.Drawing.Color.White;
            this.titleVelocity.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.titleVelocity.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
            this.titleVelocity.Location = new System.Drawing.Point(20, 417);
            this.titleVelocity.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.titleVelocity.Name = "titleVelocity";
            this.titleVelocity.Size = new System.Drawing.Size(152, 27);
            this.titleVelocity.TabIndex = 26;
            this.titleVelocity.Text = "Velocity Axis";
            this.titleVelocity.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panelGraphView
            // 
            this.panelGraphView.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelGraphView.Controls.Add(this.checkBoxViewVelocityGraph);
            this.panelGraphView.Controls.Add(this.checkBoxGraphAccelerationView);
            this.panelGraphView.Location = new System.Drawing.Point(20, 193);
            this.panelGraphView.Name = "panelGraphView";
            this.panelGraphView.Size = new System.Drawing.Size(152, 67);
            this.panelGraphView.TabIndex = 27;
            // 
            // checkBoxViewVelocityGraph
            // 
            this.checkBoxViewVelocityGraph.AutoSize = true;
            this.checkBoxViewVelocityGraph.Checked = true;
            this.checkBoxViewVelocityGraph.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxViewVelocityGraph.Location = new System.Drawing.Point(23, 37);
            this.checkBoxViewVelocityGraph.Name = "checkBoxViewVelocityGraph";
            this.checkBoxViewVelocityGraph.Size = new System.Drawing.Size(102, 19);
            this.checkBoxViewVelocityGraph.TabIndex = 2;
            this.checkBoxViewVelocityGraph.Text = "Velocity Graph";
            this.checkBoxViewVelocityGraph.UseVisualStyleBackColor = true;
            this.checkBoxViewVelocityGraph.CheckedChanged += new System.EventHandler(this.checkBoxViewVelocityGraph_CheckedChanged);
            // 
            // checkBoxGraphAccelerationView
            // 
            this.checkBoxGraphAccelerationView.AutoSize = true;
            this.checkBoxGraphAccelerationView.Checked = true;
            this.checkBoxGraphAccelerationView.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxGraphAccelerationView.Location = new System.Drawing.Point(23, 12);
            this.checkBoxGraphAccelerationView.Name = "checkBoxGraphAccelerationView";
            this.checkBoxGraphAccelerationView.Size = new System.Drawing.Size(127, 19);
            this.checkBoxGraphAccelerationView.TabIndex = 1;
            this.checkBoxGraphAccelerationView.Text = "Acceleration Graph";
            this.checkBoxGraphAccelerationView.UseVisualStyleBackColor = true;
            this.checkBoxGraphAccelerationView.CheckedChanged += new System.EventHandler(this.checkBoxGraphAccelerationView_CheckedChanged);
            // 
            // titleGraphView
            // 
            this.titleGraphView.BackColor = System.Drawing.Color.White;
            this.titleGraphView.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.titleGraphView.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
            this.titleGraphView.Location = new System.Drawing.Point(20, 167);
            this.titleGraphView.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.titleGraphView.Name = "titleGraphView";
            this.titleGraphView.Size = new System.Drawing.Size(152, 27);
            this.titleGraphView.TabIndex = 28;
            this.titleGraphView.Text = "Graph View";
            this.titleGraphView.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // titleControl
            // 
            this.titleControl.BackColor = System.Drawing.Color.White;
            this.titleControl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.titleControl.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.titleControl.Location = new System.Drawing.Point(836, 540);
            this.titleControl.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.titleControl.Name = "titleControl";
            this.titleControl.Size = new System.Drawing.Size(216, 27);
            this.titleControl.TabIndex = 42;
            this.titleControl.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panelControl
            // 
            this.panelControl.BackColor = System.Drawing.Color.LightSkyBlue;
            this.panelControl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelControl.Controls.Add(this.buttonLoadSavedData);
            this.panelControl.Controls.Add(this.buttonStop);
            this.panelControl.Controls.Add(this.label4);
            this.panelControl.Controls.Add(this.buttonStartRecording);
            this.panelControl.Controls.Add(this.buttonStart);
            this.panelControl.Location = new System.Drawing.Point(836, 566);
            this.panelControl.Name = "panelControl";
            this.panelControl.Size = new System.Drawing.Size(216, 168);
            this.panelControl.TabIndex = 41;
            // 
            // buttonLoadSavedData
            // 
            this.buttonLoadSavedData.Location = new System.Drawing.Point(46, 126);
            this.buttonLoadSavedData.Name = "buttonLoadSavedData";
            this.buttonLoadSavedData.Size = new System.Drawing.Size(124, 23);
            this.buttonLoadSavedData.TabIndex = 6;
            this.buttonLoadSavedData.Text = "Load Saved Data";
            this.buttonLoadSavedData.UseVisualStyleBackColor = true;
            this.buttonLoadSavedData.Click += new System.EventHandler(this.buttonLoadSavedData_Click);
            // 
            // buttonStop
            // 
            this.buttonStop.Location = new System.Drawing.Point(42, 78);
            this.buttonStop.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
            this.buttonStop.Name = "buttonStop";
            this.buttonStop.Size = new System.Drawing.Size(128, 27);
            this.buttonStop.TabIndex = 4;
            this.buttonStop.Text = "Stop";
            this.buttonStop.UseVisualStyleBackColor = true;
            this.buttonStop.Click += new System.EventHandler(this.buttonStop_Click);
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.ForeColor = System.Drawing.SystemColors.ControlLight;
            this.label4.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.label4.Location = new System.Drawing.Point(59, 101);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(100, 23);
            this.label4.TabIndex = 7;
            this.label4.Text = "_______________________________";
            // 
            // buttonStartRecording
            // 
            this.buttonStartRecording.Location = new System.Drawing.Point(42, 45);
            this.buttonStartRecording.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
            this.buttonStartRecording.Name = "buttonStartRecording";
            this.buttonStartRecording.Size = new System.Drawing.Size(128, 27);
            this.buttonStartRecording.TabIndex = 5;
            this.buttonStartRecording.Text = "Start Recording";
            this.buttonStartRecording.UseVisualStyleBackColor = true;
            this.buttonStartRecording.Click += new System.EventHandler(this.buttonStartWithRecording_Click);
            // 
            // buttonStart
            // 
            this.buttonStart.Location = new System.Drawing.Point(42, 12);
            this.buttonStart.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
            this.buttonStart.Name = "buttonStart";
            this.buttonStart.Size = new System.Drawing.Size(128, 27);
            this.buttonStart.TabIndex = 2;
            this.buttonStart.Text = "Start";
            this.buttonStart.UseVisualStyleBackColor = true;
            this.buttonStart.Click += new System.EventHandler(this.buttonStart_Click);
            // 
            // titleRecording
            // 
            this.titleRecording.BackColor = System.Drawing.Color.White;
            this.titleRecording.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.titleRecording.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
            this.titleRecording.Location = new System.Drawing.Point(836, 375);
            this.titleRecording.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.titleRecording.Name = "titleRecording";
            this.titleRecording.Size = new System.Drawing.Size(215, 27);
            this.titleRecording.TabIndex = 44;
            this.titleRecording.Text = "Recording Data File";
            this.titleRecording.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panelRecording
            // 
            this.panelRecording.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelRecording.Controls.Add(this.buttonGenerateFileName);
            this.panelRecording.Controls.Add(this.textBoxRecordedFile);
            this.panelRecording.Controls.Add(this.labelRecordingFile);
            this.panelRecording.Controls.Add(this.labelRecordingFolder);
            this.panelRecording.Controls.Add(this.buttonBrowse);
            this.panelRecording.Controls.Add(this.textBoxRecordedFolder);
            this.panelRecording.Location = new System.Drawing.Point(836, 401);
            this.panelRecording.Name = "panelRecording";
            this.panelRecording.Size = new System.Drawing.Size(215, 117);
            this.panelRecording.TabIndex = 43;
            // 
            // buttonGenerateFileName
            // 
            this.buttonGenerateFileName.Location = new System.Drawing.Point(178, 78);
            this.buttonGenerateFileName.Name = "buttonGenerateFileName";
            this.buttonGenerateFileName.Size = new System.Drawing.Size(28, 23);
            this.buttonGenerateFileName.TabIndex = 11;
            this.buttonGenerateFileName.Text = "#";
            this.toolTipIMU.SetToolTip(this.buttonGenerateFileName, "Auto generate file name");
            this.buttonGenerateFileName.UseVisualStyleBackColor = true;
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
            // 
            this.labelRecordingFile.AutoSize = true;
            this.labelRecordingFile.Location = new System.Drawing.Point(13, 60);
            this.labelRecordingFile.Name = "labelRecordingFile";
            this.labelRecordingFile.Size = new System.Drawing.Size(28, 15);
            this.labelRecordingFile.TabIndex = 9;
            this.labelRecordingFile.Text = "File:";
            // 
            // labelRecordingFolder
            // 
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
            this.toolTipIMU.SetToolTip(this.buttonBrowse, "Select the recording data folder");
            this.buttonBrowse.UseVisualStyleBackColor = true;
            this.buttonBrowse.Click += new System.EventHandler(this.buttonBrowse_Click);
            // 
            // textBoxRecordedFolder
            // 
            this.textBoxRecordedFolder.Location = new System.Drawing.Point(12, 27);
            this.textBoxRecordedFolder.Name = "textBoxRecordedFolder";
            this.textBoxRecordedFolder.Size = new System.Drawing.Size(163, 23);
            this.textBoxRecordedFolder.TabIndex = 6;
            // 
            // titleAmplitudeSpectrum
            // 
            this.titleAmplitudeSpectrum.BackColor = System.Drawing.Color.White;
            this.titleAmplitudeSpectrum.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.titleAmplitudeSpectrum.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
            this.titleAmplitudeSpectrum.Location = new System.Drawing.Point(836, 151);
            this.titleAmplitudeSpectrum.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.titleAmplitudeSpectrum.Name = "titleAmplitudeSpectrum";
            this.titleAmplitudeSpectrum.Size = new System.Drawing.Size(215, 27);
            this.titleAmplitudeSpectrum.TabIndex = 45;
            this.titleAmplitudeSpectrum.Text = "Amplitude Spectrum";
            this.titleAmplitudeSpectrum.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panelAmplitudeSpectrum
            // 
            this.panelAmplitudeSpectrum.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelAmplitudeSpectrum.Controls.Add(this.labelSec);
            this.panelAmplitudeSpectrum.Controls.Add(this.textBoxShowFftOfLastSeconds);
            this.panelAmplitudeSpectrum.Controls.Add(this.radioButtonShowFftOfLastSeconds);
            this.panelAmplitudeSpectrum.Controls.Add(this.radioButtonShowFftOfAllAccumulatedData);
            this.panelAmplitudeSpectrum.Controls.Add(this.textBoxRefreshRate);
            this.panelAmplitudeSpectrum.Controls.Add(this.labelRefreshRate);
            this.panelAmplitudeSpectrum.Location = new System.Drawing.Point(836, 177);
            this.panelAmplitudeSpectrum.Name = "panelAmplitudeSpectrum";
            this.panelAmplitudeSpectrum.Size = new System.Drawing.Size(215, 100);
            this.panelAmplitudeSpectrum.TabIndex = 44;
            // 
            // labelSec
            // 
            this.labelSec.AutoSize = true;
            this.labelSec.Location = new System.Drawing.Point(156, 70);
            this.labelSec.Name = "labelSec";
            this.labelSec.Size = new System.Drawing.Size(24, 15);
            this.labelSec.TabIndex = 9;
            this.labelSec.Text = "sec";
            // 
            // textBoxShowFftOfLastSeconds
            // 
            this.textBoxShowFftOfLastSeconds.Location = new System.Drawing.Point(92, 66);
            this.textBoxShowFftOfLastSeconds.Name = "textBoxShowFftOfLastSeconds";
            this.textBoxShowFftOfLastSeconds.Size = new System.Drawing.Size(57, 23);
            this.textBoxShowFftOfLastSeconds.TabIndex = 8;
            this.textBoxShowFftOfLastSeconds.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // radioButtonShowFftOfLastSeconds
            // 
            this.radioButtonShowFftOfLastSeconds.AutoSize = true;
            this.radioButtonShowFftOfLastSeconds.Location = new System.Drawing.Point(13, 68);
            this.radioButtonShowFftOfLastSeconds.Name = "radioButtonShowFftOfLastSeconds";
            this.radioButtonShowFftOfLastSeconds.Size = new System.Drawing.Size(75, 19);
            this.radioButtonShowFftOfLastSeconds.TabIndex = 7;
            this.radioButtonShowFftOfLastSeconds.TabStop = true;
            this.radioButtonShowFftOfLastSeconds.Text = "Show last";
            this.radioButtonShowFftOfLastSeconds.UseVisualStyleBackColor = true;
            // 
            // radioButtonShowFftOfAllAccumulatedData
            // 
            this.radioButtonShowFftOfAllAccumulatedData.AutoSize = true;
            this.radioButtonShowFftOfAllAccumulatedData.Location = new System.Drawing.Point(13, 45);
            this.radioButtonShowFftOfAllAccumulatedData.Name = "radioButtonShowFftOfAllAccumulatedData";
            this.radioButtonShowFftOfAllAccumulatedData.Size = new System.Drawing.Size(167, 19);
            this.radioButtonShowFftOfAllAccumulatedData.TabIndex = 6;
            this.radioButtonShowFftOfAllAccumulatedData.TabStop = true;
            this.radioButtonShowFftOfAllAccumulatedData.Text = "Show all accumulated data";
            this.radioButtonShowFftOfAllAccumulatedData.UseVisualStyleBackColor = true;
            // 
            // textBoxRefreshRate
            // 
            this.textBoxRefreshRate.Location = new System.Drawing.Point(139, 7);
            this.textBoxRefreshRate.Name = "textBoxRefreshRate";
            this.textBoxRefreshRate.Size = new System.Drawing.Size(48, 23);
            this.textBoxRefreshRate.TabIndex = 3;
            this.textBoxRefreshRate.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // labelRefreshRate
            // 
            this.labelRefreshRate.AutoSize = true;
            this.labelRefreshRate.Location = new System.Drawing.Point(13, 11);
            this.labelRefreshRate.Name = "labelRefreshRate";
            this.labelRefreshRate.Size = new System.Drawing.Size(111, 15);
            this.labelRefreshRate.TabIndex = 2;
            this.labelRefreshRate.Text = "Refresh rate [msec]:";
            // 
            // titleTemperature
            // 
            this.titleTemperature.BackColor = System.Drawing.Color.White;
            this.titleTemperature.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.titleTemperature.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
            this.titleTemperature.Location = new System.Drawing.Point(20, 647);
            this.titleTemperature.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.titleTemperature.Name = "titleTemperature";
            this.titleTemperature.Size = new System.Drawing.Size(152, 27);
            this.titleTemperature.TabIndex = 47;
            this.titleTemperature.Text = "Temperature";
            this.titleTemperature.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panelTemperature
            // 
            this.panelTemperature.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelTemperature.Controls.Add(this.labelTemperature);
            this.panelTemperature.Location = new System.Drawing.Point(20, 673);
            this.panelTemperature.Name = "panelTemperature";
            this.panelTemperature.Size = new System.Drawing.Size(152, 62);
            this.panelTemperature.TabIndex = 46;
            // 
            // labelTemperature
            // 
            this.labelTemperature.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelTemperature.Location = new System.Drawing.Point(20, 17);
            this.labelTemperature.Name = "labelTemperature";
            this.labelTemperature.Size = new System.Drawing.Size(111, 24);
            this.labelTemperature.TabIndex = 3;
            this.labelTemperature.Text = "-";
            this.labelTemperature.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // timerTemperature
            // 
            this.timerTemperature.Tick += new System.EventHandler(this.timerTemperature_Tick);
            // 
            // panelAmplitude
            // 
            this.panelAmplitude.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelAmplitude.Controls.Add(this.radioButtonAmpLinear);
            this.panelAmplitude.Controls.Add(this.radioButtonAmpLog);
            this.panelAmplitude.Location = new System.Drawing.Point(837, 319);
            this.panelAmplitude.Name = "panelAmplitude";
            this.panelAmplitude.Size = new System.Drawing.Size(215, 39);
            this.panelAmplitude.TabIndex = 48;
            // 
            // radioButtonAmpLinear
            // 
            this.radioButtonAmpLinear.AutoSize = true;
            this.radioButtonAmpLinear.Location = new System.Drawing.Point(122, 9);
            this.radioButtonAmpLinear.Name = "radioButtonAmpLinear";
            this.radioButtonAmpLinear.Size = new System.Drawing.Size(57, 19);
            this.radioButtonAmpLinear.TabIndex = 1;
            this.radioButtonAmpLinear.TabStop = true;
            this.radioButtonAmpLinear.Text = "Linear";
            this.radioButtonAmpLinear.UseVisualStyleBackColor = true;
            this.radioButtonAmpLinear.CheckedChanged += new System.EventHandler(this.radioButtonAmpLinear_CheckedChanged);
            // 
            // radioButtonAmpLog
            // 
            this.radioButtonAmpLog.AutoSize = true;
            this.radioButtonAmpLog.Location = new System.Drawing.Point(41, 9);
            this.radioButtonAmpLog.Name = "radioButtonAmpLog";
            this.radioButtonAmpLog.Size = new System.Drawing.Size(45, 19);
            this.radioButtonAmpLog.TabIndex = 0;
            this.radioButtonAmpLog.TabStop = true;
            this.radioButtonAmpLog.Text = "Log";
            this.radioButtonAmpLog.UseVisualStyleBackColor = true;
            this.radioButtonAmpLog.CheckedChanged += new System.EventHandler(this.radioButtonAmpLog_CheckedChanged);
            // 
            // titleAmplitude
            // 
            this.titleAmplitude.BackColor = System.Drawing.Color.White;
            this.titleAmplitude.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.titleAmplitude.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
            this.titleAmplitude.Location = new System.Drawing.Point(837, 293);
            this.titleAmplitude.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.titleAmplitude.Name = "titleAmplitude";
            this.titleAmplitude.Size = new System.Drawing.Size(215, 27);
            this.titleAmplitude.TabIndex = 49;
            this.titleAmplitude.Text = "Amplitude";
            this.titleAmplitude.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // button100HzFFT
            // 
            this.button100HzFFT.Location = new System.Drawing.Point(40, 582);
            this.button100HzFFT.Name = "button100HzFFT";
            this.button100HzFFT.Size = new System.Drawing.Size(75, 23);
            this.button100HzFFT.TabIndex = 53;
            this.button100HzFFT.Text = "100 Hz FFT";
            this.button100HzFFT.UseVisualStyleBackColor = true;
            this.button100HzFFT.Visible = false;
            this.button100HzFFT.Click += new System.EventHandler(this.button100HzFFT_Click);
            // 
            // titleInformation
            // 
            this.titleInformation.BackColor = System.Drawing.Color.White;
            this.titleInformation.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.titleInformation.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
            this.titleInformation.Location = new System.Drawing.Point(836, 24);
            this.titleInformation.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.titleInformation.Name = "titleInformation";
            this.titleInformation.Size = new System.Drawing.Size(215, 27);
            this.titleInformation.TabIndex = 55;
            this.titleInformation.Text = "Information";
            this.titleInformation.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panelInformation
            // 
            this.panelInformation.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelInformation.Controls.Add(this.labelAngularVelocityRangeVal);
            this.panelInformation.Controls.Add(this.labelAccelerationRangeVal);
            this.panelInformation.Controls.Add(this.labelAngularVelocityRange);
            this.panelInformation.Controls.Add(this.labelAccelerationRange);
            this.panelInformation.Controls.Add(this.labelSamplingRateVal);
            this.panelInformation.Controls.Add(this.labelSamplingRate);
            this.panelInformation.Location = new System.Drawing.Point(836, 50);
            this.panelInformation.Name = "panelInformation";
            this.panelInformation.Size = new System.Drawing.Size(215, 86);
            this.panelInformation.TabIndex = 54;
            // 
            // labelAngularVelocityRangeVal
            // 
            this.labelAngularVelocityRangeVal.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelAngularVelocityRangeVal.Location = new System.Drawing.Point(139, 57);
            this.labelAngularVelocityRangeVal.Name = "labelAngularVelocityRangeVal";
            this.labelAngularVelocityRangeVal.Size = new System.Drawing.Size(67, 22);
            this.labelAngularVelocityRangeVal.TabIndex = 55;
            this.labelAngularVelocityRangeVal.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelAccelerationRangeVal
            // 
            this.labelAccelerationRangeVal.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelAccelerationRangeVal.Location = new System.Drawing.Point(139, 31);
            this.labelAccelerationRangeVal.Name = "labelAccelerationRangeVal";
            this.labelAccelerationRangeVal.Size = new System.Drawing.Size(67, 22);
            this.labelAccelerationRangeVal.TabIndex = 54;
            this.labelAccelerationRangeVal.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelAngularVelocityRange
            // 
            this.labelAngularVelocityRange.AutoSize = true;
            this.labelAngularVelocityRange.Location = new System.Drawing.Point(4, 61);
            this.labelAngularVelocityRange.Name = "labelAngularVelocityRange";
            this.labelAngularVelocityRange.Size = new System.Drawing.Size(132, 15);
            this.labelAngularVelocityRange.TabIndex = 53;
            this.labelAngularVelocityRange.Text = "Angular Velocity Range:";
            // 
            // labelAccelerationRange
            // 
            this.labelAccelerationRange.AutoSize = true;
            this.labelAccelerationRange.Location = new System.Drawing.Point(4, 35);
            this.labelAccelerationRange.Name = "labelAccelerationRange";
            this.labelAccelerationRange.Size = new System.Drawing.Size(112, 15);
            this.labelAccelerationRange.TabIndex = 52;
            this.labelAccelerationRange.Text = "Acceleration Range:";
            // 
            // labelSamplingRateVal
            // 
            this.labelSamplingRateVal.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelSamplingRateVal.Location = new System.Drawing.Point(139, 5);
            this.labelSamplingRateVal.Name = "labelSamplingRateVal";
            this.labelSamplingRateVal.Size = new System.Drawing.Size(67, 22);
            this.labelSamplingRateVal.TabIndex = 51;
            this.labelSamplingRateVal.Text = "XXX";
            this.labelSamplingRateVal.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelSamplingRate
            // 
            this.labelSamplingRate.AutoSize = true;
            this.labelSamplingRate.Location = new System.Drawing.Point(4, 9);
            this.labelSamplingRate.Name = "labelSamplingRate";
            this.labelSamplingRate.Size = new System.Drawing.Size(86, 15);
            this.labelSamplingRate.TabIndex = 11;
            this.labelSamplingRate.Text = "Sampling Rate:";
            // 
            // checkBoxGenerateSyntheticSignal
            // 
            this.checkBoxGenerateSyntheticSignal.AutoSize = true;
            this.checkBoxGenerateSyntheticSignal.Location = new System.Drawing.Point(40, 611);
            this.checkBoxGenerateSyntheticSignal.Name = "checkBoxGenerateSyntheticSignal";
            this.checkBoxGenerateSyntheticSignal.Size = new System.Drawing.Size(149, 19);
            this.checkBoxGenerateSyntheticSignal.TabIndex = 4;
            this.checkBoxGenerateSyntheticSignal.Text = "Syntethic signal for FFT";
            this.checkBoxGenerateSyntheticSignal.UseVisualStyleBackColor = true;
            this.checkBoxGenerateSyntheticSignal.Visible = false;
            // 
            // buttonRawDataStart
            // 
            this.buttonRawDataStart.Location = new System.Drawing.Point(20, 543);
            this.buttonRawDataStart.Name = "buttonRawDataStart";
            this.buttonRawDataStart.Size = new System.Drawing.Size(75, 23);
            this.buttonRawDataStart.TabIndex = 56;
            this.buttonRawDataStart.Text = "Raw data";
            this.buttonRawDataStart.UseVisualStyleBackColor = true;
            this.buttonRawDataStart.Visible = false;
            this.buttonRawDataStart.Click += new System.EventHandler(this.buttonRawDataStart_Click);
            // 
            // buttonCollectRawData
            // 
            this.buttonCollectRawData.Location = new System.Drawing.Point(197, 741);
            this.buttonCollectRawData.Name = "buttonCollectRawData";
            this.buttonCollectRawData.Size = new System.Drawing.Size(106, 23);
            this.buttonCollectRawData.TabIndex = 57;
            this.buttonCollectRawData.Text = "Collect Raw data";
            this.buttonCollectRawData.UseVisualStyleBackColor = true;
            this.buttonCollectRawData.Visible = false;
            this.buttonCollectRawData.Click += new System.EventHandler(this.buttonCollectRawData_Click);
            // 
            // IMUForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Gold;
            this.ClientSize = new System.Drawing.Size(1347, 785);
            this.Controls.Add(this.buttonCollectRawData);
            this.Controls.Add(this.buttonRawDataStart);
            this.Controls.Add(this.checkBoxGenerateSyntheticSignal);
            this.Controls.Add(this.titleInformation);
            this.Controls.Add(this.panelInformation);
            this.Controls.Add(this.button100HzFFT);
            this.Controls.Add(this.panelAmplitude);
            this.Controls.Add(this.titleAmplitude);
            this.Controls.Add(this.titleTemperature);
            this.Controls.Add(this.panelTemperature);
            this.Controls.Add(this.panelAmplitudeSpectrum);
            this.Controls.Add(this.titleAmplitudeSpectrum);
            this.Controls.Add(this.titleRecording);
            this.Controls.Add(this.panelRecording);
            this.Controls.Add(this.titleControl);
            this.Controls.Add(this.panelControl);
            this.Controls.Add(this.titleContainer);
            this.Controls.Add(this.titleGraphView);
            this.Controls.Add(this.panelGraphView);
            this.Controls.Add(this.titleVelocity);
            this.Controls.Add(this.panelVelocityAxis);
            this.Controls.Add(this.titleAccelerationAxis);
            this.Controls.Add(this.panelAccelerationAxis);
            this.Controls.Add(this.titleDomainView);
            this.Controls.Add(this.panelDomainView);
            this.Controls.Add(this.panelSubContainer);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.Name = "IMUForm";
            this.Text = "Form5";
            this.panelDomainView.ResumeLayout(false);
            this.panelAccelerationAxis.ResumeLayout(false);
            this.panelAccelerationAxis.PerformLayout();
            this.panelVelocityAxis.ResumeLayout(false);
            this.panelVelocityAxis.PerformLayout();
            this.panelGraphView.ResumeLayout(false);
            this.panelGraphView.PerformLayout();
            this.panelControl.ResumeLayout(false);
            this.panelRecording.ResumeLayout(false);
            this.panelRecording.PerformLayout();
            this.panelAmplitudeSpectrum.ResumeLayout(false);
            this.panelAmplitudeSpectrum.PerformLayout();
            this.panelTemperature.ResumeLayout(false);
            this.panelAmplitude.ResumeLayout(false);
            this.panelAmplitude.PerformLayout();
            this.panelInformation.ResumeLayout(false);
            this.panelInformation.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
