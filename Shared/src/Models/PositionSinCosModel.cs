/*
 * Holds integer Sin and Cos values together as one pair.
 */
namespace Shared.Models;
public class PositionSinCosModel
{
    public int Sin { get; set; }
    public int Cos { get; set; }
}
