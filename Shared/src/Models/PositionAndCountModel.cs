/*
 * Pairs a double position with an integer count for one reading.
 */
namespace Shared.Models;
public class PositionAndCountModel
{
    public double Position { get; set; }
    public int Counts { get; set; }
}
