using BackendJalteLio;
using BusinessLogicLayer;
using Shared.Code;
using Shared.Enums;

namespace JalteLio
{
    partial class NoiseForm
    {
        private System.ComponentModel.IContainer components = null;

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
            this.startButton = new System.Windows.Forms.Button();
            this.stopButton = new System.Windows.Forms.Button();
            this.labelStdDevValue = new System.Windows.Forms.Label();
            this.labelPeakValue = new System.Windows.Forms.Label();
            this.labelMeanValue = new System.Windows.Forms.Label();
            this.timeWindowNumeric = new System.Windows.Forms.NumericUpDown();
            this.labelSec = new System.Windows.Forms.Label();
            this.panelStandardDeviation = new System.Windows.Forms.Label();
            this.labelStdDev = new System.Windows.Forms.Label();
            this.labelMean = new System.Windows.Forms.Label();
            this.labelPeak = new System.Windows.Forms.Label();
            this.labelPeakUnit = new System.Windows.Forms.Label();
            this.labelStdDevUnit = new System.Windows.Forms.Label();
            this.labelMeanUnit = new System.Windows.Forms.Label();
            this.titleStandardDeviation = new System.Windows.Forms.Label();
            this.radioButtonDegreeMinutesSeconds = new System.Windows.Forms.RadioButton();
            this.radioButtonDeg = new System.Windows.Forms.RadioButton();
            this.panelControl = new ExtLabel();
            this.titleControl = new System.Windows.Forms.Label();
            this.panelLog = new System.Windows.Forms.Panel();
            this.titleLog = new System.Windows.Forms.Label();
            this.panelUnits = new System.Windows.Forms.Panel();
            this.radioButtonRadian = new System.Windows.Forms.RadioButton();
            this.titleUnits = new System.Windows.Forms.Label();
            this.zedGraphLine = new ZedGraph.ZedGraphControl();
            this.zedGraphHistogram = new ZedGraph.ZedGraphControl();
            this.titleBinSize = new System.Windows.Forms.Label();
            this.panelBinSize = new System.Windows.Forms.Panel();
            this.labelUnits = new System.Windows.Forms.Label();
            this.binSizeTextBox = new System.Windows.Forms.TextBox();
            this.titleAttention = new System.Windows.Forms.Label();
            this.labelAttention = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.timeWindowNumeric)).BeginInit();
            this.panelStandardDeviation.SuspendLayout();
            this.panelControl.SuspendLayout();
            this.panelLog.SuspendLayout();
            this.panelUnits.SuspendLayout();
            this.panelBinSize.SuspendLayout();
            this.SuspendLayout();
            // 
            // startButton
            // 
            this.startButton.Location = new System.Drawing.Point(51, 31);
            this.startButton.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
            this.startButton.Name = "startButton";
            this.startButton.Size = new System.Drawing.Size(103, 27);
            this.startButton.TabIndex = 2;
            this.startButton.Text = "Start";
            this.startButton.UseVisualStyleBackColor = true;
            this.startButton.Click += new System.EventHandler(this.startButton_Click);
            // 
            // stopButton
            // 
            this.stopButton.Location = new System.Drawing.Point(51, 67);
            this.stopButton.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
            this.stopButton.Name = "stopButton";
            this.stopButton.Size = new System.Drawing.Size(103, 27);
            this.stopButton.TabIndex = 3;
            this.stopButton.Text = "Stop";
            this.stopButton.UseVisualStyleBackColor = true;
            this.stopButton.Click += new System.EventHandler(this.stopButton_Click);
            // 
            // labelStdDevValue
            // 
            this.labelStdDevValue.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelStdDevValue.Location = new System.Drawing.Point(93, 48);
            this.labelStdDevValue.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.labelStdDevValue.Name = "labelStdDevValue";
            this.labelStdDevValue.Size = new System.Drawing.Size(66, 26);
            this.labelStdDevValue.TabIndex = 7;
            this.labelStdDevValue.Text = "lblStdDev";
            this.labelStdDevValue.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelPeakValue
            // 
            this.labelPeakValue.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelPeakValue.Location = new System.Drawing.Point(93, 83);
            this.labelPeakValue.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.labelPeakValue.Name = "labelPeakValue";
            this.labelPeakValue.Size = new System.Drawing.Size(66, 26);
            this.labelPeakValue.TabIndex = 8;
            this.labelPeakValue.Text = "lblPeak";
            this.labelPeakValue.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelMeanValue
            // 
            this.labelMeanValue.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelMeanValue.Location = new System.Drawing.Point(93, 14);
            this.labelMeanValue.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.labelMeanValue.Name = "labelMeanValue";
            this.labelMeanValue.Size = new System.Drawing.Size(66, 26);
            this.labelMeanValue.TabIndex = 9;
            this.labelMeanValue.Text = "lblMean";
            this.labelMeanValue.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // timeWindowNumeric
            // 
            this.timeWindowNumeric.Location = new System.Drawing.Point(17, 12);
            this.timeWindowNumeric.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
            this.timeWindowNumeric.Name = "timeWindowNumeric";
            this.timeWindowNumeric.Size = new System.Drawing.Size(85, 23);
            this.timeWindowNumeric.TabIndex = 10;
            this.timeWindowNumeric.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.timeWindowNumeric.Value = new decimal(new int[] { 5, 0, 0, 0 });
            this.timeWindowNumeric.ValueChanged += new System.EventHandler(this.timeWindowNumeric_ValueChanged);
            // 
            // labelSec
            // 
            this.labelSec.AutoSize = true;
            this.labelSec.Location = new System.Drawing.Point(112, 16);
            this.labelSec.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.labelSec.Name = "labelSec";
            this.labelSec.Size = new System.Drawing.Size(32, 15);
            this.labelSec.TabIndex = 11;
            this.labelSec.Text = "[sec]";
            // 
            // panelStandardDeviation
            // 
            this.panelStandardDeviation.BackColor = System.Drawing.Color.FromArgb(167, 191, 216);
            this.panelStandardDeviation.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelStandardDeviation.Controls.Add(this.labelStdDev);
            this.panelStandardDeviation.Controls.Add(this.labelMean);
            this.panelStandardDeviation.Controls.Add(this.labelPeak);
            this.panelStandardDeviation.Controls.Add(this.labelMeanValue);
            this.panelStandardDeviation.Controls.Add(this.labelPeakValue);
            this.panelStandardDeviation.Controls.Add(this.labelStdDevValue);
            this.panelStandardDeviation.Controls.Add(this.labelPeakUnit);
            this.panelStandardDeviation.Controls.Add(this.labelStdDevUnit);
            this.panelStandardDeviation.Controls.Add(this.labelMeanUnit);
            this.panelStandardDeviation.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.panelStandardDeviation.Location = new System.Drawing.Point(464, 424);
            this.panelStandardDeviation.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.panelStandardDeviation.Name = "panelStandardDeviation";
            this.panelStandardDeviation.Size = new System.Drawing.Size(226, 130);
            this.panelStandardDeviation.TabIndex = 18;
            this.panelStandardDeviation.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelStdDev
            // 
            this.labelStdDev.AutoSize = true;
            this.labelStdDev.BackColor = System.Drawing.Color.Transparent;
            this.labelStdDev.Location = new System.Drawing.Point(14, 55);
            this.labelStdDev.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.labelStdDev.Name = "labelStdDev";
            this.labelStdDev.Size = new System.Drawing.Size(47, 15);
            this.labelStdDev.TabIndex = 13;
            this.labelStdDev.Text = "StdDev:";
            // 
            // labelMean
            // 
            this.labelMean.AutoSize = true;
            this.labelMean.BackColor = System.Drawing.Color.Transparent;
            this.labelMean.Location = new System.Drawing.Point(14, 21);
            this.labelMean.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.labelMean.Name = "labelMean";
            this.labelMean.Size = new System.Drawing.Size(40, 15);
            this.labelMean.TabIndex = 14;
            this.labelMean.Text = "Mean:";
            // 
            // labelPeak
            // 
            this.labelPeak.AutoSize = true;
            this.labelPeak.BackColor = System.Drawing.Color.Transparent;
            this.labelPeak.Location = new System.Drawing.Point(14, 90);
            this.labelPeak.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.labelPeak.Name = "labelPeak";
            this.labelPeak.Size = new System.Drawing.Size(77, 15);
            this.labelPeak.TabIndex = 19;
            this.labelPeak.Text = "Peak to Peak:";
            // 
            // labelPeakUnit
            // 
            this.labelPeakUnit.Location = new System.Drawing.Point(165, 88);
            this.labelPeakUnit.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.labelPeakUnit.Name = "labelPeakUnit";
            this.labelPeakUnit.Size = new System.Drawing.Size(53, 26);
            this.labelPeakUnit.TabIndex = 31;
            this.labelPeakUnit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelStdDevUnit
            // 
            this.labelStdDevUnit.Location = new System.Drawing.Point(165, 54);
            this.labelStdDevUnit.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.labelStdDevUnit.Name = "labelStdDevUnit";
            this.labelStdDevUnit.Size = new System.Drawing.Size(53, 26);
            this.labelStdDevUnit.TabIndex = 30;
            this.labelStdDevUnit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelMeanUnit
            // 
            this.labelMeanUnit.Location = new System.Drawing.Point(165, 15);
            this.labelMeanUnit.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.labelMeanUnit.Name = "labelMeanUnit";
            this.labelMeanUnit.Size = new System.Drawing.Size(53, 26);
            this.labelMeanUnit.TabIndex = 29;
            this.labelMeanUnit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // titleStandardDeviation
            // 
            this.titleStandardDeviation.BackColor = System.Drawing.Color.White;
            this.titleStandardDeviation.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.titleStandardDeviation.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
            this.titleStandardDeviation.Location = new System.Drawing.Point(464, 398);
            this.titleStandardDeviation.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.titleStandardDeviation.Name = "titleStandardDeviation";
            this.titleStandardDeviation.Size = new System.Drawing.Size(226, 27);
            this.titleStandardDeviation.TabIndex = 17;
            this.titleStandardDeviation.Text = "Standard Deviation";
            this.titleStandardDeviation.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // radioButtonDegreeMinutesSeconds
            // 
            this.radioButtonDegreeMinutesSeconds.Location = new System.Drawing.Point(15, 56);
            this.radioButtonDegreeMinutesSeconds.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
            this.radioButtonDegreeMinutesSeconds.Name = "radioButtonDegreeMinutesSeconds";
            this.radioButtonDegreeMinutesSeconds.Size = new System.Drawing.Size(160, 19);
            this.radioButtonDegreeMinutesSeconds.TabIndex = 1;
            this.radioButtonDegreeMinutesSeconds.Text = "Degrees Minutes Seconds";
            this.radioButtonDegreeMinutesSeconds.UseVisualStyleBackColor = true;
            this.radioButtonDegreeMinutesSeconds.CheckedChanged += new System.EventHandler(this.radioButtonsUnit_CheckedChanged);
            // 
            // radioButtonDeg
            // 
            this.radioButtonDeg.AutoSize = true;
            this.radioButtonDeg.Checked = true;
            this.radioButtonDeg.Location = new System.Drawing.Point(15, 25);
            this.radioButtonDeg.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
            this.radioButtonDeg.Name = "radioButtonDeg";
            this.radioButtonDeg.Size = new System.Drawing.Size(62, 19);
            this.radioButtonDeg.TabIndex = 0;
            this.radioButtonDeg.TabStop = true;
            this.radioButtonDeg.Text = "Degree";
            this.radioButtonDeg.UseVisualStyleBackColor = true;
            this.radioButtonDeg.CheckedChanged += new System.EventHandler(this.radioButtonsUnit_CheckedChanged);
            // 
            // panelControl
            // 
            this.panelControl.BackColor = System.Drawing.SystemColors.ControlLight;
            this.panelControl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelControl.Controls.Add(this.startButton);
            this.panelControl.Controls.Add(this.stopButton);
            this.panelControl.Location = new System.Drawing.Point(823, 424);
            this.panelControl.Name = "panelControl";
            this.panelControl.Size = new System.Drawing.Size(200, 130);
            this.panelControl.TabIndex = 20;
            // 
            // titleControl
            // 
            this.titleControl.BackColor = System.Drawing.Color.White;
            this.titleControl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.titleControl.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.titleControl.Location = new System.Drawing.Point(823, 398);
            this.titleControl.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.titleControl.Name = "titleControl";
            this.titleControl.Size = new System.Drawing.Size(200, 27);
            this.titleControl.TabIndex = 21;
            this.titleControl.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panelLog
            // 
            this.panelLog.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelLog.Controls.Add(this.timeWindowNumeric);
            this.panelLog.Controls.Add(this.labelSec);
            this.panelLog.Location = new System.Drawing.Point(264, 424);
            this.panelLog.Name = "panelLog";
            this.panelLog.Size = new System.Drawing.Size(168, 49);
            this.panelLog.TabIndex = 22;
            // 
            // titleLog
            // 
            this.titleLog.BackColor = System.Drawing.Color.White;
            this.titleLog.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.titleLog.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
            this.titleLog.Location = new System.Drawing.Point(264, 398);
            this.titleLog.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.titleLog.Name = "titleLog";
            this.titleLog.Size = new System.Drawing.Size(168, 27);
            this.titleLog.TabIndex = 23;
            this.titleLog.Text = "Log Time";
            this.titleLog.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panelUnits
            // 
            this.panelUnits.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelUnits.Controls.Add(this.radioButtonRadian);
            this.panelUnits.Controls.Add(this.radioButtonDeg);
            this.panelUnits.Controls.Add(this.radioButtonDegreeMinutesSeconds);
            this.panelUnits.Location = new System.Drawing.Point(47, 420);
            this.panelUnits.Name = "panelUnits";
            this.panelUnits.Size = new System.Drawing.Size(188, 134);
            this.panelUnits.TabIndex = 24;
            // 
            // radioButtonRadian
            // 
            this.radioButtonRadian.AutoSize = true;
            this.radioButtonRadian.Location = new System.Drawing.Point(15, 87);
            this.radioButtonRadian.Name = "radioButtonRadian";
            this.radioButtonRadian.Size = new System.Drawing.Size(61, 19);
            this.radioButtonRadian.TabIndex = 2;
            this.radioButtonRadian.TabStop = true;
            this.radioButtonRadian.Text = "Radian";
            this.radioButtonRadian.UseVisualStyleBackColor = true;
            this.radioButtonRadian.CheckedChanged += new System.EventHandler(this.radioButtonsUnit_CheckedChanged);
            // 
            // titleUnits
            // 
            this.titleUnits.BackColor = System.Drawing.Color.White;
            this.titleUnits.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.titleUnits.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
            this.titleUnits.Location = new System.Drawing.Point(47, 398);
            this.titleUnits.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.titleUnits.Name = "titleUnits";
            this.titleUnits.Size = new System.Drawing.Size(188, 27);
            this.titleUnits.TabIndex = 25;
            this.titleUnits.Text = "Units";
            this.titleUnits.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // zedGraphLine
            // 
            this.zedGraphLine.Location = new System.Drawing.Point(48, 42);
            this.zedGraphLine.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.zedGraphLine.Name = "zedGraphLine";
            this.zedGraphLine.ScrollGrace = 0D;
            this.zedGraphLine.ScrollMaxX = 0D;
            this.zedGraphLine.ScrollMaxY = 0D;
            this.zedGraphLine.ScrollMaxY2 = 0D;
            this.zedGraphLine.ScrollMinX = 0D;
            this.zedGraphLine.ScrollMinY = 0D;
            this.zedGraphLine.ScrollMinY2 = 0D;
            this.zedGraphLine.Size = new System.Drawing.Size(470, 300);
            this.zedGraphLine.TabIndex = 26;
            this.zedGraphLine.UseExtendedPrintDialog = true;
            // 
            // zedGraphHistogram
            // 
            this.zedGraphHistogram.Location = new System.Drawing.Point(560, 42);
            this.zedGraphHistogram.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.zedGraphHistogram.Name = "zedGraphHistogram";
            this.zedGraphHistogram.ScrollGrace = 0D;
            this.zedGraphHistogram.ScrollMaxX = 0D;
            this.zedGraphHistogram.ScrollMaxY = 0D;
            this.zedGraphHistogram.ScrollMaxY2 = 0D;
            this.zedGraphHistogram.ScrollMinX = 0D;
            this.zedGraphHistogram.ScrollMinY = 0D;
            this.zedGraphHistogram.ScrollMinY2 = 0D;
            this.zedGraphHistogram.Size = new System.Drawing.Size(470, 300);
            this.zedGraphHistogram.TabIndex = 27;
            this.zedGraphHistogram.UseExtendedPrintDialog = true;
            // 
            // titleBinSize
            // 
            this.titleBinSize.BackColor = System.Drawing.Color.White;
            this.titleBinSize.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.titleBinSize.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
            this.titleBinSize.Location = new System.Drawing.Point(264, 480);
            this.titleBinSize.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.titleBinSize.Name = "titleBinSize";
            this.titleBinSize.Size = new System.Drawing.Size(170, 27);
            this.titleBinSize.TabIndex = 28;
            this.titleBinSize.Text = "Bin Size";
            this.titleBinSize.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panelBinSize
            // 
            this.panelBinSize.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelBinSize.Controls.Add(this.labelUnits);
            this.panelBinSize.Controls.Add(this.binSizeTextBox);
            this.panelBinSize.Location = new System.Drawing.Point(264, 505);
            this.panelBinSize.Name = "panelBinSize";
            this.panelBinSize.Size = new System.Drawing.Size(170, 49);
            this.panelBinSize.TabIndex = 23;
            // 
            // labelUnits
            // 
            this.labelUnits.Location = new System.Drawing.Point(85, 6);
            this.labelUnits.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.labelUnits.Name = "labelUnits";
            this.labelUnits.Size = new System.Drawing.Size(84, 26);
            this.labelUnits.TabIndex = 32;
            this.labelUnits.Text = "10⁻⁶ Degree";
            this.labelUnits.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // binSizeTextBox
            // 
            this.binSizeTextBox.Location = new System.Drawing.Point(17, 9);
            this.binSizeTextBox.Name = "binSizeTextBox";
            this.binSizeTextBox.Size = new System.Drawing.Size(60, 23);
            this.binSizeTextBox.TabIndex = 0;
            this.binSizeTextBox.Text = "5";
            this.binSizeTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // titleAttention
            // 
            this.titleAttention.BackColor = System.Drawing.Color.White;
            this.titleAttention.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.titleAttention.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.titleAttention.Location = new System.Drawing.Point(116, 613);
            this.titleAttention.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.titleAttention.Name = "titleAttention";
            this.titleAttention.Size = new System.Drawing.Size(94, 39);
            this.titleAttention.TabIndex = 36;
            this.titleAttention.Text = "Attention:";
            this.titleAttention.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelAttention
            // 
            this.labelAttention.BackColor = System.Drawing.Color.Yellow;
            this.labelAttention.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelAttention.Location = new System.Drawing.Point(209, 613);
            this.labelAttention.Name = "labelAttention";
            this.labelAttention.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.labelAttention.Size = new System.Drawing.Size(677, 39);
            this.labelAttention.TabIndex = 37;
            this.labelAttention.Text = "Do not rotate the encoder while performing noise measurements.";
            this.labelAttention.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // NoiseForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1108, 638);
            this.Controls.Add(this.titleAttention);
            this.Controls.Add(this.labelAttention);
            this.Controls.Add(this.panelBinSize);
            this.Controls.Add(this.titleBinSize);
            this.Controls.Add(this.zedGraphHistogram);
            this.Controls.Add(this.zedGraphLine);
            this.Controls.Add(this.titleLog);
            this.Controls.Add(this.titleUnits);
            this.Controls.Add(this.panelUnits);
            this.Controls.Add(this.panelLog);
            this.Controls.Add(this.titleStandardDeviation);
            this.Controls.Add(this.titleControl);
            this.Controls.Add(this.panelControl);
            this.Controls.Add(this.panelStandardDeviation);
            this.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.Name = "NoiseForm";
            this.Load += new System.EventHandler(this.NoiseForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.timeWindowNumeric)).EndInit();
            this.panelStandardDeviation.ResumeLayout(false);
            this.panelStandardDeviation.PerformLayout();
            this.panelControl.ResumeLayout(false);
            this.panelLog.ResumeLayout(false);
            this.panelLog.PerformLayout();
            this.panelUnits.ResumeLayout(false);
            this.panelUnits.PerformLayout();
            this.panelBinSize.ResumeLayout(false);
            this.panelBinSize.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button startButton;
        private System.Windows.Forms.Button stopButton;
        private System.Windows.Forms.Label labelStdDevValue;
        private System.Windows.Forms.Label labelPeakValue;
        private System.Windows.Forms.Label labelMeanValue;
        private System.Windows.Forms.NumericUpDown timeWindowNumeric;
        private System.Windows.Forms.Label labelSec;
        private System.Windows.Forms.Label panelStandardDeviation;
        private System.Windows.Forms.Label labelStdDev;
        private System.Windows.Forms.Label labelMean;
        private System.Windows.Forms.Label titleStandardDeviation;
        private System.Windows.Forms.Label labelPeak;
        private System.Windows.Forms.RadioButton radioButtonRadian;
        private System.Windows.Forms.RadioButton radioButtonDegreeMinutesSeconds;
        private System.Windows.Forms.RadioButton radioButtonDeg;
        private ExtLabel panelControl;
        private System.Windows.Forms.Label titleControl;
        private System.Windows.Forms.Panel panelLog;
        private System.Windows.Forms.Label titleLog;
        private System.Windows.Forms.Panel panelUnits;
        private System.Windows.Forms.Label titleUnits;
        private ZedGraph.ZedGraphControl zedGraphLine;
        private ZedGraph.ZedGraphControl zedGraphHistogram;
        private System.Windows.Forms.Label titleBinSize;
        private System.Windows.Forms.Panel panelBinSize;
        private System.Windows.Forms.TextBox binSizeTextBox;
        private System.Windows.Forms.Label labelMeanUnit;
        private System.Windows.Forms.Label labelStdDevUnit;
        private System.Windows.Forms.Label labelPeakUnit;
        private System.Windows.Forms.Label labelUnits;
        private System.Windows.Forms.Label titleAttention;
        private System.Windows.Forms.Label labelAttention;
    }
}
