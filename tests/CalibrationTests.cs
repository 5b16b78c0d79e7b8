using BackendJalteLio;
using JalteLio;
using Shared.Enums;
using System.Windows.Forms;
using Xunit;

public class CalibrationTests
{
    /// <summary>Clicks Start and pumps messages until the run has ended.</summary>
    private static void Run(CalibrationForm form)
    {
        form.Call("buttonStart_Click", null, EventArgs.Empty);
        Assert.False(form.Field<Button>("buttonStart").Enabled);
        Assert.True(Helpers.WaitFor(() => form.Field<Button>("buttonStart").Enabled, 20000));
    }

    private static double Value(CalibrationForm form, string channel, string label) =>
        double.Parse(form.Field<object>(channel).Field<Label>(label).Text);

    [Fact]
    public void ValidationShowsOffsetsAndCircleAndApplyCentresIt()
    {
        using var standIn = new StandIn();
        var backend = new BackendTeltanorEECendpoints();
        backend.SetNCP(NCPTYPE.TELTANOR_NCP);
        Assert.True(backend.Connect(standIn.Port));
        using var form = new CalibrationForm();
        form.Set("teltanorNCP", backend);
        form.Show();
        try
        {
            Run(form);
            var centres = new Dictionary<string, (double Sine, double Cosine)>();
            foreach (var channel in new[] { "fine", "coarse" })
            {
                Assert.Equal((0, 0), (Value(form, channel, "SineOffset"), Value(form, channel, "CosineOffset")));
                Assert.InRange(Value(form, channel, "Radius"), 10000, 14000);
                centres[channel] = (Value(form, channel, "CentreSine"), Value(form, channel, "CentreCosine"));
                Assert.InRange(Math.Abs(centres[channel].Sine) + Math.Abs(centres[channel].Cosine), 1000, 5000);
            }

            form.Call("buttonApply_Click", null, EventArgs.Empty);
            Run(form);
            foreach (var channel in new[] { "fine", "coarse" })
            {
                // The encoder subtracts the offsets, so each new offset is the old one (0) plus the centre,
                // rounded from the full value while the view shows the centre to one decimal.
                Assert.InRange(Value(form, channel, "SineOffset") - centres[channel].Sine, -0.6, 0.6);
                Assert.InRange(Value(form, channel, "CosineOffset") - centres[channel].Cosine, -0.6, 0.6);
                Assert.InRange(Math.Abs(Value(form, channel, "CentreSine")) + Math.Abs(Value(form, channel, "CentreCosine")), 0, 20);
            }
        }
        finally
        {
            form.StopProcess();
            backend.Disconnect();
        }
    }
}
