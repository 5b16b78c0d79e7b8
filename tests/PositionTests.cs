using JalteLio;
using System.Configuration;
using System.Globalization;
using System.Windows.Forms;
using Xunit;
using Timer = System.Windows.Forms.Timer;

public class PositionTests
{
    /// <summary>The shown position in degrees, or NaN while it is not in the given unit's form.</summary>
    private static double ShownDegrees(PositionCurrentForm current, string unit)
    {
        var text = current.Field<Label>("labelPosition").Text;
        if (unit == "D° M′ S″")
        {
            var parts = text.Split(new[] { "° ", "′ ", "″" }, StringSplitOptions.RemoveEmptyEntries);
            return parts.Length == 3 ? double.Parse(parts[0]) + double.Parse(parts[1]) / 60 + double.Parse(parts[2]) / 3600 : double.NaN;
        }
        if (!double.TryParse(text, out double value))
            return double.NaN;
        return unit == "Radian" ? value * 180 / Math.PI : value;
    }

    /// <summary>True when the view shows the unit and a position that matches the counts (19 bits) next to it.</summary>
    private static bool Shows(PositionForm view, string unit)
    {
        var current = view.Field<PositionCurrentForm>("positionCurrentForm");
        double countsInDegrees = int.Parse(current.Field<Label>("labelCounts").Text) * 360.0 / (1 << 19);
        return current.Field<Label>("labelPositionTitle").Text == "Position [" + unit + "]"
            && Math.Abs(ShownDegrees(current, unit) - countsInDegrees) < 0.001 && countsInDegrees > 0;
    }

    /// <summary>
    /// Mono reads appSettings once per process, so reopening the view in the saved unit is seen only
    /// in a new process; here the saved value is read back from the file.
    /// </summary>
    [Fact]
    public void LivePositionInEachUnitIsShownAndSaved()
    {
        using var standIn = new StandIn();
        using var form = Helpers.Connected(standIn.Port);
        var view = form.Field<PositionForm>("positionForm");
        try
        {
            foreach (var (radio, unit, code) in new[] { ("radioButtonDegree", "Degree", "0"), ("radioButtonDegreesMinutesSeconds", "D° M′ S″", "1"), ("radioButtonRadian", "Radian", "2"), ("radioButtonDegree", "Degree", "0") })
            {
                view.Field<RadioButton>(radio).Checked = true;
                Assert.True(Helpers.WaitFor(() => Shows(view, unit), 3000), unit);
                Assert.Equal(code, ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None).AppSettings.Settings["PositionUnit"].Value);
            }
            // A silent encoder leaves the last reading on screen.
            standIn.Dispose();
            Helpers.WaitFor(() => false, 2000);
            Assert.True(Shows(view, "Degree"));
        }
        finally
        {
            form.Call("DisconnectAll");
        }
    }

    [Fact]
    public void StartRecordingWritesTheReadingsToTheFile()
    {
        using var standIn = new StandIn();
        using var form = Helpers.Connected(standIn.Port);
        var view = form.Field<PositionForm>("positionForm");
        view.Field<TextBox>("textBoxRecordedFolder").Text = Path.Combine(Path.GetTempPath(), "PositionTests");
        view.Call("buttonStartWithRecording_Click", null, EventArgs.Empty);
        // The form joins folder and file with a backslash, as on Windows.
        var file = view.Field<TextBox>("textBoxRecordedFolder").Text + "\\" + view.Field<TextBox>("textBoxRecordedFile").Text;
        try
        {
            Assert.True(Helpers.WaitFor(() => File.Exists(file) && File.ReadAllLines(file).Length >= 3, 3000));
            view.StopReadingPosition();
            foreach (var fields in File.ReadAllLines(file).Select(line => line.Split(Globals.CsvSeparatorChar)))
            {
                Assert.Equal(2, fields.Length);
                Assert.True(DateTime.TryParse(fields[0], CultureInfo.InvariantCulture, DateTimeStyles.None, out _));
                Assert.True(double.TryParse(fields[1], NumberStyles.Float, CultureInfo.InvariantCulture, out _));
            }
        }
        finally
        {
            form.Call("DisconnectAll");
            File.Delete(file);
        }
    }

    [Fact]
    public void BrowseFillsTheFolderBoxWithTheFolder()
    {
        using var view = new PositionForm();
        view.Show();
        // Browse shows the folder dialog and then the name of the file; both are answered OK.
        var timer = new Timer { Interval = 100 };
        timer.Tick += (s, e) => Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList().ForEach(f => f.DialogResult = DialogResult.OK);
        timer.Start();
        view.Call("buttonBrowse_Click", null, EventArgs.Empty);
        timer.Dispose();
        Assert.Equal(view.Call("GetRecordingFolder"), view.Field<TextBox>("textBoxRecordedFolder").Text);
    }

    [Fact]
    public void RecordedViewDrawsARecording()
    {
        var file = Path.GetTempFileName();
        File.WriteAllLines(file, ["2025-01-02 10:00:00.000,1.5", "2025-01-02 10:00:00.100,1.75"]);
        using var view = new PositionForm();
        var recorded = view.Field<PositionRecodedForm>("positionRecodedForm");
        recorded.SetUnit(Shared.Enums.PositionUnit.Radian);
        recorded.ShowPositionRecordedGraph(file);
        File.Delete(file);

        var pane = recorded.Field<ZedGraph.ZedGraphControl>("zedGraphPosition").GraphPane;
        Assert.Equal("Position [Radian]", pane.YAxis.Title.Text);
        Assert.Equal(new ZedGraph.XDate(new DateTime(2025, 1, 2, 10, 0, 0, 100)).XLDate, pane.CurveList[0].Points[1].X, 9);
        Assert.Equal(new[] { 1.5, 1.75 }, Enumerable.Range(0, 2).Select(i => pane.CurveList[0].Points[i].Y));
    }
}
