using JalteLio;
using System.Windows.Forms;
using Xunit;

public class ParametersTests
{
    /// <summary>Connects a main window to the port and opens its Parameters view.</summary>
    private static (MainForm, ParametersForm) Open(string port)
    {
        var form = Helpers.Connected(port);
        form.Call("radioButtonParameters_CheckedChanged", null, EventArgs.Empty);
        return (form, form.Field<ParametersForm>("parametersForm"));
    }

    /// <summary>A second view on the same encoder, which reads everything anew.</summary>
    private static ParametersForm ReadBack(ParametersForm view)
    {
        var again = new ParametersForm();
        again.Set("teltanorNCP", view.Field<object>("teltanorNCP"));
        again.Show();
        return again;
    }

    private static void Close(MainForm form)
    {
        form.Call("DisconnectAll");
        form.Dispose();
        // Deleting both archives keeps a set saved by one test from being restored in a later
        // test.
        File.Delete(Helpers.Archive("240117", ".last"));
        File.Delete(Helpers.Archive("240117", ".factory"));
    }

    private static string Text(ParametersForm view, string control) => view.Field<Control>(control).Text;

    private static void Apply(ParametersForm view) =>
        Assert.Contains("save parameters to flash", Dialogs.Answer(DialogResult.Yes, () => view.Call("buttonApply_Click", null, EventArgs.Empty)));

    [Fact]
    public void ReadShowsTheEncoderParameters()
    {
        using var standIn = new StandIn();
        var (form, view) = Open(standIn.Port);
        try
        {
            Assert.True(view.Visible);
            Assert.Equal(new[] { "TLN-19B-F64", "240117", "2.5", "3.07", "SSi", "19 [bit]", "12.5" },
                new[] { "textBoxCatalogNumber", "textBoxSerialNumber", "textBoxFW", "textBoxFPGA", "comboBoxProtocol", "comboBoxResolution", "textBoxAqbIndex" }.Select(c => Text(view, c)));
            // Apply starts disabled right after a read, before any field has been changed.
            Assert.False(view.Field<Button>("buttonApply").Enabled);
        }
        finally
        {
            Close(form);
        }
    }

    [Fact]
    public void ResolutionProtocolAndAqbIndexAreWrittenSavedAndReadBack()
    {
        using var standIn = new StandIn();
        var (form, view) = Open(standIn.Port);
        try
        {
            // Resolution index 5 is shown as 22 [bit] and protocol index 2 as AqB, as the
            // read-back below asserts.
            view.Field<ComboBox>("comboBoxResolution").SelectedIndex = 5;
            view.Field<ComboBox>("comboBoxProtocol").SelectedIndex = 2;
            view.Field<TextBox>("textBoxAqbIndex").Text = "7.25";
            Apply(view);

            Assert.Equal("22 [bit]", form.Field<Label>("labelResolutionValue").Text);
            // The stand-in's software reset reloads what was saved to flash.
            view.Field<object>("teltanorNCP").Call("GetNcpFactory").Call("GetNCPInstance").Call("SoftwareReset");
            using var again = ReadBack(view);
            Assert.Equal(new[] { "AqB", "22 [bit]", "7.25" }, new[] { "comboBoxProtocol", "comboBoxResolution", "textBoxAqbIndex" }.Select(c => Text(again, c)));
        }
        finally
        {
            Close(form);
        }
    }

    [Fact]
    public void ApplyWithAResolutionOutsideTheListReportsIt()
    {
        using var standIn = new StandIn();
        var form = Helpers.Connected(standIn.Port);
        // The encoder is put at 16 bit before the view opens. Apply must still go through, and the
        // main window must then show 16 bit along with the new catalog number.
        form.Field<BackendJalteLio.BackendTeltanorEECendpoints>("teltanorNCP").SetResolution(0, 16);
        form.Call("radioButtonParameters_CheckedChanged", null, EventArgs.Empty);
        var view = form.Field<ParametersForm>("parametersForm");
        try
        {
            view.Field<TextBox>("textBoxCatalogNumber").Text = "TLN-16B-F64";
            Apply(view);
            Assert.Equal("TLN-16B-F64", form.Field<Label>("labelCatalogNumberValue").Text);
            Assert.Equal("16 [bit]", form.Field<Label>("labelResolutionValue").Text);
        }
        finally
        {
            Close(form);
        }
    }

    [Fact]
    public void CatalogAndSerialNumberAreWrittenWhenTheSettingIsOn()
    {
        using var standIn = new StandIn();
        var (form, view) = Open(standIn.Port);
        try
        {
            // An enabled catalog box is the precondition. The new number is then checked in the
            // main window label, in the backend and through a read-back.
            Assert.True(view.Field<TextBox>("textBoxCatalogNumber").Enabled);
            view.Field<TextBox>("textBoxCatalogNumber").Text = "TLN-22A-F128-X";
            view.Field<TextBox>("textBoxSerialNumber").Text = "250042";
            Apply(view);

            Assert.Equal("TLN-22A-F128-X", form.Field<Label>("labelCatalogNumberValue").Text);
            Assert.Equal("TLN-22A-F128-X", view.Field<BackendJalteLio.BackendTeltanorEECendpoints>("teltanorNCP").GetCatalogNumber());
            using var again = ReadBack(view);
            Assert.Equal(new[] { "TLN-22A-F128-X", "250042" }, new[] { "textBoxCatalogNumber", "textBoxSerialNumber" }.Select(c => Text(again, c)));
        }
        finally
        {
            Close(form);
        }
    }

    [Fact]
    public void FactoryDefaultsAndResetRefillTheFieldsFromTheArchive()
    {
        // Any factory archive left over from an earlier run is removed before the first
        // connection.
        File.Delete(Helpers.Archive("240117", ".factory"));
        using var standIn = new StandIn();
        var (form, view) = Open(standIn.Port);
        try
        {
            // Index 6 is saved as 23 [bit], and the reset to the last saved set brings that value
            // back at the end.
            view.Field<ComboBox>("comboBoxResolution").SelectedIndex = 6;
            Apply(view);
            form.Call("DisconnectAll");
            form.Connect(standIn.Port);

            Assert.Contains("factory settings", Dialogs.Answer(DialogResult.Yes, () => view.Call("buttonFactoryRestore_Click", null, EventArgs.Empty)));
            Assert.Equal(new[] { "TLN-19B-F64", "240117", "19 [bit]", "SSi" }, new[] { "textBoxCatalogNumber", "textBoxSerialNumber", "comboBoxResolution", "comboBoxProtocol" }.Select(c => Text(view, c)));
            Assert.True(view.Field<Button>("buttonApply").Enabled);

            Assert.Contains("last saved", Dialogs.Answer(DialogResult.Yes, () => view.Call("buttonReset_Click", null, EventArgs.Empty)));
            Assert.Equal("23 [bit]", Text(view, "comboBoxResolution"));
        }
        finally
        {
            Close(form);
        }
    }
}
