using BackendJalteLio;
using Shared.Enums;
using Xunit;

public class BackendTests
{
    [Fact]
    public void EmulationAnswersThroughTheBackend()
    {
        var backend = new BackendTeltanorEECendpoints();
        backend.SetNCP(NCPTYPE.EMULATION_NCP);

        Assert.True(backend.Connect("none"));
        Assert.Equal("DS-90-SH-SC", backend.GetCatalogNumber());
        Assert.Equal("240700211", backend.GetSerialNumber());
        Assert.Equal("4.3.21", backend.GetFirmwareVersion());
        Assert.Equal(19, backend.GetResolution(ProtocolType.SSI));
        backend.GetPositionAndCounts(out double first, out int firstCounts, 19, PositionUnit.Degree);
        backend.GetPositionAndCounts(out double second, out int secondCounts, 19, PositionUnit.Degree);
        Assert.Equal(firstCounts + 10000, secondCounts);
        Assert.Equal(10000 * 360.0 / (1 << 19), second - first, 9);
        Assert.True(backend.GetAbsolutePosition(out float degrees));
        Assert.Equal(71116 * 360.0 / (1 << 19), degrees, 3);
        Assert.Equal(32.1, backend.GetTemperature());
    }
}
