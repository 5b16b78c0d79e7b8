/*
 * Recorded position view hosted by PositionForm. It reads a CSV file written by
 * PositionCurrentForm, one "time,value" line per reading, and draws the value against time in a
 * ZedGraph pane. The unit only names the value axis; degrees-minutes-seconds values are decimal
 * degrees in the file and are shown as DMS tick labels.
 */
using Shared.Enums;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using ZedGraph;

namespace JalteLio
{
    public class PositionRecodedForm : Form
    {
        private ZedGraphControl zedGraphPosition;

        public PositionRecodedForm()
        {
            this.BackColor = Globals.SecondaryPanelBackgroundColor;
            this.zedGraphPosition = new ZedGraphControl();
            this.zedGraphPosition.Dock = DockStyle.Fill;
            this.Controls.Add(this.zedGraphPosition);

            // Same look as the noise line chart: panel colours, no title or legend, solid grid.
            GraphPane pane = this.zedGraphPosition.GraphPane;
            pane.Fill = new ZedGraph.Fill(Globals.SecondaryPanelBackgroundColor);
            pane.Chart.Fill = new ZedGraph.Fill(Globals.SecondaryPanelBackgroundColor);
            pane.Title.IsVisible = false;
            pane.Legend.IsVisible = false;
            pane.XAxis.Type = AxisType.Date;
            pane.XAxis.Scale.Format = "HH:mm:ss";
            pane.XAxis.Title.Text = "Time";
            pane.XAxis.MajorGrid.IsVisible = true;
            pane.YAxis.MajorGrid.IsVisible = true;
            pane.XAxis.MajorGrid.Color = Color.LightGray;
            pane.YAxis.MajorGrid.Color = Color.LightGray;
            pane.XAxis.MajorGrid.DashOff = 0f;
            pane.YAxis.MajorGrid.DashOff = 0f;
            SetUnit(PositionUnit.Degree);
        }

        public void SetUnit(PositionUnit unit)
        {
            GraphPane pane = this.zedGraphPosition.GraphPane;
            string unitName = unit switch { PositionUnit.Radian => "Radian", PositionUnit.DegreesMinutesSeconds => "D° M′ S″", _ => "Degree" };
            pane.YAxis.Title.Text = "Position [" + unitName + "]";
            // Removing first keeps at most one copy of the handler attached.
            pane.YAxis.ScaleFormatEvent -= YAxisScaleFormatDMS;
            if (unit == PositionUnit.DegreesMinutesSeconds)
                pane.YAxis.ScaleFormatEvent += YAxisScaleFormatDMS;
            this.zedGraphPosition.Invalidate();
        }

        /// <summary>
        /// Lines that do not hold a time and a number, such as an empty last line, are skipped.
        /// </summary>
        public void ShowPositionRecordedGraph(string path)
        {
            List<PositionDataRecord> records = new List<PositionDataRecord>();
            foreach (string line in File.ReadAllLines(path))
            {
                string[] fields = line.Split(Globals.CsvSeparatorChar);
                if (fields.Length == 2
                    && DateTime.TryParse(fields[0], CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime time)
                    && double.TryParse(fields[1], NumberStyles.Float, CultureInfo.InvariantCulture, out double value))
                {
                    records.Add(new PositionDataRecord { CurrentTime = time, Value = value });
                }
            }

            PointPairList points = new PointPairList();
            foreach (PositionDataRecord record in records)
                points.Add(new XDate(record.CurrentTime), record.Value);

            GraphPane pane = this.zedGraphPosition.GraphPane;
            pane.CurveList.Clear();
            pane.AddCurve("Position", points, Globals.FirstAxisForgroundColor, SymbolType.None);
            this.zedGraphPosition.AxisChange();
            this.zedGraphPosition.Invalidate();
        }

        private string YAxisScaleFormatDMS(GraphPane pane, Axis axis, double val, int index)
        {
            return Shared.Code.Utilities.ConvertDecimalDegreesToDegreeMinutesSeconds(val, out int d, out int m, out int s);
        }
    }
}
