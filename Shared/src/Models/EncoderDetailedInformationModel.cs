/*
 * Groups six text fields describing an encoder, including its image name, two descriptions,
 * product guide and drawing.
 */
namespace Shared.Models;
public class EncoderDetailedInformationModel
{
    public string ImageName { get; set; }
    public string Description1 { get; set; }
    public string Description2 { get; set; }
    public string ProductGuide { get; set; }
    public string Drawing { get; set; }
    public string ATR { get; set; }
}
