/*
 * Holds four encoder identity values as strings, including the catalog and serial numbers.
 */
namespace Shared.Models;

public class EncoderInfoModel
{
    public string FW_Version { get; set; }
    public string CatalogNumber { get; set; }
    public string SerialNumber { get; set; }
    public string Resulution { get; set; }
}
