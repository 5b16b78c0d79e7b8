/*
 * Shows two ZedGraph charts, acceleration above and angular velocity below, each plotting
 * magnitude against frequency with one curve per X, Y and Z axis. The constructor first builds the
 * chart controls, then InitGUI styles both panes, sets log Y axes and creates the six curves kept
 * in fields, and FixGuiByScale then moves and resizes the charts for one scale setting. Callers
 * append points with the Add methods, then call the matching Redraw method so the axes rescale and
 * the chart repaints. ClearGraphs empties every curve but keeps them, so the curve fields stay
 * valid for the next batch of points.
 */
using System;
using System.Windows.Forms;
using BackendJalteLio;
using ZedGraph;


namespace JalteLio
{
    /// <summary>
    /// A form for representing the IMU frequency domain graphs.
    /// </summary>
    public class IMUFrequencyDomainForm : Form
    {
        /// <summary>
        /// Angular velocity curves, created once in InitGUI and stored in the velocity pane's
        /// CurveList in X, Y, Z order. Every velocity Add and Set method dereferences them, so
        /// InitGUI must run before any of those methods.
        /// </summary>
        private LineItem velocityXLineItem;
        private LineItem velocityYLineItem;
        private LineItem velocityZLineItem;

        /// <summary>
        /// Acceleration curves, created in InitGUI in X, Y, Z order. The acceleration Add and Set
        /// methods depend on them being set.
        /// </summary>
        private LineItem accelerationXLineItem;
        private LineItem accelerationYLineItem;
        private LineItem accelerationZLineItem;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Public chart controls created in InitializeComponent; InitGUI and FixGuiByScale both
        /// require them to exist.
        /// </summary>
        public ZedGraph.ZedGraphControl zedGraphImuAcceleration;
        public ZedGraph.ZedGraphControl zedGraphImuVelocity;

        /// <summary>
        /// Default constructor of IMUFrequencyDomainForm
        /// </summary>
        public IMUFrequencyDomainForm()
        {
            // Order matters: InitGUI styles controls that InitializeComponent creates, and
            // FixGuiByScale must run after the designer layout so that its location and size
            // values replace the designer's.
            InitializeComponent();
            InitGUI();
            FixGuiByScale();
        }

        /// <summary>
        /// Switches both charts' Y axes at once. It neither recomputes axis ranges nor repaints, so
        /// call the Redraw methods to show the change.
        /// </summary>
        public void ShowYAxisAsLinear()
        {
            zedGraphImuAcceleration.GraphPane.YAxis.Type = ZedGraph.AxisType.Linear;
            zedGraphImuVelocity.GraphPane.YAxis.Type = ZedGraph.AxisType.Linear;
        }


        /// <summary>
        /// Log is the default, because InitGUI calls this method. Like the linear switch, it
        /// changes only the axis type and does not redraw.
        /// </summary>
        public void ShowYAxisAsLog()
        {
            zedGraphImuAcceleration.GraphPane.YAxis.Type = ZedGraph.AxisType.Log;
            zedGraphImuVelocity.GraphPane.YAxis.Type = ZedGraph.AxisType.Log;
        }
        
        /// <summary>
        /// Styles the acceleration pane and then the velocity pane the same way, apart from titles.
        /// It sets log Y axes before adding the curves.
        /// </summary>
        private void InitGUI()
        {
            BackColor = Globals.SecondaryPanelBackgroundColor;
            zedGraphImuAcceleration.GraphPane.Title.Text = "Acceleration";
            zedGraphImuAcceleration.GraphPane.XAxis.Title.Text = "Frequency [Hz]";
            zedGraphImuAcceleration.GraphPane.Fill = new ZedGraph.Fill(Globals.GraphOutsideBackgroundColor);
            zedGraphImuAcceleration.GraphPane.Chart.Fill = new Fill(Globals.GraphInsideBackgroundColor);
            zedGraphImuAcceleration.GraphPane.XAxis.MajorGrid.IsVisible = true;
            zedGraphImuAcceleration.GraphPane.XAxis.MinorGrid.IsVisible = true;
            zedGraphImuAcceleration.GraphPane.YAxis.MajorGrid.IsVisible = true;
            zedGraphImuAcceleration.GraphPane.YAxis.MinorGrid.IsVisible = true;
            zedGraphImuAcceleration.GraphPane.XAxis.MajorGrid.Color = System.Drawing.Color.LightGray;
            zedGraphImuAcceleration.GraphPane.YAxis.MajorGrid.Color = System.Drawing.Color.LightGray;
            // DashOff 0 gives major grid lines with no gaps. Minor grid lines below alternate 2
            // drawn and 5 blank.
            zedGraphImuAcceleration.GraphPane.XAxis.MajorGrid.DashOn = 5;
            zedGraphImuAcceleration.GraphPane.XAxis.MajorGrid.DashOff = 0;
            zedGraphImuAcceleration.GraphPane.YAxis.MajorGrid.DashOn = 5;
            zedGraphImuAcceleration.GraphPane.YAxis.MajorGrid.DashOff = 0;
            zedGraphImuAcceleration.GraphPane.XAxis.MinorGrid.Color = System.Drawing.Color.LightGray;
            zedGraphImuAcceleration.GraphPane.YAxis.MinorGrid.Color = System.Drawing.Color.LightGray;
            zedGraphImuAcceleration.GraphPane.XAxis.MinorGrid.DashOn = 2;
            zedGraphImuAcceleration.GraphPane.XAxis.MinorGrid.DashOff = 5;
            zedGraphImuAcceleration.GraphPane.YAxis.MinorGrid.DashOn = 2;
            zedGraphImuAcceleration.GraphPane.YAxis.MinorGrid.DashOff = 5;
            zedGraphImuAcceleration.GraphPane.YAxis.Title.Text = "Acceleration [g]";
            zedGraphImuAcceleration.GraphPane.Legend.Fill = new Fill(Globals.GraphInsideBackgroundColor);
            zedGraphImuAcceleration.GraphPane.Legend.Border.Color = System.Drawing.Color.LightGray;
            // Queues a repaint. At this point the pane has no curves, so only the frame, titles
            // and grid change.
            zedGraphImuAcceleration.Invalidate();


            zedGraphImuVelocity.GraphPane.Title.Text = "Velocity";
            zedGraphImuVelocity.GraphPane.XAxis.Title.Text = "Frequency [Hz]";
            zedGraphImuVelocity.GraphPane.YAxis.Title.Text = "Angular Velocity [degrees/s]";
            zedGraphImuVelocity.GraphPane.Fill = new ZedGraph.Fill(Globals.GraphOutsideBackgroundColor);
            zedGraphImuVelocity.GraphPane.Chart.Fill = new Fill(Globals.GraphInsideBackgroundColor);
            zedGraphImuVelocity.GraphPane.XAxis.MajorGrid.IsVisible = true;
            zedGraphImuVelocity.GraphPane.XAxis.MinorGrid.IsVisible = true;
            zedGraphImuVelocity.GraphPane.YAxis.MajorGrid.IsVisible = true;
            zedGraphImuVelocity.GraphPane.YAxis.MinorGrid.IsVisible = true;
            zedGraphImuVelocity.GraphPane.XAxis.MajorGrid.Color = System.Drawing.Color.LightGray;
            zedGraphImuVelocity.GraphPane.YAxis.MajorGrid.Color = System.Drawing.Color.LightGray;
            zedGraphImuVelocity.GraphPane.XAxis.MajorGrid.DashOn = 5;
            zedGraphImuVelocity.GraphPane.XAxis.MajorGrid.DashOff = 0;
            zedGraphImuVelocity.GraphPane.YAxis.MajorGrid.DashOn = 5;
            zedGraphImuVelocity.GraphPane.YAxis.MajorGrid.DashOff = 0;
            zedGraphImuVelocity.GraphPane.XAxis.MinorGrid.Color = System.Drawing.Color.LightGray;
            zedGraphImuVelocity.GraphPane.YAxis.MinorGrid.Color = System.Drawing.Color.LightGray;
            zedGraphImuVelocity.GraphPane.XAxis.MinorGrid.DashOn = 2;
            zedGraphImuVelocity.GraphPane.XAxis.MinorGrid.DashOff = 5;
            zedGraphImuVelocity.GraphPane.YAxis.MinorGrid.DashOn = 2;
            zedGraphImuVelocity.GraphPane.YAxis.MinorGrid.DashOff = 5;
            zedGraphImuVelocity.GraphPane.Legend.Fill = new Fill(Globals.GraphInsideBackgroundColor);
            zedGraphImuVelocity.GraphPane.Legend.Border.Color = System.Drawing.Color.LightGray;
            zedGraphImuVelocity.Invalidate();

            // Applied after both panes are styled, so the charts start on a log Y scale until a
            // caller switches to linear.
            ShowYAxisAsLog();

            // Velocity
            var velocityPane = zedGraphImuVelocity.GraphPane;
            // Each curve starts with no points and is filled later through the Add methods. The
            // HDash symbol marks each point, and the visible line joins the points in the order
            // they were added.
            velocityXLineItem = velocityPane.AddCurve("X Angular Velocity", null, Globals.FirstAxisForgroundColor, SymbolType.HDash);
            velocityXLineItem.Line.IsVisible = true;
            velocityYLineItem = velocityPane.AddCurve("Y Angular Velocity", null, Globals.SecondAxisForgroundColor, SymbolType.HDash);
            velocityYLineItem.Line.IsVisible = true;
            velocityZLineItem = velocityPane.AddCurve("Z Angular Velocity", null, Globals.ThirdAxisForgroundColor, SymbolType.HDash);
            velocityZLineItem.Line.IsVisible = true;
            // Acceleration
            var accelerationPane = zedGraphImuAcceleration.GraphPane;
            // Uses the same three per-axis colours as the velocity curves, so X, Y and Z match
            // across both charts.
            accelerationXLineItem = accelerationPane.AddCurve("X Acceleration", null, Globals.FirstAxisForgroundColor, SymbolType.HDash);
            accelerationXLineItem.Line.IsVisible = true;
            accelerationYLineItem = accelerationPane.AddCurve("Y Acceleration", null, Globals.SecondAxisForgroundColor, SymbolType.HDash);
            accelerationYLineItem.Line.IsVisible = true;
            accelerationZLineItem = accelerationPane.AddCurve("Z Acceleration", null, Globals.ThirdAxisForgroundColor, SymbolType.HDash);
            accelerationZLineItem.Line.IsVisible = true;
        }

        /// <summary>
        /// Changes the layout only when ApplicationScale is exactly 1.5, because doubles are
        /// compared for equality. Any other value, such as 1.25, keeps the designer layout: 571x300
        /// charts at (20,25) and (20,353). At 1.5 each chart becomes 440x205, with the top chart at
        /// y=15 and the bottom one at y=237, which leaves a 17-pixel gap (15+205=220). Most other
        /// properties are reassigned with the designer's values; only location and size differ.
        /// </summary>
        private void FixGuiByScale()
        {
            if (Globals.ApplicationScale == 1.5)
            {
                zedGraphImuAcceleration.Location = new System.Drawing.Point(15, 15);
                zedGraphImuAcceleration.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
                zedGraphImuAcceleration.Name = "zedGraphImuAcceleration";
                zedGraphImuAcceleration.ScrollGrace = 0D;
                zedGraphImuAcceleration.ScrollMaxX = 0D;
                zedGraphImuAcceleration.ScrollMaxY = 0D;
                zedGraphImuAcceleration.ScrollMaxY2 = 0D;
                zedGraphImuAcceleration.ScrollMinX = 0D;
                zedGraphImuAcceleration.ScrollMinY = 0D;
                zedGraphImuAcceleration.ScrollMinY2 = 0D;
                zedGraphImuAcceleration.Size = new System.Drawing.Size(440, 205);
                zedGraphImuAcceleration.TabIndex = 0;
                zedGraphImuAcceleration.UseExtendedPrintDialog = true;
                // 
                // zedGraphImuVelocity
                // 
                zedGraphImuVelocity.Location = new System.Drawing.Point(15, 237);
                zedGraphImuVelocity.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
                zedGraphImuVelocity.Name = "zedGraphImuVelocity";
                zedGraphImuVelocity.ScrollGrace = 0D;
                zedGraphImuVelocity.ScrollMaxX = 0D;
                zedGraphImuVelocity.ScrollMaxY = 0D;
                zedGraphImuVelocity.ScrollMaxY2 = 0D;
                zedGraphImuVelocity.ScrollMinX = 0D;
                zedGraphImuVelocity.ScrollMinY = 0D;
                zedGraphImuVelocity.ScrollMinY2 = 0D;
                zedGraphImuVelocity.Size = new System.Drawing.Size(440, 205);
                zedGraphImuVelocity.TabIndex = 1;
                zedGraphImuVelocity.UseExtendedPrintDialog = true;
            }
        }

        /// <summary>
        /// Empties the point list of every curve in each pane, including curves added outside
        /// InitGUI. Curves, legends and colours remain, so the Add methods keep working. It does
        /// not repaint; call both Redraw methods to show the empty charts.
        /// </summary>
        public void ClearGraphs()
        {
            var pane = zedGraphImuAcceleration.GraphPane;
            for (int i = 0; i < pane.CurveList.Count; i++)
            {
                pane.CurveList[i].Clear();
            }
            pane = zedGraphImuVelocity.GraphPane;
            for (int i = 0; i < pane.CurveList.Count; i++)
            {
                pane.CurveList[i].Clear();
            }
        }

        /// <summary>
        /// AxisChange recalculates the axis ranges from the current points before Invalidate queues
        /// the repaint. Without it, newly added points outside the previous range would fall off
        /// the chart. This affects the acceleration chart only.
        /// </summary>
        public void RedrawAccelerationGraph()
        {
            zedGraphImuAcceleration.GraphPane.AxisChange();
            zedGraphImuAcceleration.Invalidate();
        }

        /// <summary>
        /// Appends one point without sorting, so the line connects points in the order they arrive.
        /// Add in increasing frequency for a left-to-right trace. Nothing appears until
        /// RedrawAccelerationGraph runs.
        /// </summary>
        public void AddAccelerationXPoint(double frequency, double magnitude)
        {
            accelerationXLineItem.AddPoint(frequency, magnitude);
        }
        public void AddAccelerationYPoint(double frequency, double magnitude)
        {
            accelerationYLineItem.AddPoint(frequency, magnitude);
        }
        public void AddAccelerationZPoint(double frequency, double magnitude)
        {
            accelerationZLineItem.AddPoint(frequency, magnitude);
        }

        /// <summary>
        /// Hides or shows the whole X acceleration curve while keeping its points. The change
        /// appears when the chart next repaints.
        /// </summary>
        public void SetAccelerationXVisibility(bool isVisible)
        {
            accelerationXLineItem.IsVisible = isVisible;
        }

        public void SetAccelerationYVisibility(bool isVisible)
        {
            accelerationYLineItem.IsVisible = isVisible;

        }
        public void SetAccelerationZVisibility(bool isVisible)
        {
            accelerationZLineItem.IsVisible = isVisible;

        }

        /// <summary>
        /// Velocity counterpart of RedrawAccelerationGraph: it rescales the axes to the current
        /// points, then queues a repaint of the velocity chart only.
        /// </summary>
        public void RedrawVelocityGraph()
        {
            zedGraphImuVelocity.GraphPane.AxisChange();
            zedGraphImuVelocity.Invalidate();
        }

        /// <summary>
        /// Appends to the X angular velocity curve in arrival order. The point appears after
        /// RedrawVelocityGraph.
        /// </summary>
        public void AddVelocityXPoint(double frequency, double magnitude)
        {
            velocityXLineItem.AddPoint(frequency, magnitude);
        }
        public void AddVelocityYPoint(double frequency, double magnitude)
        {
            velocityYLineItem.AddPoint(frequency, magnitude);
        }
        public void AddVelocityZPoint(double frequency, double magnitude)
        {
            velocityZLineItem.AddPoint(frequency, magnitude);
        }

        /// <summary>
        /// Hides or shows the X angular velocity curve while keeping its points, until the next
        /// repaint.
        /// </summary>
        public void SetVelocityXVisibility(bool isVisible)
        {
            velocityXLineItem.IsVisible = isVisible;
        }

        public void SetVelocityYVisibility(bool isVisible)
        {
            velocityYLineItem.IsVisible = isVisible;

        }
        public void SetVelocityZVisibility(bool isVisible)
        {
            velocityZLineItem.IsVisible = isVisible;

        }


        // ######## Designer Code ############


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The components container holds only non-visual designer components. The chart
            // controls belong to Controls, and base.Dispose releases them.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            zedGraphImuAcceleration = new ZedGraph.ZedGraphControl();
            zedGraphImuVelocity = new ZedGraph.ZedGraphControl();
            SuspendLayout();
            // 
            // zedGraphImuAcceleration
            // 
            zedGraphImuAcceleration.Location = new System.Drawing.Point(20, 25);
            zedGraphImuAcceleration.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            zedGraphImuAcceleration.Name = "zedGraphImuAcceleration";
            zedGraphImuAcceleration.ScrollGrace = 0D;
            zedGraphImuAcceleration.ScrollMaxX = 0D;
            zedGraphImuAcceleration.ScrollMaxY = 0D;
            zedGraphImuAcceleration.ScrollMaxY2 = 0D;
            zedGraphImuAcceleration.ScrollMinX = 0D;
            zedGraphImuAcceleration.ScrollMinY = 0D;
            zedGraphImuAcceleration.ScrollMinY2 = 0D;
            zedGraphImuAcceleration.Size = new System.Drawing.Size(571, 300);
            zedGraphImuAcceleration.TabIndex = 0;
            zedGraphImuAcceleration.UseExtendedPrintDialog = true;
            // 
            // zedGraphImuVelocity
            // 
            zedGraphImuVelocity.Location = new System.Drawing.Point(20, 353);
            zedGraphImuVelocity.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            zedGraphImuVelocity.Name = "zedGraphImuVelocity";
            zedGraphImuVelocity.ScrollGrace = 0D;
            zedGraphImuVelocity.ScrollMaxX = 0D;
            zedGraphImuVelocity.ScrollMaxY = 0D;
            zedGraphImuVelocity.ScrollMaxY2 = 0D;
            zedGraphImuVelocity.ScrollMinX = 0D;
            zedGraphImuVelocity.ScrollMinY = 0D;
            zedGraphImuVelocity.ScrollMinY2 = 0D;
            zedGraphImuVelocity.Size = new System.Drawing.Size(571, 300);
            zedGraphImuVelocity.TabIndex = 1;
            zedGraphImuVelocity.UseExtendedPrintDialog = true;
            // 
            // IMUFrequencyDomainForm
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackColor = System.Drawing.Color.MediumOrchid;
            ClientSize = new System.Drawing.Size(667, 681);
            ControlBox = false;
            Controls.Add(zedGraphImuVelocity);
            Controls.Add(zedGraphImuAcceleration);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "IMUFrequencyDomainForm";
            ShowIcon = false;
            ShowInTaskbar = false;
            SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            ResumeLayout(false);
        }

        #endregion
    }
}
