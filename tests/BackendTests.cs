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

    [Fact]
    public void QuadroAnswersThroughTheBackend()
    {
        using var standIn = new StandIn(quadro: true);
        var backend = new BackendTeltanorEECendpoints();
        backend.SetNCP(NCPTYPE.QUADRO_NCP);
        Assert.True(backend.Connect(standIn.Port));
        try
        {
            Assert.Equal("QDR-19B-F64", backend.GetCatalogNumber());
            Assert.Equal("QD240117", backend.GetSerialNumber());
            Assert.Equal("2.1.4", backend.GetFirmwareVersion());
            Assert.Equal(19, backend.GetResolution(ProtocolType.SSI));
            Assert.True(backend.GetPositionAndCounts(out double degrees, out int counts, 19, PositionUnit.Degree));
            Assert.Equal(counts * 360.0 / (1 << 19), degrees, 9);
            Assert.True(backend.GetAbsolutePosition(out float absolute));
            // The stand-in's shaft turns 150 degrees a second, onwards between the two reads.
            Assert.InRange(((absolute - degrees) % 360 + 360) % 360, 0, 30);
            Assert.InRange(backend.GetTemperature(), 10, 60);
            Assert.True(((BusinessLogicLayer.Quadro_NCP)backend.Call("GetNcpFactory").Call("GetNCPInstance")).ReadErrorFlags(out var flags));
            Assert.Equal(BusinessLogicLayer.QuadroNcpCommand.ErrorBits.None, flags);

            Assert.True(backend.SetCoarseSineOffset(-930) && backend.SetCoarseCosineOffset(2210));
            Assert.Equal((-930, 2210), (backend.GetCoarseSineOffset(), backend.GetCoarseCosineOffset()));
            Assert.True(backend.SetFineSineOffset(123));
            Assert.Equal(123, backend.GetFineSineOffset());

            // With the coarse offsets at the coarse channel's centre, its signal circles the origin.
            Assert.True(backend.SwitchToCoarseMode());
            Assert.True(backend.GetSinCos(out int sin, out int cos));
            Assert.InRange(Math.Sqrt(sin * (double)sin + cos * (double)cos), 5000, 20000);
            Assert.True(backend.SwitchToFineMode());
        }
        finally
        {
            backend.Disconnect();
        }
    }

    [Fact]
    public void ReadsFailWhenTheEncoderDoesNotAnswer()
    {
        // Each protocol's encoder stays silent to the other protocol's requests.
        using var teltanor = new StandIn();
        using var quadro = new StandIn(quadro: true);
        var backend = new BackendTeltanorEECendpoints();
        backend.SetNCP(NCPTYPE.QUADRO_NCP);
        Assert.False(backend.Connect(teltanor.Port));
        Assert.False(backend.GetPositionAndCounts(out _, out _, 19, PositionUnit.Degree));
        Shared.Dtos.AutoCalibrationDto step = null;
        var calibration = new Thread(() => step = ((BusinessLogicLayer.INCP)backend.Call("GetNcpFactory").Call("GetNCPInstance")).RunCalibrationStep(AutoCalibrationStateEnums.FirstCoarse)) { IsBackground = true };
        calibration.Start();
        Assert.True(calibration.Join(15000));
        Assert.False(step.Result);
        backend.Disconnect();

        backend.SetNCP(NCPTYPE.TELTANOR_NCP);
        Assert.True(backend.Connect(quadro.Port));
        Assert.False(backend.GetPositionAndCounts(out _, out _, 19, PositionUnit.Degree));
        backend.Disconnect();
    }
}
