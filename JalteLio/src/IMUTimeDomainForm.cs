/*
 * Shows six-axis motion readings as two time-based line charts: one for acceleration in g and one
 * for angular velocity in degrees per second. The constructor first builds the two chart controls,
 * then styles both charts and creates three empty curves on each, then moves and shrinks the
 * charts when the application scale is 1.5. Those six curve fields are the state every public
 * method shares, so they must exist before any call. Callers add points per axis, and the charts
 * change on screen only after the matching Redraw call. Clearing, adding points and changing
 * visibility only change data.
 */
using System.Drawing;
using System.Windows.Forms;
using ZedGraph;

namespace JalteLio
{
    public partial class IMUTimeDomainForm : Form
    {
        /// <summary>
        /// The three angular velocity curves live on zedGraphImuVelocity. They are assigned once in
        /// InitGUI and stay null until then, so any velocity method called before construction
        /// finishes would throw.
        /// </summary>
        private LineItem velocityXLineItem;
        private LineItem velocityYLineItem;
        private LineItem velocityZLineItem;
        /// <summary>
        /// The three acceleration curves on zedGraphImuAcceleration follow the same rule as the
        /// velocity curves: they are set once in InitGUI and used by every acceleration method.
        /// </summary>
        private LineItem accelerationXLineItem;
        private LineItem accelerationYLineItem;
        private LineItem accelerationZLineItem;

        public IMUTimeDomainForm()
        {
            InitializeComponent();
            // InitGUI must run after InitializeComponent, because it reads both chart controls and
            // would find them null before that call.
            InitGUI();
            // Runs last so the scaled layout replaces the positions and sizes the designer set.
            FixGuiByScale();
        }
        /*****************************FIX GUI BY SCALE*************************/
        private void FixGuiByScale()
        {
            // The scale is compared exactly, so only a scale of exactly 1.5 changes the layout.
            // Values such as 1.25 or 1.75 keep the designer layout of two 571 by 300 charts at y
            // 25 and y 353.
            if (Globals.ApplicationScale == 1.5)
            {
                // At 1.5 each chart shrinks to 440 by 205. The acceleration chart then spans y 15
                // to 220, and the velocity chart below starts at 237, which leaves a 17 pixel gap.
                zedGraphImuAcceleration.Location = new System.Drawing.Point(15, 15);
                zedGraphImuAcceleration.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
                zedGraphImuAcceleration.Name = "zedGraphImuAcceleration";
                zedGraphImuAcceleration.ScrollGrace = 0;
                zedGraphImuAcceleration.ScrollMaxX = 0;
                zedGraphImuAcceleration.ScrollMaxY = 0;
                zedGraphImuAcceleration.ScrollMaxY2 = 0;
                zedGraphImuAcceleration.ScrollMinX = 0;
                zedGraphImuAcceleration.ScrollMinY = 0;
                zedGraphImuAcceleration.ScrollMinY2 = 0;
                zedGraphImuAcceleration.Size = new System.Drawing.Size(440, 205);

                zedGraphImuVelocity.Location = new System.Drawing.Point(15, 237);
                zedGraphImuVelocity.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
                zedGraphImuVelocity.Name = "zedGraphImuVelocity";
                zedGraphImuVelocity.ScrollGrace = 0;
                zedGraphImuVelocity.ScrollMaxX = 0;
                zedGraphImuVelocity.ScrollMaxY = 0;
                zedGraphImuVelocity.ScrollMaxY2 = 0;
                zedGraphImuVelocity.ScrollMinX = 0;
                zedGraphImuVelocity.ScrollMinY = 0;
                zedGraphImuVelocity.ScrollMinY2 = 0;
                zedGraphImuVelocity.Size = new System.Drawing.Size(440, 205);

                // These equal the designer's own form values, so the form's size is unchanged and
                // only the two charts move and shrink.
                this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
                this.ClientSize = new System.Drawing.Size(667, 681);
            }
        }
        /***************************** INIT GUI BY OPEN *************************/
        void InitGUI()
        {
            zedGraphImuAcceleration.GraphPane.Title.Text = "Acceleration";
            zedGraphImuAcceleration.GraphPane.XAxis.Title.Text = "Time [sec]";

            // The outer pane and the plotting area take separate colours from Globals. The legend
            // is later filled with the same colour as the plotting area so it blends in.
            zedGraphImuAcceleration.GraphPane.Fill = new ZedGraph.Fill(Globals.GraphOutsideBackgroundColor);
            zedGraphImuAcceleration.GraphPane.Chart.Fill = new ZedGraph.Fill(Globals.GraphInsideBackgroundColor);

            zedGraphImuAcceleration.GraphPane.XAxis.MajorGrid.IsVisible = true;
            zedGraphImuAcceleration.GraphPane.XAxis.MinorGrid.IsVisible = true;

            zedGraphImuAcceleration.GraphPane.YAxis.MajorGrid.IsVisible = true;
            zedGraphImuAcceleration.GraphPane.YAxis.MinorGrid.IsVisible = true;

            zedGraphImuAcceleration.GraphPane.XAxis.MajorGrid.Color = Color.LightGray;
            zedGraphImuAcceleration.GraphPane.YAxis.MajorGrid.Color = Color.LightGray;

            // A dash length of 5 with a gap of 0 draws the major grid as solid lines.
            zedGraphImuAcceleration.GraphPane.XAxis.MajorGrid.DashOn = 5;
            zedGraphImuAcceleration.GraphPane.XAxis.MajorGrid.DashOff = 0;

            zedGraphImuAcceleration.GraphPane.YAxis.MajorGrid.DashOn = 5;
            zedGraphImuAcceleration.GraphPane.YAxis.MajorGrid.DashOff = 0;

            zedGraphImuAcceleration.GraphPane.XAxis.MinorGrid.Color = Color.LightGray;
            zedGraphImuAcceleration.GraphPane.YAxis.MinorGrid.Color = Color.LightGray;

            // Two pixels on and five off draw the minor grid as dots, so it stays lighter than the
            // solid major grid.
            zedGraphImuAcceleration.GraphPane.XAxis.MinorGrid.DashOn = 2;
            zedGraphImuAcceleration.GraphPane.XAxis.MinorGrid.DashOff = 5;

            zedGraphImuAcceleration.GraphPane.YAxis.MinorGrid.DashOn = 2;
            zedGraphImuAcceleration.GraphPane.YAxis.MinorGrid.DashOff = 5;

            zedGraphImuAcceleration.GraphPane.Legend.Fill = new ZedGraph.Fill(Globals.GraphInsideBackgroundColor);
            zedGraphImuAcceleration.GraphPane.Legend.Border.Color = Color.LightGray;

            zedGraphImuAcceleration.GraphPane.YAxis.Title.Text = "Acceleration [g]";

            // Repaints the acceleration chart with its new style before any curves exist. The
            // velocity chart is repainted the same way below.
            zedGraphImuAcceleration.Invalidate();

            /**********IMU TIME DOMAIN WINDOW**********/
            zedGraphImuVelocity.GraphPane.Title.Text = "Angular Velocity";
            zedGraphImuVelocity.GraphPane.XAxis.Title.Text = "Time [sec]";
            zedGraphImuVelocity.GraphPane.YAxis.Title.Text = "Velocity [degrees/s]";

            zedGraphImuVelocity.GraphPane.Fill = new ZedGraph.Fill(Globals.GraphOutsideBackgroundColor);
            zedGraphImuVelocity.GraphPane.Chart.Fill = new ZedGraph.Fill(Globals.GraphInsideBackgroundColor);

            zedGraphImuVelocity.GraphPane.XAxis.MajorGrid.IsVisible = true;
            zedGraphImuVelocity.GraphPane.XAxis.MinorGrid.IsVisible = true;

            zedGraphImuVelocity.GraphPane.YAxis.MajorGrid.IsVisible = true;
            zedGraphImuVelocity.GraphPane.YAxis.MinorGrid.IsVisible = true;

            zedGraphImuVelocity.GraphPane.XAxis.MajorGrid.Color = Color.LightGray;
            zedGraphImuVelocity.GraphPane.YAxis.MajorGrid.Color = Color.LightGray;

            zedGraphImuVelocity.GraphPane.XAxis.MajorGrid.DashOn = 5;
            zedGraphImuVelocity.GraphPane.XAxis.MajorGrid.DashOff = 0;

            zedGraphImuVelocity.GraphPane.YAxis.MajorGrid.DashOn = 5;
            zedGraphImuVelocity.GraphPane.YAxis.MajorGrid.DashOff = 0;

            zedGraphImuVelocity.GraphPane.XAxis.MinorGrid.Color = Color.LightGray;
            zedGraphImuVelocity.GraphPane.YAxis.MinorGrid.Color = Color.LightGray;

            zedGraphImuVelocity.GraphPane.XAxis.MinorGrid.DashOn = 2;
            zedGraphImuVelocity.GraphPane.XAxis.MinorGrid.DashOff = 5;

            zedGraphImuVelocity.GraphPane.YAxis.MinorGrid.DashOn = 2;
            zedGraphImuVelocity.GraphPane.YAxis.MinorGrid.DashOff = 5;

            zedGraphImuVelocity.GraphPane.Legend.Fill = new ZedGraph.Fill(Globals.GraphInsideBackgroundColor);
            zedGraphImuVelocity.GraphPane.Legend.Border.Color = Color.LightGray;

            zedGraphImuVelocity.Invalidate();

            this.BackColor = Globals.SecondaryPanelBackgroundColor;

            // Passing null for the point list gives each curve no points at the start.
            // SymbolType.None draws only the connecting line, with no marker at each sample. The
            // first, second and third axis colours are reused on both charts, so X, Y and Z look
            // the same in each.
            velocityXLineItem = zedGraphImuVelocity.GraphPane.AddCurve("X Angular Velocity",
              null, Globals.FirstAxisForgroundColor, SymbolType.None);
            velocityXLineItem.Line.IsVisible = true;

            velocityYLineItem = zedGraphImuVelocity.GraphPane.AddCurve("Y Angular Velocity",
              null, Globals.SecondAxisForgroundColor, SymbolType.None);
            velocityYLineItem.Line.IsVisible = true;

            velocityZLineItem = zedGraphImuVelocity.GraphPane.AddCurve("Z Angular Velocity",
              null, Globals.ThirdAxisForgroundColor, SymbolType.None);
            velocityZLineItem.Line.IsVisible = true;

            // Curves show in the legend in the order they are added, so the order here is X, Y, Z.
            accelerationXLineItem = zedGraphImuAcceleration.GraphPane.AddCurve("X Acceleration",
              null, Globals.FirstAxisForgroundColor, SymbolType.None);
            accelerationXLineItem.Line.IsVisible = true;
            accelerationYLineItem = zedGraphImuAcceleration.GraphPane.AddCurve("Y Acceleration",
              null, Globals.SecondAxisForgroundColor, SymbolType.None);
            accelerationYLineItem.Line.IsVisible = true;

            accelerationZLineItem = zedGraphImuAcceleration.GraphPane.AddCurve("Z Acceleration",
              null, Globals.ThirdAxisForgroundColor, SymbolType.None);
            accelerationZLineItem.Line.IsVisible = true;

        }

        /*************************ACCELERATION GRAPH API **********************/
        public void ClearAccelerationGraph()
        {
            // Removes every point from the three curves but does not repaint. Call
            // RedrawAccelerationGraph afterwards to show the empty chart.
            accelerationXLineItem.Clear(); ;
            accelerationYLineItem.Clear();
            accelerationZLineItem.Clear();
        }
        /*************************ACCELERATION GRAPH API **********************/
        public void RedrawAccelerationGraph()
        {
            // AxisChange recomputes the axis ranges from the points the curves hold now. Without
            // it, new points outside the old range would be cut off. Invalidate then schedules the
            // repaint.
            zedGraphImuAcceleration.GraphPane.AxisChange();
            zedGraphImuAcceleration.Invalidate();
        }
        /*************************ACCELERATION GRAPH API **********************/
        public void AddAccelerationXPoint(double secondsFromStart, double value)
        {
            // Adds the point to the end of the curve. The line joins points in the order they are
            // added, so times that are not in rising order make the line fold back. The value of
            // secondsFromStart is not checked.
            accelerationXLineItem.AddPoint(secondsFromStart, value);
        }

        public void AddAccelerationYPoint(double secondsFromStart, double value)
        {
            accelerationYLineItem.AddPoint(secondsFromStart, value);
        }

        public void AddAccelerationZPoint(double secondsFromStart, double value)
        {
            accelerationZLineItem.AddPoint(secondsFromStart, value);
        }

        public void SetAccelerationXVisibility(bool isVisible)
        {
            // Only the flag changes. A hidden curve still keeps its points, and the change shows
            // on the next repaint, for example after RedrawAccelerationGraph.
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

        /*************************VELOCITY GRAPH API **********************/
        public void ClearVelocityGraph()
        {
            // Works like ClearAccelerationGraph, for the angular velocity curves. Follow it with
            // RedrawVelocityGraph.
            velocityXLineItem.Clear(); ;
            velocityYLineItem.Clear();
            velocityZLineItem.Clear();
        }
        /*************************VELOCITY GRAPH API **********************/
        public void RedrawVelocityGraph()
        {
            // Recomputes the axis ranges of the velocity chart and repaints it. Call it after a
            // batch of AddVelocity calls or after a clear.
            zedGraphImuVelocity.GraphPane.AxisChange();
            zedGraphImuVelocity.Invalidate();
        }
        /*************************VELOCITY GRAPH API **********************/
        public void AddVelocityXPoint(double secondsFromStart, double value)
        {
            // Each axis has its own point list, so X, Y and Z may hold different numbers of
            // samples.
            velocityXLineItem.AddPoint(secondsFromStart, value);
        }
        public void AddVelocityYPoint(double secondsFromStart, double value)
        {
            velocityYLineItem.AddPoint(secondsFromStart, value);
        }

        public void AddVelocityZPoint(double secondsFromStart, double value)
        {
            velocityZLineItem.AddPoint(secondsFromStart, value);
        }

        public void SetVelocityXVisibility(bool isVisible)
        {
            // Only the flag changes, as on the acceleration chart. The next repaint shows the
            // change.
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
    }
}
