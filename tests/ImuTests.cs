using JalteLio;
using System.Windows.Forms;
using Xunit;

public class ImuTests
{
    /// <summary>Selects the IMU view of a connected main window, as a user opens it.</summary>
    private static IMUForm Opened(MainForm form)
    {
        form.Call("radioButtonIMU_CheckedChanged", null, EventArgs.Empty);
        return form.Field<IMUForm>("imuForm");
    }

    private static ZedGraph.IPointList Points(ZedGraph.ZedGraphControl graph, int curve) => graph.GraphPane.CurveList[curve].Points;

    private static IEnumerable<Control> Descendants(Control control) =>
        control.Controls.Cast<Control>().SelectMany(c => Descendants(c).Prepend(c));

    /// <summary>Runs the action and, in the open-file dialog it shows, types the path and presses Open.</summary>
    private static void OpenFile(string path, Action action) =>
        Dialogs.Respond(action, dialog =>
        {
            Descendants(dialog).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
            Descendants(dialog).OfType<Button>().First(b => b.Text == "Open").PerformClick();
        });

    [Fact]
    public void TemperatureIsShown()
    {
        using var standIn = new StandIn();
        using var form = Helpers.Connected(standIn.Port);
        var imu = Opened(form);
        try
        {
            Assert.True(Helpers.WaitFor(() => double.TryParse(imu.Field<Label>("labelTemperature").Text, out var t) && t > 29 && t < 33, 5000));
        }
        finally
        {
            form.Call("DisconnectAll");
        }
    }

    [Fact]
    public void LiveTimeDomainGraphsGetPoints()
    {
        using var standIn = new StandIn();
        using var form = Helpers.Connected(standIn.Port);
        var imu = Opened(form);
        var time = imu.Field<IMUTimeDomainForm>("timeDomainForm");
        try
        {
            imu.Call("buttonStart_Click", null, EventArgs.Empty);
            Assert.True(Helpers.WaitFor(() => Points(time.zedGraphImuAcceleration, 2).Count > 400 && Points(time.zedGraphImuVelocity, 2).Count > 400, 5000));
            // Point i is sample i; the stand-in sends 1 g on acceleration Z and 150 degrees/s (25 rpm) on angular velocity Z.
            Assert.Equal(Points(time.zedGraphImuAcceleration, 2).Count - 1, Points(time.zedGraphImuAcceleration, 2)[Points(time.zedGraphImuAcceleration, 2).Count - 1].X * 416, 6);
            Assert.Equal(1.0, Points(time.zedGraphImuAcceleration, 2)[300].Y, 1);
            Assert.Equal(150.0, Points(time.zedGraphImuVelocity, 2)[300].Y, 0);
            imu.Call("buttonStop_Click", null, EventArgs.Empty);
            Assert.True(imu.Field<Button>("buttonStart").Enabled);
        }
        finally
        {
            form.Call("DisconnectAll");
        }
    }

    [Fact]
    public void FrequencyDomainDrawsASpectrum()
    {
        using var standIn = new StandIn();
        using var form = Helpers.Connected(standIn.Port);
        var imu = Opened(form);
        var frequency = imu.Field<IMUFrequencyDomainForm>("freqiencyDomainForm");
        try
        {
            imu.Field<RadioButton>("radioButtonFrequencyDomain").Checked = true;
            imu.Call("buttonStart_Click", null, EventArgs.Empty);
            Assert.True(Helpers.WaitFor(() => Points(frequency.zedGraphImuAcceleration, 0).Count > 200 && Points(frequency.zedGraphImuVelocity, 2).Count > 200, 5000));
            // Acceleration X carries a 50 Hz tone.
            var spectrum = Points(frequency.zedGraphImuAcceleration, 0);
            Assert.Equal(50, spectrum[Enumerable.Range(1, spectrum.Count - 1).OrderByDescending(i => spectrum[i].Y).First()].X, 0);
            // A cleared refresh box, as while it is retyped, leaves the spectrum running.
            imu.Field<TextBox>("textBoxRefreshRate").Text = "";
            Helpers.WaitFor(() => false, 1000);
            Assert.True(imu.Field<Thread>("fftGraphThread").IsAlive);
            imu.Call("buttonStop_Click", null, EventArgs.Empty);
        }
        finally
        {
            form.Call("DisconnectAll");
        }
    }

    [Fact]
    public void StopAndRecordAgainLeavesOneRecordingThread()
    {
        using var standIn = new StandIn();
        using var form = Helpers.Connected(standIn.Port);
        var imu = Opened(form);
        imu.Field<TextBox>("textBoxRecordedFolder").Text = Path.Combine(Path.GetTempPath(), "ImuTests");
        string Record()
        {
            Dialogs.Answer(DialogResult.OK, () => imu.Call("buttonStartWithRecording_Click", null, EventArgs.Empty));
            return imu.Field<string>("recordedFile");
        }
        var files = new[] { Record(), "" };
        try
        {
            // Stopped right after a save pass, while the recording thread sleeps before its next.
            Assert.True(Helpers.WaitFor(() => File.ReadAllLines(files[0]).Length > 1, 3000));
            var first = imu.Field<Thread>("recordingThread");
            imu.Call("buttonStop_Click", null, EventArgs.Empty);
            files[1] = Record();
            Helpers.WaitFor(() => false, 1500);
            Assert.False(first.IsAlive);
            imu.Call("buttonStop_Click", null, EventArgs.Empty);
        }
        finally
        {
            form.Call("DisconnectAll");
            Array.ForEach(files, File.Delete);
        }
    }

    [Fact]
    public void RecordThenLoadTheRecording()
    {
        using var standIn = new StandIn();
        using var form = Helpers.Connected(standIn.Port);
        var imu = Opened(form);
        imu.Field<TextBox>("textBoxRecordedFolder").Text = Path.Combine(Path.GetTempPath(), "ImuTests");
        var file = "";
        try
        {
            Dialogs.Answer(DialogResult.OK, () => imu.Call("buttonStartWithRecording_Click", null, EventArgs.Empty));
            // The form joins folder and file with a backslash, as on Windows.
            file = imu.Field<TextBox>("textBoxRecordedFolder").Text + "\\" + imu.Field<TextBox>("textBoxRecordedFile").Text;
            Assert.True(Helpers.WaitFor(() => File.ReadAllLines(file).Length > 400, 5000));
            imu.Call("buttonStop_Click", null, EventArgs.Empty);
            Helpers.WaitFor(() => false, 1200);   // the recording thread's last pass
            var lines = File.ReadAllLines(file);
            Assert.StartsWith("Read time\tFW read time\tPacket_Idx", lines[0]);

            OpenFile(file, () => imu.Call("buttonLoadSavedData_Click", null, EventArgs.Empty));
            var time = imu.Field<IMUTimeDomainForm>("timeDomainForm");
            var frequency = imu.Field<IMUFrequencyDomainForm>("freqiencyDomainForm");
            Assert.Equal("Acceleration {Recorded}", time.zedGraphImuAcceleration.GraphPane.Title.Text);
            Assert.Equal(lines.Length - 1, Points(time.zedGraphImuAcceleration, 2).Count);
            Assert.Equal(double.Parse(lines[301].Split('\t')[8]), Points(time.zedGraphImuAcceleration, 2)[300].Y);
            Assert.Equal(double.Parse(lines[301].Split('\t')[5]), Points(time.zedGraphImuVelocity, 2)[300].Y);
            Assert.Equal((lines.Length - 1) / 2, Points(frequency.zedGraphImuAcceleration, 0).Count);
        }
        finally
        {
            form.Call("DisconnectAll");
            File.Delete(file);
        }
    }
}
