/*
 * Passes each device operation, such as connecting, reading identity and position data, and
 * setting resolution and offsets, to an NCP instance obtained from a factory that is created
 * lazily, once per object. Every call other than GetNCP and SetNCP goes through GetNcpFactory and
 * then GetNCPInstance. This means the factory is built on first use of any member. Calls made
 * after SetNCP reach whatever instance the factory returns at that moment. GetResolution is the
 * only method that adds its own logic, choosing a getter by protocol.
 */
using BusinessLogicLayer.Factory;
using Shared.Enums;

namespace BackendJalteLio;

public class BackendTeltanorEECendpoints : IBackendTeltanorEECendpoints

{

    /// <summary>
    /// Set once, inside the lock in GetNcpFactory, and never reset in this class, so all later
    /// calls on this object share the same factory.
    /// </summary>
    private INCPFactory ncpFactory;

	/// <summary>
	/// Static, so one lock object is shared by all instances of the class, while the factory field
	/// belongs to each instance.
	/// </summary>
	private static readonly object padlock = new object();
	private INCPFactory GetNcpFactory()
	{
		// The lock is taken on every call, not only the first, and the null check sits inside it.
		// Two threads arriving together therefore cannot both create a factory.
		lock (padlock)
		{
			if (ncpFactory == null)
			{
				ncpFactory = new NCPFactory();
            }
		}
		// Returned outside the lock. This is fine because, once assigned, the field is not changed
		// again here.
		return ncpFactory;
	} 

    public NCPTYPE GetNCP()
    {
        return GetNcpFactory().GetNCPTYPE();
    }

    public void SetNCP(NCPTYPE ncpType)
    {
        GetNcpFactory().SetNCP(ncpType);
    }

    public bool Connect(string portName)
    {
        return GetNcpFactory().GetNCPInstance().Connect(portName);
    }

    public void Disconnect()
    {
        GetNcpFactory().GetNCPInstance().Disconnect();
    }

    public string GetCatalogNumber()
    {
        return GetNcpFactory().GetNCPInstance().GetCatlogNumber();
    }

    public bool SetCatalogNumber(string catlogNumberStr)
    {
        return GetNcpFactory().GetNCPInstance().SetCatalogNumber(catlogNumberStr);
    }

    public string GetSerialNumber()
    {
        return GetNcpFactory().GetNCPInstance().GetSerialNumber();
    }

    public bool SetSerialNumber(string serialNumberStr)
    {
        return GetNcpFactory().GetNCPInstance().SetSerialNumber(serialNumberStr);
    }

    public string GetFirmwareVersion()
    {
        return GetNcpFactory().GetNCPInstance().GetFwVersionAsStr();
    }

    public ProtocolType GetProtocol()
    {
        return GetNcpFactory().GetNCPInstance().GetProtocol();
    }

    /// <summary>
    /// Takes a plain int rather than ProtocolType, and forwards it unchanged.
    /// </summary>
    public bool SetProtocol(int protocolType)
    {
        return GetNcpFactory().GetNCPInstance().SetProtocol(protocolType);
    }

    /// <summary>
    /// Selects the getter that matches the protocol. For any ProtocolType other than SSI, BISS or
    /// AqB, no device call is made and the default is returned.
    /// </summary>
    public int GetResolution(ProtocolType protocolType)
    {
        // Default result for unmatched protocols. For example, a protocol outside the three cases
        // returns 1.
        int resolution = 1;

        switch (protocolType)
        {
            case ProtocolType.SSI:
                resolution = GetNcpFactory().GetNCPInstance().GetSsiResolution();
                break;
            case ProtocolType.BISS:
                resolution = GetNcpFactory().GetNCPInstance().GetBissResolution();
                break;
            case ProtocolType.AqB:
                resolution = GetNcpFactory().GetNCPInstance().GetAqbResolution();
                break;
        }

        return resolution;
    }

    /// <summary>
    /// Unlike GetResolution, this takes the protocol as an int and does not branch on it; the
    /// choice is left to the NCP instance.
    /// </summary>
    public void SetResolution(int protocolType, int resolution)
    {
        GetNcpFactory().GetNCPInstance().SetResolution(protocolType, resolution);
    }

    public bool GetAbsolutePosition(out float position)
    {
        return GetNcpFactory().GetNCPInstance().GetAbsolutePosition(out position);
    }

    /// <summary>
    /// Resolution and unit are forwarded as given. When the caller omits the unit, Millimeter is
    /// used.
    /// </summary>
    public bool GetPositionAndCounts(out double position, out int counts, int resolution, PositionUnit positionUnit = PositionUnit.Millimeter)
    {
        return GetNcpFactory().GetNCPInstance().GetPositionAndCounts(out position, out counts, resolution, positionUnit);
    }

    public string GetFPGAVersion()
    {
        return GetNcpFactory().GetNCPInstance().GetFPGAVersion();
    }

    /// <summary>
    /// Maps to the instance's SaveParamsToFlash.
    /// </summary>
    public bool SaveToFlash()
    {
        return GetNcpFactory().GetNCPInstance().SaveParamsToFlash();
    }

    public void StartSendingIMUData()
    {
        GetNcpFactory().GetNCPInstance().StartSendingIMUData();
    }

    public void StopSendingIMUData()
    {
        GetNcpFactory().GetNCPInstance().StopSendingIMUData();
    }

    public int BytesToRead()
    {
        return GetNcpFactory().GetNCPInstance().BytesToRead();
    }

    /// <summary>
    /// desiredLength is passed through unchanged, and the returned array comes straight from the
    /// instance.
    /// </summary>
    public byte[] ReadExistingBytes(int desiredLength)
    {
        return GetNcpFactory().GetNCPInstance().ReadExistingBytes(desiredLength);
    }

    public bool GetSinCos(out int sin, out int cos)
    {
        return GetNcpFactory().GetNCPInstance().GetSinCos(out sin, out cos);
    }

    public double GetTemperature()
    {
        return GetNcpFactory().GetNCPInstance().GetTemperature();
    }

    public float GetAqbIndex()
    {
        return GetNcpFactory().GetNCPInstance().GetAqbIndex();
    }

    public bool SetAqbIndex(float index)
    {
        return GetNcpFactory().GetNCPInstance().SetAqbIndex(index);
    }

    /// <summary>
    /// Mode switches and the eight sine and cosine offset getters and setters below are direct
    /// pass-throughs, with fine and coarse values kept as separate calls.
    /// </summary>
    public bool SwitchToFineMode()
    {
        return GetNcpFactory().GetNCPInstance().SwitchToFineMode();
    }

    public bool SwitchToCoarseMode()
    {
        return GetNcpFactory().GetNCPInstance().SwitchToCoarseMode();
    }

    public int GetFineSineOffset()
    {
        return GetNcpFactory().GetNCPInstance().GetFineSineOffset();
    }

    public int GetFineCosineOffset()
    {
        return GetNcpFactory().GetNCPInstance().GetFineCosineOffset();
    }

    public int GetCoarseSineOffset() 
    {
        return GetNcpFactory().GetNCPInstance().GetCoarseSineOffset();
    }

    public int GetCoarseCosineOffset()	
    { 
        return GetNcpFactory().GetNCPInstance().GetCoarseCosineOffset();
	}

    public bool SetFineSineOffset(int fineSineOffset)		
    { 
        return GetNcpFactory().GetNCPInstance().SetFineSineOffset(fineSineOffset);
	}

    public bool SetFineCosineOffset(int offset)		
    { 
        return GetNcpFactory().GetNCPInstance().SetFineCosineOffset(offset);
    }

    public bool SetCoarseSineOffset(int offset)		
    {
        return GetNcpFactory().GetNCPInstance().SetCoarseSineOffset(offset);
    }

    public bool SetCoarseCosineOffset(int offset)
    {
        return GetNcpFactory().GetNCPInstance().SetCoarseCosineOffset(offset);
    }
}
