/*
 * Defines two point classes with a double Y; X is an int in one and a string in the other.
 */
namespace Shared.Models;
public class PositionPointModel
{
    public int X { get; set; }
    public double Y { get; set; }
}
public class PositionPointStrModel
{
    public string X { get; set; }
    public double Y { get; set; }
}
