using JalteLio;
using System.Windows.Forms;
using Xunit;

public class MainFormTests
{
    [Fact]
    public void ConnectShowsTheEncoderArchivesItAndOpensThePositionView()
    {
        using var standIn = new StandIn();
        using var form = new MainForm();
        form.Show();
        var serial = "";
        try
        {
            form.Connect(standIn.Port);

            serial = form.Field<Label>("labelSerialNumberValue").Text;
            Assert.NotEqual("", form.Field<Label>("labelCatalogNumberValue").Text);
            Assert.NotEqual("", serial);
            Assert.NotEqual("0.0", form.Field<Label>("labelFWValue").Text);
            Assert.Equal("19 [bit]", form.Field<Label>("labelResolutionValue").Text);
            Assert.True(File.Exists(Helpers.Archive(serial, ".last")));
            Assert.True(File.Exists(Helpers.Archive(serial, ".factory")));
            Assert.True(form.Field<RadioButton>("radioButtonParameters").Enabled);
            Assert.True(form.Field<PositionForm>("positionForm").Visible);
            Assert.Equal("Position", form.Field<Label>("titleContainer").Text);

            // A second connect keeps the first factory file.
            var factoryTime = File.GetLastWriteTimeUtc(Helpers.Archive(serial, ".factory"));
            form.Call("buttonDisconnect_Click", null, EventArgs.Empty);
            Assert.True(form.Field<Button>("buttonConnect").Enabled);
            Assert.False(form.Field<RadioButton>("radioButtonNoise").Enabled);
            Thread.Sleep(1100);
            form.Connect(standIn.Port);
            Assert.Equal(factoryTime, File.GetLastWriteTimeUtc(Helpers.Archive(serial, ".factory")));
            Assert.True(File.GetLastWriteTimeUtc(Helpers.Archive(serial, ".last")) > factoryTime);

            // An encoder working with AqB shows the AqB resolution.
            var backend = form.Field<BackendJalteLio.BackendTeltanorEECendpoints>("teltanorNCP");
            backend.SetProtocol(2);
            backend.SetResolution(2, 20);
            form.Call("buttonDisconnect_Click", null, EventArgs.Empty);
            form.Connect(standIn.Port);
            Assert.Equal("20 [bit]", form.Field<Label>("labelResolutionValue").Text);
        }
        finally
        {
            form.Call("DisconnectAll");
            File.Delete(Helpers.Archive(serial, ".last"));
            File.Delete(Helpers.Archive(serial, ".factory"));
        }
    }

    [Fact]
    public void StartsFromAnotherWorkingDirectory()
    {
        var folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "MainFormTests")).FullName;
        var before = Directory.GetCurrentDirectory();
        Directory.SetCurrentDirectory(folder);
        try
        {
            using var form = new MainForm();
            // The settings copy lands in the working folder here (see README).
            Assert.NotEmpty(Directory.GetFiles(folder, "*EECforTELTANOR.config"));
        }
        finally
        {
            Directory.SetCurrentDirectory(before);
            Directory.Delete(folder, true);
        }
    }

    [Fact]
    public void APortThatCannotOpenOffersRetry()
    {
        using var form = new MainForm();
        form.Show();
        var message = Dialogs.Answer(DialogResult.Retry, () => form.Connect("/dev/ttyUSB-none"));

        Assert.Contains("Can't open Communication Port", message);
        Assert.True(form.Field<Button>("buttonConnect").Enabled);
        Assert.False(form.Field<Button>("buttonDisconnect").Enabled);
        Assert.False(form.Field<RadioButton>("radioButtonPosition").Enabled);
    }

    [Fact]
    public void AboutExitAndBuildInformation()
    {
        using var form = new MainForm();
        form.Show();

        Assert.Contains("1.0.1β", Dialogs.Answer(DialogResult.OK, () => form.Call("ShowAboutDlg")));
        Assert.Contains("Build:", Dialogs.Answer(DialogResult.OK, () => form.Call("MainForm_KeyDown", null, new KeyEventArgs(Keys.Control | Keys.Alt | Keys.V))));

        Assert.Contains("Exit Application?", Dialogs.Answer(DialogResult.No, () => form.Call("ExitApplication")));
        Assert.True(form.Visible);
        Dialogs.Answer(DialogResult.Yes, () => form.Call("ExitApplication"));
        Assert.True(form.IsDisposed || !form.Visible);
    }

    [Fact]
    public void ScalingScalesEachFormAndNestedFontOnce()
    {
        Form Create(out Label label)
        {
            var form = new Form { Size = new System.Drawing.Size(400, 300) };
            var panel = new Panel();
            panel.Controls.Add(label = new Label());
            form.Controls.Add(panel);
            return form;
        }
        using var first = Create(out var firstLabel);
        using var second = Create(out var secondLabel);
        float size = firstLabel.Font.Size;

        AppScaler.ScaleForm(first, 2f);
        AppScaler.ScaleForm(second, 2f);
        Assert.Equal(new System.Drawing.Size(800, 600), first.Size);
        Assert.Equal(2 * size, firstLabel.Font.Size, 3);
        Assert.Equal(2 * size, secondLabel.Font.Size, 3);
    }
}
