/*
 * Immutable record pairing a ParameterName with its BeforeValue and AfterValue doubles.
 */
namespace Shared.Dtos;

public record AutoCalibrationResultDto(string ParameterName, double BeforeValue, double AfterValue);
