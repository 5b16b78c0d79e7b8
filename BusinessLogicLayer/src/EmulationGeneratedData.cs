/*
 * Supplies fixed emulation values. The firmware version, catalogue number and serial number pass
 * straight through from Emulation_EncoderInfo. The resolution, a one-turn position sweep, a
 * calibration result and before-and-after calibration parameters are built here. The methods share
 * no state, so they can be called in any order, and each list method builds a new list on every
 * call.
 */
using Communication.Emulation;
using Shared.Dtos;
using Shared.Models;

namespace BusinessLogicLayer
{
    /// <summary>
    /// The values Emulation_NCP answers with; the encoder information comes from Emulation_EncoderInfo.
    /// </summary>
    public static class EmulationGeneratedData
    {
        public static string GetFwVersionAsStr()
        {
            return Emulation_EncoderInfo.GetFwVersion();
        }

        public static string GetCatlogNumber()
        {
            return Emulation_EncoderInfo.GetCatlogNumber();
        }

        public static string GetSerialNumber()
        {
            return Emulation_EncoderInfo.GetSerialNumber();
        }

        /// <summary>Bits per turn, as Emulation_EncoderInfo.GetResolution describes them.</summary>
        public static int GetResolution()
        {
            return 19;
        }

        /// <summary>One turn in 100 steps of 3.6 degrees.</summary>
        public static List<PositionPointModel> GetPositionsPointList()
        {
            // Point i has Y = i * 3.6, so Y runs from 0 up to 356.4 and the sweep stops one step
            // short of 360.
            return Enumerable.Range(0, 100).Select(i => new PositionPointModel { X = i, Y = i * 3.6 }).ToList();
        }

        public static AutoCalibrationDto GetAutoCalibrationDto(bool result, string error, int delay)
        {
            // Blocks the calling thread for delay milliseconds before the result is built; a delay
            // of 0 returns at once, and a negative delay other than -1 makes Thread.Sleep throw.
            Thread.Sleep(delay);
            return new AutoCalibrationDto(result, error);
        }

        public static List<ParameterModel> ReadOffsetsBeforeCalibration()
        {
            // Arguments go in fine sine, fine cosine, coarse sine, coarse cosine order, the same
            // order as the list Offsets returns.
            return Offsets(1250, -830, 2140, -1575);
        }

        public static List<ParameterModel> ReadOffsetsAfterCalibration()
        {
            return Offsets(12, -7, 21, -15);
        }

        public static List<ParameterModel> ReadCaaMaaBeforeCalibration()
        {
            return [new ParameterModel { Name = "CAA", Value = 410 }, new ParameterModel { Name = "MAA", Value = 385 }];
        }

        public static List<ParameterModel> ReadCaaMaaAfterCalibration()
        {
            return [new ParameterModel { Name = "CAA", Value = 4 }, new ParameterModel { Name = "MAA", Value = 3 }];
        }

        /// <summary>
        /// Entry names and order are fixed, so callers can match the before and after lists entry
        /// by entry.
        /// </summary>
        private static List<ParameterModel> Offsets(int fineSine, int fineCosine, int coarseSine, int coarseCosine)
        {
            return
            [
                new ParameterModel { Name = "Fine Sine Offset", Value = fineSine },
                new ParameterModel { Name = "Fine Cosine Offset", Value = fineCosine },
                new ParameterModel { Name = "Coarse Sine Offset", Value = coarseSine },
                new ParameterModel { Name = "Coarse Cosine Offset", Value = coarseCosine },
            ];
        }
    }
}
