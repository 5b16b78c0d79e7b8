/*
 * Immutable record holding a double Position together with an integer Counts.
 */
namespace Shared.Dtos;

public record PositionDto(double Position, int Counts);
