/*
 * Live position view hosted by PositionForm. A background loop asks the backend for the position
 * in degrees and the counts about every 100 ms and keeps the latest pair; with recording on it
 * also appends each reading, in the chosen unit, to a CSV file. A UI-thread timer shows the latest
 * pair in two big labels. Stop only cancels the loop and the timer, so it returns at once and may
 * be called any number of times; a new loop waits for the previous one to end, so two loops never
 * share the serial port.
 */
using BackendJalteLio;
using Shared.Code;
using Shared.Enums;
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace JalteLio
{
    public class PositionCurrentForm : Form
    {
        /// <summary>
        /// Set by PositionForm_Load before the first Start; the loop reads through it.
        /// </summary>
        internal BackendTeltanorEECendpoints teltanorNCP;

        /// <summary>
        /// Resolution in bits used for the counts, and the unit shown and recorded. PositionForm
        /// changes the unit only while reading is stopped.
        /// </summary>
        private int resolution = 1;
        private PositionUnit positionUnit = PositionUnit.Degree;

        /// <summary>
        /// Cancelled by StopReadingPosition. reading is the last loop started; the next loop is
        /// chained after it.
        /// </summary>
        private CancellationTokenSource cts;
        private Task reading = Task.FromResult(0);

        /// <summary>
        /// Latest reading in degrees and counts, written by the loop and read by the timer under
        /// padlock; null until the first reading of a run.
        /// </summary>
        private readonly object padlock = new object();
        private Tuple<double, int> latest;

        private System.Windows.Forms.Timer timerRefresh;
        private Label labelPositionTitle;
        private Label labelPosition;
        private Label labelCountsTitle;
        private Label labelCounts;

        public PositionCurrentForm()
        {
            this.BackColor = Globals.SecondaryPanelBackgroundColor;

            // Top-docked controls stack in reverse order of adding, so the last one added is at
            // the top.
            this.labelCounts = AddLabel("0", 36F, 100);
            this.labelCountsTitle = AddLabel("Counts", 14F, 40);
            this.labelPosition = AddLabel("0", 36F, 100);
            this.labelPositionTitle = AddLabel("", 14F, 60);
            SetUnit(PositionUnit.Degree);

            this.timerRefresh = new System.Windows.Forms.Timer();
            this.timerRefresh.Interval = 100;
            this.timerRefresh.Tick += timerRefresh_Tick;
        }

        private Label AddLabel(string text, float size, int height)
        {
            Label label = new Label();
            label.Dock = DockStyle.Top;
            label.Height = height;
            label.Font = new Font("Microsoft Sans Serif", size, FontStyle.Bold);
            label.ForeColor = Globals.PanelForgroundColor;
            label.Text = text;
            label.TextAlign = ContentAlignment.MiddleCenter;
            this.Controls.Add(label);
            return label;
        }

        public void SetResolution(int resolution)
        {
            this.resolution = resolution;
        }

        public void SetUnit(PositionUnit unit)
        {
            this.positionUnit = unit;
            string unitName = unit switch { PositionUnit.Radian => "Radian", PositionUnit.DegreesMinutesSeconds => "D° M′ S″", _ => "Degree" };
            this.labelPositionTitle.Text = "Position [" + unitName + "]";
        }

        public void StartReadingPosition()
        {
            StartReading(null);
        }

        /// <summary>
        /// path is the full CSV file name built by PositionForm; each reading is appended to it.
        /// </summary>
        public void StartReadingWithRecordingPosition(string path)
        {
            StartReading(path);
        }

        public void StopReadingPosition()
        {
            cts?.Cancel();
            this.timerRefresh.Stop();
        }

        private void StartReading(string path)
        {
            StopReadingPosition();
            lock (this.padlock)
                this.latest = null;

            cts = new CancellationTokenSource();
            CancellationToken token = cts.Token;
            // The continuation runs whether the previous loop ended normally or by an exception.
            this.reading = this.reading.ContinueWith(t => ReadLoop(token, path), TaskScheduler.Default);
            this.timerRefresh.Start();
        }

        private void ReadLoop(CancellationToken token, string path)
        {
            while (!token.IsCancellationRequested)
            {
                if (!this.teltanorNCP.GetPositionAndCounts(out double position, out int counts, this.resolution, PositionUnit.Degree))
                {
                    // A failed read keeps the last reading on screen and records nothing.
                    token.WaitHandle.WaitOne(100);
                    continue;
                }
                lock (this.padlock)
                    this.latest = Tuple.Create(position, counts);

                // A stop that came during the read ends the recording before this reading.
                if (path != null && !token.IsCancellationRequested)
                {
                    // Degrees-minutes-seconds is recorded as decimal degrees.
                    double value = this.positionUnit == PositionUnit.Radian ? Utilities.ConvertDegreeToRadian(position) : position;
                    File.AppendAllText(path, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture) + Globals.CsvSeparatorChar + value.ToString(CultureInfo.InvariantCulture) + Environment.NewLine);
                }
                token.WaitHandle.WaitOne(100);
            }
        }

        private void timerRefresh_Tick(object sender, EventArgs e)
        {
            Tuple<double, int> last;
            lock (this.padlock)
                last = this.latest;
            if (last == null)
                return;

            switch (this.positionUnit)
            {
                case PositionUnit.DegreesMinutesSeconds:
                    this.labelPosition.Text = Utilities.ConvertDecimalDegreesToDegreeMinutesSeconds(last.Item1, out int d, out int m, out int s);
                    break;
                case PositionUnit.Radian:
                    this.labelPosition.Text = Utilities.ConvertDegreeToRadian(last.Item1).ToString("F6");
                    break;
                default:
                    this.labelPosition.Text = last.Item1.ToString("F4");
                    break;
            }
            this.labelCounts.Text = last.Item2.ToString();
        }
    }
}
