/*
 * Pairs two communication status flags with an NCPTYPE value from Shared.Enums.
 */
using Shared.Enums;

namespace Shared.Models;

public class CommunicationModel
{
    public bool CommunicationEstablished { get; set; }
    public bool CommunicationAlive { get; set; }
    public NCPTYPE NcpType { get; set; }
}
