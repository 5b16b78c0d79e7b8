/*
 * Immutable record of six strings: ImageName, two descriptions, ProductGuide, Drawing and ATR.
 */
namespace Shared.Dtos;

public record EncoderDetailedInformationDto(string ImageName, string Description1, string Description2, string ProductGuide, string Drawing, string ATR);
