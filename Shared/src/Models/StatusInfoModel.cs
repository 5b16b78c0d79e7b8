/*
 * Holds the established and alive communication flags as two booleans.
 */
namespace Shared.Models;
public class StatusInfoModel
{
    public bool CommunicationEstablished { get; set; }
    public bool CommunicationAlive { get; set; }
}
