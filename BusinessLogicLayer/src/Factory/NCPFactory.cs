/*
 * Holds one INCP implementation per factory, chosen by NCPTYPE and defaulting to the emulation
 * type. GetNCPInstance builds it lazily through SetNCP on first use, while calling SetNCP directly
 * swaps the implementation at once.
 */
using Shared.Enums;

namespace BusinessLogicLayer.Factory;

public sealed class NCPFactory : INCPFactory
{

    private NCPTYPE ncpType = NCPTYPE.EMULATION_NCP;
    private string ncpInstanceId;
    /// <summary>
    /// Next(100000, 999999) excludes its upper bound, so ids run from NCP-100000 to NCP-999998; the
    /// id is used only in the console log.
    /// </summary>
    private static readonly Random random = new Random();

    /// <summary>
    /// Static, so first-time creation is serialized across every factory even though each factory
    /// has its own ncp.
    /// </summary>
    private static readonly object padlock = new object();

    public Guid InstanceID { get; private set; } = Guid.NewGuid();

    public INCP ncp { get; set; }

    public INCP GetNCPInstance()
    {
        Console.WriteLine("ID: {0}", InstanceID);
        if (ncp == null)
        {
            lock (padlock)
            {
                // Checked again inside the lock so a thread that waited does not replace the
                // instance another thread just built.
                if (ncp == null)
                { 
                    SetNCP(ncpType);
                    ncpInstanceId = "NCP-" + random.Next(100000, 999999);
                }
            }
            Console.WriteLine("[GetNCPInstance] Created new NCP instance. ID: " + ncpInstanceId);
        }
        return ncp;
    }

    public NCPTYPE GetNCPTYPE()
    {
        return ncpType;
    }

    public void SetNCP(NCPTYPE newNCPType)
    {
        // A value with no case leaves ncp unchanged yet still stores it in ncpType; assigning the
        // ncp property directly updates neither ncpType nor ncpInstanceId.
        switch (newNCPType)
        {
            case NCPTYPE.TELTANOR_NCP:
                ncp =new TELTANOR_NCP();
                Console.WriteLine("Set NCP to: TELTANOR Mode.");
                break;

            case NCPTYPE.QUADRO_NCP:
                ncp = new Quadro_NCP();
                Console.WriteLine("Set NCP to: Quadro Mode.");
                break;

            case NCPTYPE.EMULATION_NCP:
                ncp = new Emulation_NCP();
                Console.WriteLine("Set NCP to: Emulation Mode.");
                break;
        }
        ncpType = newNCPType;
    }
}
