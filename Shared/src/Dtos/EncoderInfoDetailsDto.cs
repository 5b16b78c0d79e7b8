/*
 * Immutable record of four strings: FW_Version, CatalogNumber, SerialNumber and Resulution.
 */
namespace Shared.Dtos;

public record EncoderInfoDetailsDto(string FW_Version, string CatalogNumber, string SerialNumber, string Resulution);
