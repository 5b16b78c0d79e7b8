/*
 * Installation validation: checks that the sine and cosine signals of the fine and the coarse
 * channel trace circles centred on the origin. Start launches a background run that, for each
 * channel in turn, switches the encoder to that channel, reads the channel's offset parameters and
 * collects sine/cosine samples for a fixed time while the shaft turns, plotting them as sine
 * against cosine. Calibration.CalculateOffsets then fits a circle to the samples, and its centre
 * and radius are shown beside the offsets. The encoder subtracts the offset parameters from the
 * raw signals, so Apply writes each offset plus the measured centre and saves them to flash; the
 * next run then shows circles around the origin. StopProcess cancels a run and waits for it to
 * leave the serial link.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using BackendJalteLio;
using BusinessLogicLayer;
using ZedGraph;
using Label = System.Windows.Forms.Label;

namespace JalteLio
{
    public class CalibrationForm : Form
    {
        /// <summary>
        /// Controls and results of one channel. Every field is read and written on the UI thread
        /// only; the background run posts its values there.
        /// </summary>
        private class Channel
        {
            public string Name;
            public bool IsFine;
            public ZedGraphControl Graph;
            public Panel Results;
            public Label SineOffset, CosineOffset, CentreSine, CentreCosine, Radius;
            /// <summary>
            /// Offset parameters read at the start of the channel's measurement, or written by
            /// Apply.
            /// </summary>
            public int CurrentSine, CurrentCosine;
            /// <summary>
            /// Circle fitted to the samples of the last run; Measured is false until a fit
            /// succeeded and again after Apply, because the centre then belongs to old offsets.
            /// </summary>
            public double MeasuredSine, MeasuredCosine, MeasuredRadius;
            public bool Measured;
        }

        /// <summary>
        /// Assigned by MainForm when the view is first chosen; Start does nothing while it is null.
        /// </summary>
        internal BackendTeltanorEECendpoints teltanorNCP;
        /// <summary>
        /// Replaced on every Start; StopProcess cancels it and the run checks it between reads.
        /// </summary>
        private CancellationTokenSource cts;
        /// <summary>
        /// The running validation. It catches its own exceptions, so waiting on it never throws.
        /// </summary>
        private Task processTask;
        /// <summary>
        /// Sampling time per channel. The fine channel repeats many times per revolution; the coarse
        /// channel closes its circle only over a full revolution.
        /// </summary>
        private const int samplingTimeMs = 3000;
        /// <summary>
        /// The graphs are redrawn at this period while samples arrive.
        /// </summary>
        private const int redrawIntervalMs = 250;
        /// <summary>
        /// Smallest step, in signal counts, at which CalculateOffsets stops refining the circle.
        /// </summary>
        private const double finalStep = 0.25;

        private Channel fine;
        private Channel coarse;

        private Label titleFine;
        private Label titleCoarse;
        private Label titleControl;
        private ExtLabel panelControl;
        private Button buttonStart;
        private Button buttonStop;
        private Button buttonApply;
        private Label labelStatus;
        private Label titleAttention;
        private Label labelAttention;

        public CalibrationForm()
        {
            InitializeComponent();
            InitGUI();
        }

        /// <summary>
        /// Switches the emphasized border of the control panel on or off.
        /// </summary>
        public void ShowEmphasizeBorder(bool show)
        {
            panelControl.SetEmphasizeBorder(show);
        }

        /// <summary>
        /// Cancels a run and waits up to two seconds for it to finish its current request, so
        /// another view or Disconnect does not talk over it. The run posts its UI updates with
        /// BeginInvoke, so waiting here on the UI thread cannot deadlock. Safe when nothing runs and
        /// when called repeatedly.
        /// </summary>
        public void StopProcess()
        {
            if (cts != null)
                cts.Cancel();

            if (processTask != null)
                processTask.Wait(2000);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.fine = CreateChannel("Fine", true, 47);
            this.coarse = CreateChannel("Coarse", false, 560);
            this.titleFine = CreateTitle("Fine Channel", new Point(47, 12), 470);
            this.titleCoarse = CreateTitle("Coarse Channel", new Point(560, 12), 470);
            this.titleControl = CreateTitle("Control", new Point(47, 536), 200);
            this.buttonStart = CreateButton("Start", 16, this.buttonStart_Click);
            this.buttonStop = CreateButton("Stop", 51, this.buttonStop_Click);
            this.buttonStop.Enabled = false;
            this.buttonApply = CreateButton("Apply", 86, this.buttonApply_Click);
            this.buttonApply.Enabled = false;
            // 
            // panelControl
            // 
            this.panelControl = new ExtLabel();
            this.panelControl.BorderStyle = BorderStyle.FixedSingle;
            this.panelControl.Controls.Add(this.buttonStart);
            this.panelControl.Controls.Add(this.buttonStop);
            this.panelControl.Controls.Add(this.buttonApply);
            this.panelControl.Location = new Point(47, 562);
            this.panelControl.Size = new Size(200, 130);
            // 
            // labelStatus
            // 
            this.labelStatus = new Label();
            this.labelStatus.BorderStyle = BorderStyle.FixedSingle;
            this.labelStatus.Location = new Point(270, 562);
            this.labelStatus.Padding = new Padding(10, 0, 0, 0);
            this.labelStatus.Size = new Size(760, 39);
            this.labelStatus.Text = "Press Start to sample the fine and then the coarse channel.";
            this.labelStatus.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // titleAttention, labelAttention
            // 
            this.titleAttention = new Label();
            this.titleAttention.BorderStyle = BorderStyle.FixedSingle;
            this.titleAttention.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold);
            this.titleAttention.Location = new Point(270, 653);
            this.titleAttention.Size = new Size(94, 39);
            this.titleAttention.Text = "Attention:";
            this.titleAttention.TextAlign = ContentAlignment.MiddleCenter;
            this.labelAttention = new Label();
            this.labelAttention.BorderStyle = BorderStyle.FixedSingle;
            this.labelAttention.Location = new Point(363, 653);
            this.labelAttention.Padding = new Padding(10, 0, 0, 0);
            this.labelAttention.Size = new Size(667, 39);
            this.labelAttention.Text = "Keep the shaft turning while each channel is sampled (" + samplingTimeMs / 1000 +
                " seconds each). The coarse channel closes its circle only over a full revolution.";
            this.labelAttention.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // CalibrationForm
            // 
            this.AutoScaleDimensions = new SizeF(7F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1074, 772);
            this.Controls.AddRange(new Control[] { this.titleFine, this.titleCoarse, this.titleControl,
                this.panelControl, this.labelStatus, this.titleAttention, this.labelAttention });
            this.Name = "CalibrationForm";
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Builds one channel's graph and, below it, its results box: the offsets in one column
        /// and the measured centre in the next, with the radius underneath.
        /// </summary>
        private Channel CreateChannel(string name, bool isFine, int left)
        {
            var channel = new Channel { Name = name, IsFine = isFine };
            // ZedGraphControl keeps its design size when the form scales to its font, so it fills
            // a plain panel that scales with the titles and the results box.
            var host = new Panel();
            host.Location = new Point(left, 38);
            host.Size = new Size(470, 345);
            channel.Graph = new ZedGraphControl();
            channel.Graph.Dock = DockStyle.Fill;
            channel.Graph.Name = "zedGraph" + name;
            host.Controls.Add(channel.Graph);

            var panel = channel.Results = new Panel();
            panel.BorderStyle = BorderStyle.FixedSingle;
            panel.Location = new Point(left, 414);
            panel.Size = new Size(470, 104);
            panel.Controls.Add(CreateText("Offset", new Point(120, 4), 150));
            panel.Controls.Add(CreateText("Measured Centre", new Point(290, 4), 150));
            panel.Controls.Add(CreateText("Sine:", new Point(14, 28), 100));
            panel.Controls.Add(CreateText("Cosine:", new Point(14, 52), 100));
            panel.Controls.Add(CreateText("Radius:", new Point(14, 76), 100));
            panel.Controls.Add(channel.SineOffset = CreateValue(new Point(120, 26)));
            panel.Controls.Add(channel.CosineOffset = CreateValue(new Point(120, 50)));
            panel.Controls.Add(channel.CentreSine = CreateValue(new Point(290, 26)));
            panel.Controls.Add(channel.CentreCosine = CreateValue(new Point(290, 50)));
            panel.Controls.Add(channel.Radius = CreateValue(new Point(290, 74)));

            this.Controls.Add(host);
            this.Controls.Add(panel);
            return channel;
        }

        private static Label CreateTitle(string text, Point location, int width)
        {
            var title = new Label();
            title.BorderStyle = BorderStyle.FixedSingle;
            title.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold);
            title.Location = location;
            title.Size = new Size(width, 27);
            title.Text = text;
            title.TextAlign = ContentAlignment.MiddleCenter;
            return title;
        }

        private static Button CreateButton(string text, int top, EventHandler click)
        {
            var button = new Button();
            button.Location = new Point(48, top);
            button.Size = new Size(103, 27);
            button.Text = text;
            button.UseVisualStyleBackColor = true;
            button.Click += click;
            return button;
        }

        private static Label CreateText(string text, Point location, int width)
        {
            var label = new Label();
            label.Location = location;
            label.Size = new Size(width, 20);
            label.Text = text;
            label.TextAlign = ContentAlignment.MiddleLeft;
            return label;
        }

        private static Label CreateValue(Point location)
        {
            var label = new Label();
            label.BorderStyle = BorderStyle.FixedSingle;
            label.Location = location;
            label.Size = new Size(150, 22);
            label.TextAlign = ContentAlignment.MiddleCenter;
            return label;
        }

        /// <summary>
        /// Applies the Globals colour scheme to the panels, titles and both graphs, as the other
        /// views do.
        /// </summary>
        private void InitGUI()
        {
            this.BackColor = Globals.PanelBackgroundColor;
            this.panelControl.BackColor = Globals.SecondaryPanelBackgroundColor;
            this.labelStatus.BackColor = Globals.SecondaryPanelBackgroundColor;
            this.labelAttention.BackColor = Color.Orange;
            foreach (Label title in new[] { titleFine, titleCoarse, titleControl, titleAttention })
            {
                title.ForeColor = Globals.TitleForgroundColor;
                title.BackColor = Globals.TitleBackgroundColor;
            }

            foreach (Channel channel in new[] { fine, coarse })
            {
                channel.Results.BackColor = Globals.SecondaryPanelBackgroundColor;
                channel.Graph.BackColor = Globals.SecondaryPanelBackgroundColor;
                GraphPane pane = channel.Graph.GraphPane;
                pane.Fill = new Fill(Globals.SecondaryPanelBackgroundColor);
                pane.Chart.Fill = new Fill(Globals.SecondaryPanelBackgroundColor);
                pane.Title.IsVisible = false;
                pane.Legend.IsVisible = false;
                pane.XAxis.Title.Text = "Cosine [counts]";
                pane.YAxis.Title.Text = "Sine [counts]";
                // Solid grid lines, with the zero lines marking the origin the circle should
                // surround.
                foreach (Axis axis in new Axis[] { pane.XAxis, pane.YAxis })
                {
                    axis.MajorGrid.IsVisible = true;
                    axis.MajorGrid.Color = Color.LightGray;
                    axis.MajorGrid.DashOn = 5f;
                    axis.MajorGrid.DashOff = 0f;
                    axis.MajorGrid.IsZeroLine = true;
                }
                channel.Graph.AxisChange();
                channel.Graph.Invalidate();
            }
        }

        private void buttonStart_Click(object sender, EventArgs e)
        {
            Start();
        }

        private void buttonStop_Click(object sender, EventArgs e)
        {
            StopProcess();
        }

        private void buttonApply_Click(object sender, EventArgs e)
        {
            Apply();
        }

        /// <summary>
        /// Starts a run unless one is still going or no backend is attached. The token is taken
        /// here, so a later Start cannot swap it under the running task.
        /// </summary>
        private void Start()
        {
            if (teltanorNCP == null || (processTask != null && !processTask.IsCompleted))
                return;

            cts = new CancellationTokenSource();
            CancellationToken token = cts.Token;
            this.buttonStart.Enabled = false;
            this.buttonStop.Enabled = true;
            this.buttonApply.Enabled = false;
            this.labelStatus.Text = "Validation running...";
            processTask = Task.Run(() => RunValidation(token));
        }

        /// <summary>
        /// Background run: fine channel, then coarse. Any failure ends the run with its message in
        /// the status line. The encoder is left in fine mode, the mode it starts in.
        /// </summary>
        private void RunValidation(CancellationToken token)
        {
            string status = "Validation finished. Apply writes the measured centres into the offsets.";
            try
            {
                foreach (Channel channel in new[] { fine, coarse })
                {
                    if (token.IsCancellationRequested)
                        break;
                    MeasureChannel(channel, token);
                }
                if (token.IsCancellationRequested)
                    status = "Validation stopped.";
            }
            catch (Exception ex)
            {
                status = "Validation failed: " + ex.Message;
            }
            finally
            {
                try
                {
                    teltanorNCP.SwitchToFineMode();
                }
                catch (Exception)
                {
                    // The link is gone; there is no mode to restore.
                }
            }
            PostToUI(() => EndRun(status));
        }

        /// <summary>
        /// Switches to the channel, shows its offsets, then reads sine/cosine pairs for
        /// samplingTimeMs, redrawing as they arrive, and fits the circle; a cancelled measurement
        /// shows no result.
        /// </summary>
        private void MeasureChannel(Channel channel, CancellationToken token)
        {
            bool switched = channel.IsFine ? teltanorNCP.SwitchToFineMode() : teltanorNCP.SwitchToCoarseMode();
            if (!switched)
                throw new InvalidOperationException("the encoder did not switch to the " + channel.Name.ToLower() + " channel.");

            int sineOffset = channel.IsFine ? teltanorNCP.GetFineSineOffset() : teltanorNCP.GetCoarseSineOffset();
            int cosineOffset = channel.IsFine ? teltanorNCP.GetFineCosineOffset() : teltanorNCP.GetCoarseCosineOffset();
            PostToUI(() =>
            {
                ShowOffsets(channel, sineOffset, cosineOffset);
                labelStatus.Text = "Sampling the " + channel.Name.ToLower() + " channel...";
            });

            var sines = new List<double>();
            var cosines = new List<double>();
            var clock = Stopwatch.StartNew();
            long nextDraw = redrawIntervalMs;
            while (clock.ElapsedMilliseconds < samplingTimeMs && !token.IsCancellationRequested)
            {
                if (teltanorNCP.GetSinCos(out int sin, out int cos))
                {
                    sines.Add(sin);
                    cosines.Add(cos);
                }
                if (clock.ElapsedMilliseconds >= nextDraw)
                {
                    nextDraw += redrawIntervalMs;
                    double[] s = sines.ToArray(), c = cosines.ToArray();
                    PostToUI(() => DrawChannel(channel, s, c));
                }
            }
            if (token.IsCancellationRequested)
                return;

            double[] sineSamples = sines.ToArray(), cosineSamples = cosines.ToArray();
            if (!Calibration.CalculateOffsets(sineSamples, cosineSamples, finalStep, out double centreSine, out double centreCosine, out double radius))
                throw new InvalidOperationException("no sine/cosine samples from the " + channel.Name.ToLower() + " channel.");

            PostToUI(() =>
            {
                channel.MeasuredSine = centreSine;
                channel.MeasuredCosine = centreCosine;
                channel.MeasuredRadius = radius;
                channel.Measured = true;
                channel.CentreSine.Text = centreSine.ToString("F1");
                channel.CentreCosine.Text = centreCosine.ToString("F1");
                channel.Radius.Text = radius.ToString("F1");
                DrawChannel(channel, sineSamples, cosineSamples);
            });
        }

        /// <summary>
        /// Stores and shows a channel's offsets and clears its measured values, which only hold for
        /// the offsets they were measured with.
        /// </summary>
        private void ShowOffsets(Channel channel, int sineOffset, int cosineOffset)
        {
            channel.CurrentSine = sineOffset;
            channel.CurrentCosine = cosineOffset;
            channel.Measured = false;
            channel.SineOffset.Text = sineOffset.ToString();
            channel.CosineOffset.Text = cosineOffset.ToString();
            channel.CentreSine.Text = "";
            channel.CentreCosine.Text = "";
            channel.Radius.Text = "";
        }

        /// <summary>
        /// Runs on the UI thread once a run has ended; Apply is offered only when both channels
        /// were measured.
        /// </summary>
        private void EndRun(string status)
        {
            this.buttonStart.Enabled = true;
            this.buttonStop.Enabled = false;
            this.buttonApply.Enabled = fine.Measured && coarse.Measured;
            this.labelStatus.Text = status;
        }

        /// <summary>
        /// Queues the action on the UI thread without waiting, and drops it once the view is gone.
        /// </summary>
        private void PostToUI(Action action)
        {
            if (IsHandleCreated && !IsDisposed)
                BeginInvoke(action);
        }

        /// <summary>
        /// Plots the samples as sine against cosine and, once the channel is measured, the fitted
        /// circle with its centre. Both axes are centred on the origin, so any offset from it is plain
        /// to see, and the X range is widened to the chart's width so the circle looks round.
        /// </summary>
        private void DrawChannel(Channel channel, double[] sines, double[] cosines)
        {
            GraphPane pane = channel.Graph.GraphPane;
            pane.CurveList.Clear();

            LineItem samples = pane.AddCurve("Samples", cosines, sines, Globals.FirstAxisForgroundColor, SymbolType.Circle);
            samples.Line.IsVisible = false;
            samples.Symbol.Size = 3;
            samples.Symbol.Fill = new Fill(Globals.FirstAxisForgroundColor);

            double limit = sines.Concat(cosines).Select(Math.Abs).DefaultIfEmpty(1).Max();
            if (channel.Measured)
            {
                var circle = new PointPairList();
                for (int i = 0; i <= 120; i++)
                {
                    double angle = i * 2 * Math.PI / 120;
                    circle.Add(channel.MeasuredCosine + channel.MeasuredRadius * Math.Cos(angle),
                               channel.MeasuredSine + channel.MeasuredRadius * Math.Sin(angle));
                }
                pane.AddCurve("Fit", circle, Globals.ThirdAxisForgroundColor, SymbolType.None);
                LineItem centre = pane.AddCurve("Centre", new[] { channel.MeasuredCosine }, new[] { channel.MeasuredSine },
                    Globals.ThirdAxisForgroundColor, SymbolType.Plus);
                centre.Symbol.Size = 12;
                centre.Line.IsVisible = false;
                limit = Math.Max(limit, Math.Max(Math.Abs(channel.MeasuredCosine), Math.Abs(channel.MeasuredSine)) + channel.MeasuredRadius);
            }

            limit *= 1.1;
            pane.XAxis.Scale.Min = pane.YAxis.Scale.Min = -limit;
            pane.XAxis.Scale.Max = pane.YAxis.Scale.Max = limit;
            // AxisChange lays out the chart rectangle, whose proportions then set the X range.
            channel.Graph.AxisChange();
            RectangleF chart = pane.Chart.Rect;
            if (chart.Height > 0)
            {
                pane.XAxis.Scale.Min = -limit * chart.Width / chart.Height;
                pane.XAxis.Scale.Max = limit * chart.Width / chart.Height;
                channel.Graph.AxisChange();
            }
            channel.Graph.Invalidate();
        }

        /// <summary>
        /// Writes each channel's offset plus its measured centre and saves the parameters to flash.
        /// The encoder subtracts the offset from the raw signal, so the new offset equals the
        /// circle's raw centre and the next run is centred on the origin.
        /// </summary>
        private void Apply()
        {
            if (teltanorNCP == null || !fine.Measured || !coarse.Measured || (processTask != null && !processTask.IsCompleted))
                return;

            int fineSine = fine.CurrentSine + (int)Math.Round(fine.MeasuredSine);
            int fineCosine = fine.CurrentCosine + (int)Math.Round(fine.MeasuredCosine);
            int coarseSine = coarse.CurrentSine + (int)Math.Round(coarse.MeasuredSine);
            int coarseCosine = coarse.CurrentCosine + (int)Math.Round(coarse.MeasuredCosine);
            try
            {
                bool written = teltanorNCP.SetFineSineOffset(fineSine) && teltanorNCP.SetFineCosineOffset(fineCosine)
                    && teltanorNCP.SetCoarseSineOffset(coarseSine) && teltanorNCP.SetCoarseCosineOffset(coarseCosine);
                bool saved = written && teltanorNCP.SaveToFlash();
                if (written)
                {
                    ShowOffsets(fine, fineSine, fineCosine);
                    ShowOffsets(coarse, coarseSine, coarseCosine);
                }
                this.labelStatus.Text = !written ? "The encoder did not confirm every offset; nothing was saved. Run again before applying."
                    : saved ? "Offsets written and saved to flash. Start again to check the circles."
                    : "Offsets written, but the encoder did not confirm saving them to flash.";
            }
            catch (Exception ex)
            {
                this.labelStatus.Text = "Apply failed: " + ex.Message;
            }
            finally
            {
                // Some offsets may have changed whatever happened, so the measured centres no
                // longer apply; a new run is needed before the next Apply.
                fine.Measured = coarse.Measured = false;
                this.buttonApply.Enabled = false;
            }
        }
    }
}
