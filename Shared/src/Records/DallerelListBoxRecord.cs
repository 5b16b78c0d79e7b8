/*
 * Mutable record pairing an Id string with a Name; both start null until set.
 */
namespace Shared.Records;

public record DallerelListBoxRecord
{
    public string Id { get; set; }
    public string Name { get; set; }
}
