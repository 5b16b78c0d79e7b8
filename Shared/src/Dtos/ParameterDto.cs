/*
 * Immutable record pairing a parameter Name with its double Value.
 */
namespace Shared.Dtos;

public record ParameterDto(string Name, double Value);
