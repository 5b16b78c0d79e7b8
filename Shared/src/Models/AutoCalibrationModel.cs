/*
 * Holds an auto-calibration outcome: a boolean result and an error string.
 */
namespace Shared.Models;

public class AutoCalibrationModel
{
    public bool Result { get; set; }
    public string Error { get; set; }
}
