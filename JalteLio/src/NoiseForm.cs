/*
 * Runs a noise test on an angle encoder and shows the result as a time plot, a histogram and three
 * statistics. A background loop reads the absolute position through teltanorNCP and unwraps it across
 * the 0/360 jump. It then appends each timestamped sample to a shared rolling buffer, which it
 * trims to the chosen time window. Every 300 ms a UI-thread timer copies that buffer under its
 * lock and redraws both charts; the histogram pass also computes mean, standard deviation and
 * peak-to-peak and writes them to the labels. Start creates the cancellation source and starts the
 * timer before launching the loop, and StopNoiseTest cancels both. Changing the unit radio buttons
 * rescales the plots and labels, saves the choice to the PositionUnit app setting and redraws at
 * once.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using JalteLio;
using BackendJalteLio;
using BusinessLogicLayer;
using MathNet.Numerics.Statistics;
using Shared.Enums;
using Shared.Code;
using ZedGraph;

namespace JalteLio
{
    public partial class NoiseForm : Form
    {
        /// <summary>
        /// Endpoint the sampling loop reads positions from; it is internal and never created in
        /// this class, so it has to be assigned from outside before Start runs CollectSamplesLoop.
        /// </summary>
        internal BackendTeltanorEECendpoints teltanorNCP;
        /// <summary>
        /// Replaced by a new source on every Start; StopNoiseTest cancels it, and
        /// CollectSamplesLoop sees the cancellation at the top of its next iteration, after any
        /// read already in progress.
        /// </summary>
        private CancellationTokenSource cts;
        /// <summary>
        /// A Windows Forms timer raises Tick on the UI thread, so the draw calls made from
        /// RenderTimer_Tick never take their Invoke branch.
        /// </summary>
        private System.Windows.Forms.Timer renderTimer;
        
        /// <summary>
        /// Length of the rolling window in seconds. Start overwrites it from timeWindowNumeric; the
        /// sampling thread reads it to trim the buffer and the line chart reads it for its X range.
        /// </summary>
        private int timeWindowSec = 3;
        /// <summary>
        /// Redraw period, copied into renderTimer.Interval only once in the constructor, so later
        /// changes to this field have no effect.
        /// </summary>
        private int renderIntervalMs = 300;
        /// <summary>
        /// Stored by SetUnit, but every drawing and label path decides the unit from the radio
        /// buttons' Checked state instead of this field.
        /// </summary>
        Shared.Enums.PositionUnit positionUnit;

        // Y-batas fijas mientras corre el test
        private double? prevYMin = null;
        private double? prevYMax = null;
        private double yMin = double.NaN;
        private double yMax = double.NaN;
        /// <summary>
        /// Re-entrancy guard for radioButtonsUnit_CheckedChanged: while it is true, CheckedChanged
        /// events raised during the handler's own work return immediately.
        /// </summary>
        private bool suppressRadioEvent = false;
        /// <summary>
        /// Shared between the sampling task and the UI thread, so every read and write goes through
        /// lock(rollingBuffer). It holds unwrapped angles that every consumer treats as degrees, in
        /// arrival order.
        /// </summary>
        private List<(DateTime timestamp, float angle)> rollingBuffer = new List<(DateTime, float)>();

        // variable de clase
        private float lastAngle = float.NaN;

        /// <summary>
        /// Builds the controls, applies theme colours and then the scale-specific layout. The
        /// render timer is only created and wired here; Start is what starts it.
        /// </summary>
        public NoiseForm()
        {
            // Must run first, because InitGUI and FixGuiByScale set properties on the controls it
            // creates.
            this.InitializeComponent();
            InitGUI();
            FixGuiByScale();
            renderTimer = new System.Windows.Forms.Timer();
            renderTimer.Interval = renderIntervalMs;
            // Subscribed once for the form's lifetime; Start and StopNoiseTest only start and stop
            // the timer, so repeated runs never add extra handlers.
            renderTimer.Tick += RenderTimer_Tick;
        }
        /// <summary>
        /// Calls SetEmphasizeBorder(true) on the panel holding the Start and Stop buttons; nothing
        /// in this class turns it off again.
        /// </summary>
        public void ShowEmphasizeBorder()
        {
            panelControl.SetEmphasizeBorder(true);
        }


        /// <summary>
        /// Applies the Globals colour scheme to the form, the panels and both ZedGraph panes, hides
        /// pane titles and legends, and turns on dashed-style grids. It finishes with AxisChange
        /// and Invalidate so both empty panes repaint with the new styling before any data arrives.
        /// </summary>
        private void InitGUI()
        {
            this.BackColor = Globals.PanelBackgroundColor;
            this.zedGraphHistogram.BackColor = Globals.SecondaryPanelBackgroundColor;
            this.zedGraphLine.BackColor = Globals.SecondaryPanelBackgroundColor;
            this.panelControl.BackColor = Globals.SecondaryPanelBackgroundColor;
            this.panelStandardDeviation.BackColor = Globals.SecondaryPanelBackgroundColor;
            this.panelLog.BackColor = Globals.SecondaryPanelBackgroundColor;
            this.panelUnits.BackColor = Globals.SecondaryPanelBackgroundColor;
            this.panelBinSize.BackColor = Globals.SecondaryPanelBackgroundColor;
            // Replaces the yellow background set in InitializeComponent with orange.
            this.labelAttention.BackColor = Color.Orange;
            GraphPane paneHisto = zedGraphHistogram.GraphPane;
            GraphPane paneLine = zedGraphLine.GraphPane;

            // Fondo del panel y de los paneles del gráfico
            zedGraphHistogram.BackColor = Globals.SecondaryPanelBackgroundColor;
            // ZedGraph paints the outer pane and the inner chart rectangle with separate fills, so
            // both need setting or the plot area keeps its default colour.
            paneHisto.Fill = new ZedGraph.Fill(Globals.SecondaryPanelBackgroundColor);
            paneHisto.Chart.Fill = new ZedGraph.Fill(Globals.SecondaryPanelBackgroundColor);

            zedGraphLine.BackColor = Globals.SecondaryPanelBackgroundColor;
            // Fondo del área interior de cada pane
            paneLine.Fill = new ZedGraph.Fill(Globals.SecondaryPanelBackgroundColor);
            // Same pair of fills as the histogram pane, so the two charts look alike.
            paneLine.Chart.Fill = new ZedGraph.Fill(Globals.SecondaryPanelBackgroundColor);

            // Quitar títulos
            paneLine.Title.IsVisible = false;
            // Both titles are hidden, so the axis titles are the only text labels on the charts.
            paneHisto.Title.IsVisible = false;


            // Etiquetas de ejes
            paneLine.XAxis.Title.Text = "Time";
            paneLine.YAxis.Title.Text = "Angle [deg]";
            paneHisto.XAxis.Title.Text = "Angle [deg]";
            paneHisto.YAxis.Title.Text = "Samples";

            // Grilla
            paneLine.XAxis.MajorGrid.IsVisible = true;
            paneLine.XAxis.MinorGrid.IsVisible = true;
            paneLine.YAxis.MajorGrid.IsVisible = true;
            paneLine.YAxis.MinorGrid.IsVisible = true;
            paneLine.XAxis.MajorGrid.Color = Color.LightGray;
            paneLine.YAxis.MajorGrid.Color = Color.LightGray;
            // A dash of 5 with a gap of 0 draws the major grid as a continuous line rather than
            // dashes.
            paneLine.XAxis.MajorGrid.DashOn = 5f;
            paneLine.XAxis.MajorGrid.DashOff = 0f;
            paneLine.YAxis.MajorGrid.DashOn = 5f;
            paneLine.YAxis.MajorGrid.DashOff = 0f;

            // Leyenda
            paneLine.Legend.IsVisible = false;

            // Grilla
            paneHisto.XAxis.MajorGrid.IsVisible = true;
            paneHisto.XAxis.MinorGrid.IsVisible = true;
            paneHisto.YAxis.MajorGrid.IsVisible = true;
            paneHisto.YAxis.MinorGrid.IsVisible = true;
            paneHisto.XAxis.MajorGrid.Color = Color.LightGray;
            paneHisto.YAxis.MajorGrid.Color = Color.LightGray;
            paneHisto.XAxis.MajorGrid.DashOn = 5f;
            paneHisto.XAxis.MajorGrid.DashOff = 0f;
            paneHisto.YAxis.MajorGrid.DashOn = 5f;
            paneHisto.YAxis.MajorGrid.DashOff = 0f;

            // Leyenda
            paneHisto.Legend.IsVisible = false;

            // AxisChange recomputes the scales from the current settings and Invalidate schedules
            // the repaint; the same pair closes every later redraw in this class.
            this.zedGraphHistogram.AxisChange();
            this.zedGraphHistogram.Invalidate();

            this.zedGraphLine.AxisChange();
            this.zedGraphLine.Invalidate();

            // Title strips use the shared title colours, while the unit labels below take the
            // panel colour so they blend into the statistics box.
            this.titleControl.ForeColor = Globals.TitleForgroundColor;
            this.titleControl.BackColor = Globals.TitleBackgroundColor;
            this.titleLog.ForeColor = Globals.TitleForgroundColor;
            this.titleLog.BackColor = Globals.TitleBackgroundColor;
            this.titleStandardDeviation.ForeColor = Globals.TitleForgroundColor;
            this.titleStandardDeviation.BackColor = Globals.TitleBackgroundColor;
            this.titleUnits.ForeColor = Globals.TitleForgroundColor;
            this.titleUnits.BackColor = Globals.TitleBackgroundColor;
            this.labelMeanUnit.BackColor = Globals.SecondaryPanelBackgroundColor;
            this.labelPeakUnit.BackColor = Globals.SecondaryPanelBackgroundColor;
            this.labelStdDevUnit.BackColor = Globals.SecondaryPanelBackgroundColor;
        }

        /// <summary>
        /// Replaces the InitializeComponent layout with smaller fonts, positions and sizes, but
        /// only when Globals.ApplicationScale equals 1.5 exactly. Every other scale keeps the
        /// InitializeComponent values unchanged.
        /// </summary>
        private void FixGuiByScale()
        {
            // Exact equality test, so a scale such as 1.25 or 1.75 falls through with no changes.
            if (Globals.ApplicationScale == 1.5)
            {
                // 
                // startButton
                // 
                this.startButton.Font = new Font("Microsoft Sans Serif", 7F, FontStyle.Regular);
                this.startButton.Location = new Point(20, 18);
                this.startButton.Margin = new Padding(5, 3, 5, 3);
                this.startButton.Name = "startButton";
                this.startButton.Size = new Size(60, 18);
                this.startButton.TabIndex = 2;
                this.startButton.Text = "Start";
                // 
                // stopButton
                // 
                this.stopButton.Font = new Font("Microsoft Sans Serif", 7F, FontStyle.Regular);
                this.stopButton.Location = new Point(20, 45);
                this.stopButton.Margin = new Padding(5, 3, 5, 3);
                this.stopButton.Name = "stopButton";
                this.stopButton.Size = new Size(60, 18);
                this.stopButton.TabIndex = 3;
                this.stopButton.Text = "Stop";
                // 
                // labelStdDevValue
                // 
                this.labelStdDevValue.Font = new Font("Microsoft Sans Serif", 7F, FontStyle.Regular);
                this.labelStdDevValue.BorderStyle = BorderStyle.FixedSingle;
                this.labelStdDevValue.Location = new Point(85, 33);
                this.labelStdDevValue.Margin = new Padding(5, 0, 5, 0);
                this.labelStdDevValue.Name = "labelStdDevValue";
                this.labelStdDevValue.Size = new Size(60, 16);
                this.labelStdDevValue.TabIndex = 7;
                this.labelStdDevValue.Text = "lblStdDev";
                this.labelStdDevValue.TextAlign = ContentAlignment.MiddleCenter;
                // 
                // labelPeakValue
                // 
                this.labelPeakValue.Font = new Font("Microsoft Sans Serif", 7F, FontStyle.Regular);
                this.labelPeakValue.BorderStyle = BorderStyle.FixedSingle;
                this.labelPeakValue.Location = new Point(85, 57);
                this.labelPeakValue.Margin = new Padding(5, 0, 5, 0);
                this.labelPeakValue.Name = "labelPeakValue";
                this.labelPeakValue.Size = new Size(60, 16);
                this.labelPeakValue.TabIndex = 8;
                this.labelPeakValue.Text = "lblPeak";
                this.labelPeakValue.TextAlign = ContentAlignment.MiddleCenter;
                // 
                // labelMeanValue
                // 
                this.labelMeanValue.Font = new Font("Microsoft Sans Serif", 7F, FontStyle.Regular);
                this.labelMeanValue.BorderStyle = BorderStyle.FixedSingle;
                this.labelMeanValue.Location = new Point(85, 9);
                this.labelMeanValue.Margin = new Padding(5, 0, 5, 0);
                this.labelMeanValue.Name = "labelMeanValue";
                this.labelMeanValue.Size = new Size(60, 16);
                this.labelMeanValue.TabIndex = 9;
                this.labelMeanValue.Text = "lblMean";
                this.labelMeanValue.TextAlign = ContentAlignment.MiddleCenter;
                // 
                // timeWindowNumeric
                // 
                this.timeWindowNumeric.Font = new Font("Microsoft Sans Serif", 7F, FontStyle.Regular);
                this.timeWindowNumeric.Location = new Point(15, 8);
                this.timeWindowNumeric.Margin = new Padding(5, 3, 5, 3);
                this.timeWindowNumeric.Name = "timeWindowNumeric";
                this.timeWindowNumeric.Size = new Size(65, 22);
                this.timeWindowNumeric.TabIndex = 10;
                this.timeWindowNumeric.TextAlign = HorizontalAlignment.Center;
                // timeWindowNumeric_ValueChanged is wired to this control, so assigning a value
                // different from the current one runs StopNoiseTest. That call works before any
                // Start because it checks for null.
                this.timeWindowNumeric.Value = new decimal(new int[] {5,0,0,0});
                // 
                // labelSec
                // 
                this.labelSec.AutoSize = true;
                this.labelSec.Font = new Font("Microsoft Sans Serif", 6F, FontStyle.Regular);
                this.labelSec.Location = new Point(85, 10);
                this.labelSec.Margin = new Padding(5, 0, 5, 0);
                this.labelSec.Name = "labelSec";
                this.labelSec.Size = new Size(32, 15);
                this.labelSec.TabIndex = 11;
                this.labelSec.Text = "[sec]";
                // 
                // panelStandardDeviation
                //  
                this.panelStandardDeviation.BorderStyle = BorderStyle.FixedSingle;
                // The statistics box moves to sit under the left chart at this scale, with its
                // title strip placed directly above it.
                this.panelStandardDeviation.Location = new Point(300, 275);
                this.panelStandardDeviation.Margin = new Padding(5, 0, 5, 0);
                this.panelStandardDeviation.Name = "panelStandardDeviation";
                this.panelStandardDeviation.Size = new Size(210, 82);
                this.panelStandardDeviation.TabIndex = 18;
                this.panelStandardDeviation.TextAlign = ContentAlignment.MiddleCenter;
                // 
                // labelStdDev
                // 
                this.labelStdDev.Font = new Font("Microsoft Sans Serif", 7F, FontStyle.Regular);
                this.labelStdDev.AutoSize = true; 
                this.labelStdDev.Location = new Point(14, 35);
                this.labelStdDev.Margin = new Padding(5, 0, 5, 0);
                this.labelStdDev.Name = "labelStdDev";
                this.labelStdDev.Size = new Size(47, 15);
                this.labelStdDev.TabIndex = 13;
                this.labelStdDev.Text = "StdDev:";
                // 
                // labelMean
                // 
                this.labelMean.Font = new Font("Microsoft Sans Serif", 7F, FontStyle.Regular);
                this.labelMean.AutoSize = true; 
                this.labelMean.Location = new Point(14, 11);
                this.labelMean.Margin = new Padding(5, 0, 5, 0);
                this.labelMean.Name = "labelMean";
                this.labelMean.Size = new Size(40, 15);
                this.labelMean.TabIndex = 14;
                this.labelMean.Text = "Mean:";
                // 
                // labelPeak
                // 
                this.labelPeak.Font = new Font("Microsoft Sans Serif", 7F, FontStyle.Regular);
                this.labelPeak.AutoSize = true; 
                this.labelPeak.Location = new Point(14, 57);
                this.labelPeak.Margin = new Padding(5, 0, 5, 0);
                this.labelPeak.Name = "labelPeak";
                this.labelPeak.Size = new Size(77, 15);
                this.labelPeak.TabIndex = 19;
                this.labelPeak.Text = "Peak to Peak:";
                // 
                // labelPeakUnit
                // 
                this.labelPeakUnit.Font = new Font("Microsoft Sans Serif", 6F, FontStyle.Regular);
                this.labelPeakUnit.Location = new Point(150, 53);
                this.labelPeakUnit.Margin = new Padding(5, 0, 5, 0);
                this.labelPeakUnit.Name = "labelPeakUnit";
                this.labelPeakUnit.Size = new Size(53, 22);
                this.labelPeakUnit.TabIndex = 31;
                this.labelPeakUnit.TextAlign = ContentAlignment.MiddleLeft;
                // 
                // labelStdDevUnit
                // 
                this.labelStdDevUnit.Font = new Font("Microsoft Sans Serif", 6F, FontStyle.Regular);
                this.labelStdDevUnit.Location = new Point(150, 29);
                this.labelStdDevUnit.Margin = new Padding(5, 0, 5, 0);
                this.labelStdDevUnit.Name = "labelStdDevUnit";
                this.labelStdDevUnit.Size = new Size(53, 22);
                this.labelStdDevUnit.TabIndex = 30;
                this.labelStdDevUnit.TextAlign = ContentAlignment.MiddleLeft;
                // 
                // labelMeanUnit
                // 
                this.labelMeanUnit.Font = new Font("Microsoft Sans Serif", 6F, FontStyle.Regular);
                this.labelMeanUnit.Location = new Point(150, 8);
                this.labelMeanUnit.Margin = new Padding(5, 0, 5, 0);
                this.labelMeanUnit.Name = "labelMeanUnit";
                this.labelMeanUnit.Size = new Size(53, 18);
                this.labelMeanUnit.TabIndex = 29;
                this.labelMeanUnit.TextAlign = ContentAlignment.MiddleLeft;
                // 
                // titleStandardDeviation
                // 
                this.titleStandardDeviation.Font = new Font("Microsoft Sans Serif", 6F, FontStyle.Bold);
                this.titleStandardDeviation.Location = new Point(300, 258);
                this.titleStandardDeviation.Margin = new Padding(5, 0, 5, 0);
                this.titleStandardDeviation.Name = "titleStandardDeviation";
                this.titleStandardDeviation.Size = new Size(210, 18);
                this.titleStandardDeviation.TabIndex = 17;
                this.titleStandardDeviation.Text = "Standard Deviation";
                this.titleStandardDeviation.TextAlign = ContentAlignment.MiddleCenter;
                // 
                // radioButtonDegreeMinutesSeconds
                // 
                this.radioButtonDegreeMinutesSeconds.Location = new Point(9, 20);
                this.radioButtonDegreeMinutesSeconds.Font = new Font("Microsoft Sans Serif", 7F, FontStyle.Regular);
                this.radioButtonDegreeMinutesSeconds.Margin = new Padding(5, 3, 5, 3);
                this.radioButtonDegreeMinutesSeconds.Size = new Size(113, 41);
                this.radioButtonDegreeMinutesSeconds.Name = "radioButtonDegreeMinutesSeconds";
                this.radioButtonDegreeMinutesSeconds.TabIndex = 1;
                this.radioButtonDegreeMinutesSeconds.Text = "Degrees Minutes Seconds";
                // 
                // radioButtonDeg
                // 
                this.radioButtonDeg.Font = new Font("Microsoft Sans Serif", 7F, FontStyle.Regular);
                this.radioButtonDeg.Location = new Point(9, 10);
                this.radioButtonDeg.Margin = new Padding(5, 3, 5, 3);
                this.radioButtonDeg.Size = new Size(62, 19);
                this.radioButtonDeg.Name = "radioButtonDeg";
                this.radioButtonDeg.TabIndex = 0;
                this.radioButtonDeg.TabStop = true;
                this.radioButtonDeg.Text = "Degree";
                // 
                // panelControl
                // 
                this.panelControl.Location = new Point(730, 275);
                this.panelControl.Name = "panelControl";
                this.panelControl.Size = new Size(100, 82);
                this.panelControl.TabIndex = 20;
                // 
                // titleControl
                // 
                this.titleControl.Font = new Font("Microsoft Sans Serif", 6F, FontStyle.Bold, GraphicsUnit.Point, 0);
                this.titleControl.Location = new Point(730, 258);
                this.titleControl.Margin = new Padding(5, 0, 5, 0);
                this.titleControl.Name = "titleControl";
                this.titleControl.Size = new Size(100, 18);
                this.titleControl.TabIndex = 21;
                this.titleControl.TextAlign = ContentAlignment.MiddleCenter;
                // 
                // panelLog
                // 
                this.panelLog.Location = new Point(170, 275);
                this.panelLog.Name = "panelLog";
                this.panelLog.Size = new Size(120, 32);
                this.panelLog.TabIndex = 22;
                // 
                // titleLog
                // 
                this.titleLog.Font = new Font("Microsoft Sans Serif", 6F, FontStyle.Bold);
                this.titleLog.Location = new Point(170, 258);
                this.titleLog.Margin = new Padding(5, 0, 5, 0);
                this.titleLog.Name = "titleLog";
                this.titleLog.Size = new Size(120, 18);
                this.titleLog.TabIndex = 23;
                this.titleLog.Text = "Log Time";
                this.titleLog.TextAlign = ContentAlignment.MiddleCenter;
                // 
                // panelUnits
                // 
                this.panelUnits.Name = "panelUnits";
                this.panelUnits.Size = new Size(120, 80);
                this.panelUnits.Location = new Point(37, 275);
                this.panelUnits.Name = "panelUnits";
                this.panelUnits.TabIndex = 24;
                // 
                // radioButtonRadian
                // 
                this.radioButtonRadian.Font = new Font("Microsoft Sans Serif", 7F, FontStyle.Regular);
                this.radioButtonRadian.Location = new Point(9, 60);
                this.radioButtonRadian.Margin = new Padding(5, 3, 5, 3);
                this.radioButtonRadian.Size = new Size(61, 19);
                this.radioButtonRadian.Name = "radioButtonRadian";
                this.radioButtonRadian.TabIndex = 2;
                this.radioButtonRadian.TabStop = true;
                this.radioButtonRadian.Text = "Radian";
                // 
                // titleUnits
                // 
                this.titleUnits.BorderStyle = BorderStyle.FixedSingle;
                this.titleUnits.Font = new Font("Microsoft Sans Serif", 6F, FontStyle.Bold);
                this.titleUnits.Location = new Point(37, 258);
                this.titleUnits.Margin = new Padding(5, 0, 5, 0);
                this.titleUnits.Name = "titleUnits";
                this.titleUnits.Size = new Size(120, 18);
                this.titleUnits.TabIndex = 25;
                this.titleUnits.Text = "Units";
                this.titleUnits.TextAlign = ContentAlignment.MiddleCenter;
                // 
                // zedGraphLine
                // 
                this.zedGraphLine.Location = new Point(38, 12);
                this.zedGraphLine.Margin = new Padding(4, 3, 4, 3);
                this.zedGraphLine.Name = "zedGraphLine";
                this.zedGraphLine.ScrollGrace = 0D;
                this.zedGraphLine.ScrollMaxX = 0D;
                this.zedGraphLine.ScrollMaxY = 0D;
                this.zedGraphLine.ScrollMaxY2 = 0D;
                this.zedGraphLine.ScrollMinX = 0D;
                this.zedGraphLine.ScrollMinY = 0D;
                this.zedGraphLine.ScrollMinY2 = 0D;
                // Both charts shrink to 380 by 230 at this scale, and the axis fonts are set just
                // below to fit the smaller panes.
                this.zedGraphLine.Size = new Size(380, 230);
                this.zedGraphLine.TabIndex = 26;
                this.zedGraphLine.UseExtendedPrintDialog = true;
                //
                // zedGraphLine
                //
                zedGraphLine.GraphPane.XAxis.Title.FontSpec.Size = 12F;
                zedGraphLine.GraphPane.YAxis.Title.FontSpec.Size = 11F;
                zedGraphLine.GraphPane.XAxis.Scale.FontSpec.Size = 10F;
                zedGraphLine.GraphPane.YAxis.Scale.FontSpec.Size = 10F;

                // 
                // zedGraphHistogram
                // 
                this.zedGraphHistogram.Location = new Point(450, 12);
                this.zedGraphHistogram.Margin = new Padding(4, 3, 4, 3);
                this.zedGraphHistogram.Name = "zedGraphHistogram";
                this.zedGraphHistogram.ScrollGrace = 0D;
                this.zedGraphHistogram.ScrollMaxX = 0D;
                this.zedGraphHistogram.ScrollMaxY = 0D;
                this.zedGraphHistogram.ScrollMaxY2 = 0D;
                this.zedGraphHistogram.ScrollMinX = 0D;
                this.zedGraphHistogram.ScrollMinY = 0D;
                this.zedGraphHistogram.ScrollMinY2 = 0D;
                this.zedGraphHistogram.Size = new Size(380, 230);
                this.zedGraphHistogram.TabIndex = 27;
                this.zedGraphHistogram.UseExtendedPrintDialog = true;
                //
                // zedGraphHistogram
                //
                zedGraphHistogram.GraphPane.XAxis.Title.FontSpec.Size = 12F;
                zedGraphHistogram.GraphPane.YAxis.Title.FontSpec.Size = 11F;
                zedGraphHistogram.GraphPane.XAxis.Scale.FontSpec.Size = 10F;
                zedGraphHistogram.GraphPane.YAxis.Scale.FontSpec.Size = 10F;

                // 
                // titleBinSize
                // 
                this.titleBinSize.Font = new Font("Microsoft Sans Serif", 6F, FontStyle.Bold);
                this.titleBinSize.Location = new Point(170, 310);
                this.titleBinSize.Margin = new Padding(5, 0, 5, 0);
                this.titleBinSize.Name = "titleBinSize";
                this.titleBinSize.Size = new Size(120, 18);
                this.titleBinSize.TabIndex = 28;
                this.titleBinSize.Text = "Bin Size";
                this.titleBinSize.TextAlign = ContentAlignment.MiddleCenter;
                // 
                // panelBinSize
                // 
                this.panelBinSize.BorderStyle = BorderStyle.FixedSingle;
                // Re-parents the bin-size text box and its unit label into panelBinSize, as
                // InitializeComponent does.
                this.panelBinSize.Controls.Add(this.labelUnits);
                this.panelBinSize.Controls.Add(this.binSizeTextBox);
                this.panelBinSize.Location = new Point(170, 327);
                this.panelBinSize.Name = "panelBinSize";
                this.panelBinSize.Size = new Size(120, 30);
                this.panelBinSize.TabIndex = 23;
                // 
                // labelUnits
                // 
                this.labelUnits.Font = new Font("Microsoft Sans Serif", 6F, FontStyle.Regular, GraphicsUnit.Point, 0);
                this.labelUnits.Location = new Point(62, 6);
                this.labelUnits.Margin = new Padding(5, 0, 5, 0);
                this.labelUnits.Name = "labelUnits";
                this.labelUnits.Size = new Size(84, 16);
                this.labelUnits.TabIndex = 32;
                // Starting text only; radioButtonsUnit_CheckedChanged rewrites it whenever a unit
                // button becomes checked.
                this.labelUnits.Text = "10⁻⁶ Degree";
                this.labelUnits.TextAlign = ContentAlignment.MiddleLeft;
                // 
                // binSizeTextBox
                // 
                this.binSizeTextBox.Location = new Point(15, 8);
                this.binSizeTextBox.Font = new Font("Microsoft Sans Serif", 7F, FontStyle.Regular, GraphicsUnit.Point, 0);
                this.binSizeTextBox.Name = "binSizeTextBox";
                this.binSizeTextBox.Size = new Size(50, 22);
                this.binSizeTextBox.TabIndex = 0;
                this.binSizeTextBox.Text = "5";
                this.binSizeTextBox.TextAlign = HorizontalAlignment.Center;
                // 
                // titleAttention
                // 
                this.titleAttention.BorderStyle = BorderStyle.FixedSingle;
                this.titleAttention.Font = new Font("Microsoft Sans Serif", 6F, FontStyle.Bold, GraphicsUnit.Point, 0);
                this.titleAttention.Location = new Point(77, 390);
                this.titleAttention.Margin = new Padding(4, 0, 4, 0);
                this.titleAttention.Name = "titleAttention";
                this.titleAttention.Size = new Size(94, 22);
                this.titleAttention.TabIndex = 36;
                this.titleAttention.Text = "Attention:";
                this.titleAttention.TextAlign = ContentAlignment.MiddleCenter;
                // 
                // labelAttention
                // 
                this.labelAttention.Font = new Font("Microsoft Sans Serif", 7F, FontStyle.Regular, GraphicsUnit.Point, 0);
                this.labelAttention.BorderStyle = BorderStyle.FixedSingle;
                this.labelAttention.Location = new Point(169, 390);
                this.labelAttention.Name = "labelAttention";
                this.labelAttention.Padding = new Padding(10, 0, 0, 0);
                this.labelAttention.Size = new Size(607, 22);
                this.labelAttention.TabIndex = 37;
                // Warning shown beside the charts; the measurement assumes the shaft stays still,
                // so any rotation shows up as spread in the statistics.
                this.labelAttention.Text = "Do not rotate the encoder while performing noise measurements.";
                this.labelAttention.TextAlign = ContentAlignment.MiddleLeft;

                // 
                // Noises
                //  
                this.AutoScaleDimensions = new SizeF(7F, 15F);
                // Same client size as InitializeComponent, so only the child controls change at
                // this scale.
                this.ClientSize = new Size(1108, 638);
            }
        }

        /// <summary>
        /// Clears the placeholder texts in the value labels and checks the radio button matching
        /// the saved PositionUnit setting. Checking a button that was not already checked raises
        /// CheckedChanged, so the unit handler runs, writes the same value back and redraws only if
        /// the buffer has samples.
        /// </summary>
        private void NoiseForm_Load(object sender, EventArgs e)
        {
            this.labelMeanValue.Text = "";
            this.labelStdDevValue.Text = "";
            this.labelPeakValue.Text = "";
            // Convert.ToInt32 turns a missing key (null) into 0, which is then matched like any
            // other number; a non-numeric value throws FormatException. Numbers matching no case
            // fall to Degree.
            switch (Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings.Get("PositionUnit")))
            {
                case (int)Shared.Enums.PositionUnit.DegreesMinutesSeconds:
                    this.radioButtonDegreeMinutesSeconds.Checked = true;
                    break;
                case (int)Shared.Enums.PositionUnit.Radian:
                    this.radioButtonRadian.Checked = true;
                    break;
                case (int)Shared.Enums.PositionUnit.Degree:
                    this.radioButtonDeg.Checked = true;
                    break;
                default:
                    this.radioButtonDeg.Checked = true;
                    break;
            }
            // Only resets the two NaN bounds; the charts stay empty until the first timer tick
            // with samples.
            ClearCharts();

        }

        /// <summary>
        /// Sets yMin and yMax back to NaN; the draw methods clear their own curve lists each time,
        /// so no curve clearing is needed here.
        /// </summary>
        private void ClearCharts()
        {
            // Reset any min/max overrides
            yMin = yMax = double.NaN;
        }

        /// <summary>
        /// Clears the buffer so the previous run's samples are not plotted and reads the window
        /// length before the loop starts. That way the first trim already uses the new window. The
        /// timer starts before the loop, and ticks with an empty buffer skip drawing.
        /// </summary>
        private async Task Start()
        {
            cts = new CancellationTokenSource();

            this.startButton.Enabled = false;
            this.stopButton.Enabled = true;
            lock (rollingBuffer)
                rollingBuffer.Clear();
            timeWindowSec = (int)timeWindowNumeric.Value;
            renderTimer.Start();
            // Task.Run moves the blocking read loop off the UI thread; the awaited task completes
            // only after cancellation ends the loop, or when a read throws: that stops the run and
            // shows the error.
            try
            {
                await Task.Run(() => CollectSamplesLoop(cts.Token));
            }
            catch (Exception ex)
            {
                StopNoiseTest();
                MessageBox.Show(ex.Message, Globals.ApplicationName + " Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void startButton_Click(object sender, EventArgs e)
        {
            // Start runs synchronously up to its await, so the buttons and timer have already
            // switched when this handler returns.
            Start();
        }

        private void stopButton_Click(object sender, EventArgs e)
        {
            StopNoiseTest();
        }

        /// <summary>
        /// Cancels sampling and stops redrawing, then resets the buttons. Samples already in the
        /// buffer and the last drawn charts stay as they are; the next Start clears the buffer.
        /// </summary>
        public void StopNoiseTest()
        {
            if (cts != null)
                cts.Cancel();

            if (renderTimer != null)
                renderTimer.Stop();

            this.startButton.Enabled = true;
            this.stopButton.Enabled = false;
        }

        /// <summary>
        /// Stores the unit and calls Select on the matching radio button. A value outside the three
        /// listed cases only changes the field.
        /// </summary>
        public void SetUnit(PositionUnit unit)
        {            
            this.positionUnit = unit;
            switch (this.positionUnit)
            {
                case PositionUnit.Degree:
                {
                    this.radioButtonDeg.Select();
                    break;    
                }    
                case PositionUnit.DegreesMinutesSeconds:
                {
                    this.radioButtonDegreeMinutesSeconds.Select();
                    break;    
                }
                case PositionUnit.Radian:
                {
                    this.radioButtonRadian.Select();
                    break;    
                }       
            }          
        }

        /// <summary>
        /// Each pass reads one position, unwraps it, stamps it with the local clock and, in one
        /// locked step, appends it and drops samples older than the window. With no pause between
        /// reads, the sample rate is set by how long GetAbsolutePosition takes.
        /// </summary>
        private async Task CollectSamplesLoop(CancellationToken token)
        {
            while (!token.IsCancellationRequested)
            {

                teltanorNCP.GetAbsolutePosition(out float angle);
                // Unwrapping runs only on this thread, which is the only place lastAngle is read
                // or written.
                float unwrapped = UnwrapAngle(angle);

                DateTime now = DateTime.Now;
                lock (rollingBuffer)
                {
                    rollingBuffer.Add((now, unwrapped));
                    // Example: with a 5 s window and now at 12:00:10.000, the threshold is
                    // 12:00:05.000, and every sample stamped before it is removed in one pass.
                    var threshold = now.AddSeconds(-timeWindowSec);
                    rollingBuffer.RemoveAll(s => s.timestamp < threshold);
                }
            }
        }

        /// <summary>
        /// Copies the buffer under the lock and draws outside it, so the sampling thread only waits
        /// for the copy and not for the redraw. An empty buffer leaves the previous plots on
        /// screen.
        /// </summary>
        private void RenderTimer_Tick(object sender, EventArgs e)
        {
            List<(DateTime timestamp, float angle)> snapshot;
            lock (rollingBuffer)
                snapshot = rollingBuffer.ToList();

            if (snapshot.Count > 0)
            {
                DrawLineChartZed(snapshot);
                DrawHistogramZed(snapshot);
            }
        }

        /// <summary>
        /// Keeps consecutive samples continuous across the wrap point by shifting a reading 360
        /// degrees whenever it jumps more than 180 degrees from the previous result. Example:
        /// previous 359.9, new reading 0.1 gives a delta of -359.8, so 360.1 is returned. Because
        /// lastAngle stores the shifted value, the next reading 0.2 gives -359.9 and becomes 360.2.
        /// </summary>
        private float UnwrapAngle(float angle)
        {


            // NaN marks that no sample has been seen yet; the first reading is passed through
            // unchanged and becomes the reference.
            if (float.IsNaN(lastAngle))
            {
                // primera muestra
                lastAngle = angle;
                return angle;
            }

            float delta = angle - lastAngle;

            if (delta > 180f)
                angle -= 360f;
            else if (delta < -180f)
                angle += 360f;
            lastAngle = angle;
            return angle;
        }

        /// <summary>
        /// Re-enters itself on the UI thread when called from another thread. It rebuilds a single
        /// curve from the whole snapshot, converting to radians when that button is checked. It
        /// then fits Y to the samples inside the window with a 5% margin and five major steps, and
        /// pins X to the span from now minus the window to now.
        /// </summary>
        void DrawLineChartZed(List<(DateTime timestamp, float angle)> samples)
        {
            if (zedGraphLine.InvokeRequired)
            {
                zedGraphLine.Invoke(new Action(() => DrawLineChartZed(samples)));
                return;
            }

            var pane = zedGraphLine.GraphPane;
            pane.CurveList.Clear();

            DateTime now = DateTime.Now;
            DateTime windowStart = now.AddSeconds(-timeWindowSec);

            // 1) Preparamos la lista de datos y la etiqueta del eje Y
            //    según si hay que usar radianes o no.
            var data = samples;                        // por defecto, grados
            // lógica según unidad
            if (radioButtonDegreeMinutesSeconds.Checked)
            {
                // Removing before adding keeps at most one copy of the handler attached across
                // repeated redraws; removing a handler that is not attached does nothing.
                pane.YAxis.ScaleFormatEvent -= YAxisScaleFormatDMS;
                pane.YAxis.ScaleFormatEvent += YAxisScaleFormatDMS;
                pane.YAxis.Title.Text = "Angle (DMS)";
                // While the DMS handler is attached it supplies the tick text, so this format only
                // matters once the handler is removed.
                pane.YAxis.Scale.Format = "F4";
            }
            else if (radioButtonDeg.Checked)
            {
                pane.YAxis.ScaleFormatEvent -= YAxisScaleFormatDMS;
                pane.YAxis.Title.Text = "Angle (Degree)";
                pane.YAxis.Scale.Format = "F4";                
            }
            else // radianes
            {
                pane.YAxis.ScaleFormatEvent -= YAxisScaleFormatDMS;
                pane.YAxis.Title.Text = "Angle (Radian)";
                const double radPerDeg = Math.PI / 180.0;
                // Converts each sample to radians, for example 90 degrees to 1.570796; the
                // timestamps are kept so the X axis is unchanged.
                data = samples.Select(s => ( s.timestamp, (float)(s.angle * radPerDeg) )).ToList();
                pane.YAxis.Scale.Format = "F6";
            }

            // 2) Dibujar TODO el buffer y guardar la referencia a la curva
            var pl = new PointPairList();
            foreach (var s in data)
                pl.Add(new XDate(s.timestamp), s.angle);

            pane.AddCurve("Angle", pl, Globals.FirstAxisForgroundColor, SymbolType.None);

            // 3) Ajuste de Y SOLO para la ventana de tiempo visible
            var visible = data.Where(s => s.timestamp >= windowStart && s.timestamp <= now).ToList();
            // With nothing in the window, the axes are left as they are and only refreshed.
            if (visible.Count == 0)
            {
                zedGraphLine.AxisChange();
                zedGraphLine.Invalidate();
                return;
            }

            double dataMin = visible.Min(s => s.angle);
            double dataMax = visible.Max(s => s.angle);
            // Example: min 10.0000 and max 10.0010 give a range of 0.001 and a margin of 0.00005.
            // The axis then spans 9.99995 to 10.00105, with a major step of 0.00022 and a minor
            // step of 0.000044.
            double dataRange = dataMax - dataMin;
            // -> margen: 5% de la amplitud (con un mínimo para no quedarse sin margen)
            double margin = dataRange * 0.05;
            // Taken only when the range is below 2e-8. When every sample is equal the range is 0,
            // so the margin becomes 1e-9 and the axis spans 2e-9 around that value.
            if (margin < 1e-9) margin = dataRange * 0.5 + 1e-9;

            pane.YAxis.Scale.Min = dataMin - margin;
            pane.YAxis.Scale.Max = dataMax + margin;
            pane.YAxis.Scale.MajorStepAuto = false;
            // Fixed to one fifth of the span, so the axis always shows five major divisions with
            // five minor ones each.
            pane.YAxis.Scale.MajorStep = (pane.YAxis.Scale.Max - pane.YAxis.Scale.Min) / 5.0;
            pane.YAxis.Scale.MinorStep = pane.YAxis.Scale.MajorStep / 5.0;

            // 4) Ajuste del eje X para la ventana de tiempo
            pane.XAxis.Type = AxisType.Date;
            pane.XAxis.Scale.Min = new XDate(windowStart);
            // The X axis always ends at the current redraw time, so the plot scrolls on each tick
            // even when no new sample arrived.
            pane.XAxis.Scale.Max = new XDate(now);
            pane.XAxis.Scale.Format = "HH:mm:ss";

            // Título del eje X
            pane.XAxis.Title.Text = "Time";
            
            // 6) Refrescar
            zedGraphLine.AxisChange();
            zedGraphLine.Invalidate();
        }
        /// <summary>
        /// Formats each tick value as degrees-minutes-seconds text through the shared utility; the
        /// separate degree, minute and second outputs are discarded.
        /// </summary>
        private string YAxisScaleFormatDMS(ZedGraph.GraphPane pane, ZedGraph.Axis axis, double val, int index)
        {
            return Shared.Code.Utilities.ConvertDecimalDegreesToDegreeMinutesSeconds(val, out int d, out int m, out int s);
        }
        
        /// <summary>
        /// Safely updates the three statistic labels in the UI thread.
        /// </summary>

        private void UpdateLabelsSafe(double meanDeg, double stdDevUDeg, double peakUDeg)
        {
            // Called from DrawHistogramZed; when on another thread it re-invokes itself with the
            // same three arguments on the UI thread.
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(() => UpdateLabelsSafe(meanDeg, stdDevUDeg, peakUDeg)));
                return;
            }

            // 4) Actualizar los textos con mismas unidades
            if (this.radioButtonDeg.Checked)
            {
                // Callers pass standard deviation and peak-to-peak already multiplied by 1e6. The
                // mean shows four decimals, standard deviation a whole number and peak-to-peak two
                // decimals of those micro-units.
                this.labelMeanValue.Text = meanDeg.ToString("F4");
                this.labelStdDevValue.Text = stdDevUDeg.ToString("F0");
                this.labelPeakValue.Text = peakUDeg.ToString("F2");
                this.labelMeanUnit.Text = "Degree";
                this.labelStdDevUnit.Text = "10⁻⁶ Degree";
                this.labelPeakUnit.Text = "10⁻⁶ Degree";
            }
            else if (this.radioButtonDegreeMinutesSeconds.Checked)
            {
                // Each value goes through the shared DMS conversion; standard deviation and
                // peak-to-peak are still micro-unit counts, which the 10⁻⁶ unit text marks.
                this.labelMeanValue.Text = Shared.Code.Utilities.ConvertDecimalDegreesToDegreeMinutesSeconds(meanDeg,out int mDegrees, out int mMinutes, out int mSeconds);
                this.labelStdDevValue.Text = Shared.Code.Utilities.ConvertDecimalDegreesToDegreeMinutesSeconds(stdDevUDeg, out int sdDegrees, out int sdMinutes, out int sdSeconds);
                this.labelPeakValue.Text = Shared.Code.Utilities.ConvertDecimalDegreesToDegreeMinutesSeconds(peakUDeg, out int pDegrees, out int pMinutes, out int pSeconds);
                this.labelMeanUnit.Text = " ";
                this.labelStdDevUnit.Text = "10⁻⁶";
                this.labelPeakUnit.Text = "10⁻⁶";
            }
            else if (this.radioButtonRadian.Checked) // radianes
            {
                // All three pass through ConvertDegreeToRadian, and standard deviation and peak
                // keep their 1e6 scaling. For example, 12 micro-degrees shows as 0.209440 with the
                // 10⁻⁶ Radian unit.
                double meanRad = Shared.Code.Utilities.ConvertDegreeToRadian(meanDeg);
                double stdDevRad = Shared.Code.Utilities.ConvertDegreeToRadian(stdDevUDeg);
                double peakRad = Shared.Code.Utilities.ConvertDegreeToRadian(peakUDeg);

                this.labelMeanValue.Text = meanRad.ToString("F6");
                this.labelStdDevValue.Text = stdDevRad.ToString("F6");
                this.labelPeakValue.Text = peakRad.ToString("F6");
                this.labelMeanUnit.Text = "Radian";
                this.labelStdDevUnit.Text = "10⁻⁶ Radian";
                this.labelPeakUnit.Text = "10⁻⁶ Radian";
            }
        }

        /// <summary>
        /// Re-enters itself on the UI thread when needed. It computes the statistics from the raw
        /// values and scales display values by unitFactor. It then pads the X range by 5%, counts
        /// values into bins of width binSize×1e-6 and draws adjacent bars at the bin centres, with
        /// about 10% headroom on Y.
        /// </summary>
        void DrawHistogramZed(List<(DateTime timestamp, float angle)> samples)
        {
            if (zedGraphHistogram.InvokeRequired)
            {
                zedGraphHistogram.Invoke(new Action(() => DrawHistogramZed(samples)));
                return;
            }

            // 1) Extraer valores crudos
            var rawValues = samples.Select(s => (double)s.angle).ToList();
            if (rawValues.Count == 0) return;

            // 2) Leer bin width del usuario (en 10⁻⁶ unidades)
            double binWidthUser;
            // Parsed with the current culture; text that is not a number falls back to a width of
            // 1.
            if (!double.TryParse(binSizeTextBox.Text, out binWidthUser))
                binWidthUser = 1.0; // default

            // mínimo bin
            if (binWidthUser <= 0) binWidthUser = 1.0;

            // convertimos 10⁻⁶ unidades → unidades
            const double MicroUnitsToUnits = 1.0 / 1000000.0;
            // Example: the text "5" gives a width of 5e-6; binWidthUnit below uses this same
            // number for every unit.
            double binWidthDeg = binWidthUser * MicroUnitsToUnits;

            double unitFactor = 1.0; // factor de escala por unidad
            string unitLabel = "Degree"; // etiqueta para el eje X
            // Ajustamos según la unidad de radio y el factor para cada una
            if (this.radioButtonRadian.Checked)
            {
                // 1 grado = π/180 radianes
                unitFactor = Math.PI / 180.0;
                unitLabel = "Radian";
            }
            else if (this.radioButtonDegreeMinutesSeconds.Checked)
            {
                unitFactor = 1.0;
                unitLabel = "D° M′ S″"; 
            }
            // 3) Convertimos todos los valores a la unidad deseada
            var values = rawValues.Select(v => v * unitFactor).ToList();

            // 4) Calculamos media y desviación estándar en grados
            double meanDeg = rawValues.Average();
            // Population standard deviation of the raw values: the mean of squared deviations,
            // divided by N rather than N-1.
            double stdDevDeg = Math.Sqrt(rawValues.Average(v => Math.Pow(v - meanDeg, 2)));
            double peak = rawValues.Max() - rawValues.Min();
            // Standard deviation and peak-to-peak are scaled to micro-units before display; for
            // example, a spread of 0.0000123 becomes 12.3.
            UpdateLabelsSafe( meanDeg, stdDevDeg * 1000000, peak*1000000);

            // 5) Rango de X “auto-ajustado”
            double dataMin = values.Min();
            double dataMax = values.Max();
            double range = dataMax - dataMin;
            double xMargin = range * 0.05;
            // When every value is equal the range is 0, so the padding becomes unitFactor×0.001:
            // 0.001 for degree and DMS, about 1.745e-5 for radians.
            if (xMargin == 0) xMargin = unitFactor * 1e-3;
            dataMin -= xMargin;
            dataMax += xMargin;

            // 6) Calculo cantidad de bins en la unidad mostrada
            double binWidthUnit = binWidthDeg;
            // Example: values from 10.00000 to 10.00002 give a range of 0.00002 and padding of
            // 0.000001 each side. The padded span of 0.000022 divided by 5e-6 is 4.4, so there are
            // 5 bins. A 1.1-unit span at width 1e-6 allocates 1,100,000 bins.
            int numBins = (int)Math.Ceiling((dataMax - dataMin) / binWidthUnit);
            if (numBins < 1) numBins = 1;

            // 7) Agrupar en bins
            var counts = new int[numBins];
            foreach (var v in values)
            {
                // Bin index is floor((v − dataMin) / width); the clamps keep values at the padded
                // edges, or lost to rounding, inside the array.
                int idx = (int)((v - dataMin) / binWidthUnit);
                if (idx < 0) idx = 0;
                if (idx >= numBins) idx = numBins - 1;
                counts[idx]++;
            }

            // 8) Construir bins centrados
            var pane = zedGraphHistogram.GraphPane;
            pane.CurveList.Clear();

            // Configuramos para que las columnas sean adyacentes (sin huecos)
            pane.BarSettings.Type = BarType.Cluster;
            // A cluster with zero gap lets the single bar series fill each bin's full width, so
            // adjacent bars touch.
            pane.BarSettings.MinClusterGap = 0F;

            var list = new PointPairList();
            for (int i = 0; i < numBins; i++)
            {
                // Centre of bin i, for example dataMin + 2.5×width for i = 2.
                double xVal = dataMin + (i + 0.5) * binWidthUnit;
                list.Add(xVal, counts[i]);
            }

            // Dibujar columnas sólidas
            var barCurve = pane.AddBar("Histogram", list, Globals.FirstAxisForgroundColor);
            barCurve.Bar.Fill = new ZedGraph.Fill(Globals.FirstAxisForgroundColor);
            barCurve.Bar.Border.Width = 0F;
            barCurve.Bar.Fill.Type = ZedGraph.FillType.Solid;

            // 10) Ajuste del eje X
            pane.XAxis.Scale.Min = dataMin;
            pane.XAxis.Scale.Max = dataMax;

            pane.XAxis.Scale.Format = "F4";
            pane.XAxis.Title.Text = "Position [" + unitLabel + "]";

            // 11) Ajuste del eje Y
            int maxCount = counts.Max();
            // Y step is one tenth of the tallest bar rounded up, at least 1. For example, 37 gives
            // a step of 4 and a Y maximum of 41.
            int step = Math.Max(1, (int)Math.Ceiling(maxCount / 10.0));
            pane.YAxis.Scale.Min = 0;
            pane.YAxis.Scale.Max = maxCount + step;
            pane.YAxis.Scale.Format = "F0";
            pane.YAxis.Scale.MajorStep = step;
            // With a single bin, the X axis is re-centred on the mean in display units, one bin
            // width each side, replacing the padded range set above.
            if(numBins == 1)
            {
                pane.XAxis.Scale.Min = meanDeg * unitFactor - binWidthUnit;
                pane.XAxis.Scale.Max = meanDeg * unitFactor + binWidthUnit;
            }
            // Detached first and re-attached only for DMS, so the handler is present at most once
            // and only while DMS is checked.
            zedGraphHistogram.GraphPane.XAxis.ScaleFormatEvent -= XAxisScaleFormatDMS;
            if(this.radioButtonDegreeMinutesSeconds.Checked)
            {               
                 zedGraphHistogram.GraphPane.XAxis.ScaleFormatEvent += XAxisScaleFormatDMS;
            }
            else
            {
                zedGraphHistogram.GraphPane.XAxis.ScaleFormatEvent -= XAxisScaleFormatDMS;
            }
            // 12) Refrescar
            if(this.radioButtonRadian.Checked)
            {
                // Radians need six decimals at this scale, replacing the F4 format set for the
                // other units.
                pane.XAxis.Scale.Format = "F6";
            }
            // Runs after every scale change, so the axes are recalculated with the final Min, Max
            // and step values.
            zedGraphHistogram.AxisChange();
            zedGraphHistogram.Invalidate();
        }
        /// <summary>
        /// Same DMS tick formatting as the Y-axis handler, used here for the histogram's X axis.
        /// </summary>
        string XAxisScaleFormatDMS(ZedGraph.GraphPane pane, ZedGraph.Axis axis, double val, int index)
        {
            return Shared.Code.Utilities.ConvertDecimalDegreesToDegreeMinutesSeconds(val, out int d, out int m, out int s);
        }

        /// <summary>
        /// Changing the window stops the running test; the new value is only read at the next
        /// Start.
        /// </summary>
        private void timeWindowNumeric_ValueChanged(object sender, EventArgs e)
        {
            StopNoiseTest();
        }

        /// <summary>
        /// Every button in the group raises CheckedChanged when it is unchecked as well as when it
        /// is checked, so only the newly checked one continues. It updates the bin-size unit text,
        /// saves the unit's enum value as text, and redraws from the buffer at once instead of
        /// waiting for the next tick.
        /// </summary>
        private void radioButtonsUnit_CheckedChanged(object sender, EventArgs e)
        {
            if (this.suppressRadioEvent) return;
            if (!(sender is RadioButton rb)) return;
            if (!rb.Checked) return;

            this.suppressRadioEvent = true;


            // Stays "0" only if no unit button is checked when this runs.
            string num="0";
            if (this.radioButtonDeg.Checked)
            { 
                this.labelUnits.Text = "10⁻⁶ Degree"; 
                num = ((int)Shared.Enums.PositionUnit.Degree).ToString();
            }
            else if (this.radioButtonRadian.Checked)
            { 
                this.labelUnits.Text = "10⁻⁶ Radian"; 
                num = ((int)Shared.Enums.PositionUnit.Radian).ToString();
            }
            else if (this.radioButtonDegreeMinutesSeconds.Checked)
            { 
                this.labelUnits.Text = "10⁻⁶ Degree"; 
                num = ((int)Shared.Enums.PositionUnit.DegreesMinutesSeconds).ToString();
            }

            try
            {
                // Opens the application's own config file. A missing PositionUnit key makes the
                // indexer return null, and that exception, like any failure to save, is caught and
                // ignored. The on-screen unit still changes either way.
                var cfg = System.Configuration.ConfigurationManager.OpenExeConfiguration(System.Configuration.ConfigurationUserLevel.None);
                cfg.AppSettings.Settings["PositionUnit"].Value = num;
                cfg.Save(System.Configuration.ConfigurationSaveMode.Full, true);
                // Reloads appSettings so the next NoiseForm_Load reads the value just saved
                // instead of a cached one.
                System.Configuration.ConfigurationManager.RefreshSection("appSettings");
            }
            catch { }

            // Drawing happens while the lock is held, so the sampling thread waits for the whole
            // redraw. This runs on the UI thread, so neither draw method takes its Invoke branch.
            lock (rollingBuffer)
            {
                var snap = rollingBuffer.ToList();
                if (snap.Count > 0)
                {
                    DrawHistogramZed(snap);
                    DrawLineChartZed(snap);
                }
            }

            // Cleared only after the save and redraw, so CheckedChanged events raised during that
            // work were ignored.
            this.suppressRadioEvent = false;
        }
    }
}
