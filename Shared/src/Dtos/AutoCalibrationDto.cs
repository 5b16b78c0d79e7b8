/*
 * Immutable record carrying a boolean Result and an Error string; records compare by value.
 */
namespace Shared.Dtos;

public record AutoCalibrationDto(bool Result, string Error);
