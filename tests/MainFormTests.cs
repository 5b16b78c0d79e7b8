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
}
