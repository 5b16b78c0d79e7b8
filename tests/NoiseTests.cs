using JalteLio;
using System.Windows.Forms;
using Xunit;

public class NoiseTests
{
    [Fact]
    public void StartShowsTheStatisticsInEachUnitAndSwitchingViewStopsIt()
    {
        // A noise measurement is taken with the shaft held still.
        using var standIn = new StandIn(rpm: 0);
        using var form = Helpers.Connected(standIn.Port);
        var view = form.Field<NoiseForm>("noiseForm");
        var samples = view.Field<List<(DateTime timestamp, float angle)>>("rollingBuffer");
        // The buffer is read only under its own lock, so a count or a scan never overlaps a writer
        // that holds the same lock.
        int Count() { lock (samples) return samples.Count; }
        string Text(string label) => view.Field<Label>(label).Text;
        try
        {
            form.Call("radioButtonNoise_CheckedChanged", null, EventArgs.Empty);
            view.Call("startButton_Click", null, EventArgs.Empty);
            // This always waits the full 3 s while pumping window messages so that sampling can
            // run; more than 20 samples must have arrived by then.
            Helpers.WaitFor(() => false, 3000);
            Assert.True(Count() > 20);
            foreach (var (radio, unit, perDegree) in new[] { ("radioButtonRadian", "Radian", Math.PI / 180), ("radioButtonDegreeMinutesSeconds", " ", 1.0), ("radioButtonDeg", "Degree", 1.0) })
            {
                view.Field<RadioButton>(radio).Checked = true;
                Helpers.WaitFor(() => false, 400);
                Assert.Equal(unit, Text("labelMeanUnit"));
                var dms = Text("labelMeanValue").Split(new[] { "° ", "′ ", "″" }, StringSplitOptions.RemoveEmptyEntries);
                // A D° M′ S″ text splits into three parts, for example 12, 3 and 5, giving 12 +
                // 3/60 + 5/3600 ≈ 12.0514°. Any other text is divided by the unit's size in
                // degrees, which turns radians into degrees.
                double mean = dms.Length == 3 ? double.Parse(dms[0]) + double.Parse(dms[1]) / 60 + double.Parse(dms[2]) / 3600 : double.Parse(dms[0]) / perDegree;
                lock (samples)
                    Assert.InRange(mean, samples.Min(s => s.angle) - 2, samples.Max(s => s.angle));
            }
            double stdDev = double.Parse(Text("labelStdDevValue")), peak = double.Parse(Text("labelPeakValue"));
            // The stand-in's noise has a standard deviation of 0.001°, shown in 10⁻⁶ degree.
            Assert.InRange(stdDev, 500, 2000);
            // The peak must lie between 2 and 20 standard deviations, and both are read after the
            // Degree pass.
            Assert.InRange(peak, 2 * stdDev, 20 * stdDev);

            form.Call("radioButtonPosition_Click", null, EventArgs.Empty);
            Helpers.WaitFor(() => false, 500);
            // After a 500 ms settle, the next second must add no samples.
            int stopped = Count();
            Helpers.WaitFor(() => false, 1000);
            Assert.Equal(stopped, Count());
            Assert.True(view.Field<Button>("startButton").Enabled);
        }
        finally
        {
            form.Call("DisconnectAll");
        }
    }

    [Fact]
    public void AFailedReadStopsTheRunAndIsShown()
    {
        var backend = new BackendJalteLio.BackendTeltanorEECendpoints();
        backend.SetNCP(Shared.Enums.NCPTYPE.TELTANOR_NCP);
        using var view = new NoiseForm();
        view.Set("teltanorNCP", backend);
        view.Show();
        var start = view.Field<Button>("startButton");
        var message = Dialogs.Answer(DialogResult.OK, () => { view.Call("startButton_Click", null, EventArgs.Empty); Helpers.WaitFor(() => start.Enabled, 3000); });
        Assert.Contains("No connection established", message);
        Assert.True(start.Enabled);
    }
}
