/*
 * Pairs a parameter name with a double value that starts at zero.
 */
namespace Shared.Models;
public class ParameterModel
{
    public string Name { get; set; }
    public double Value { get; set; } = 0;
}
