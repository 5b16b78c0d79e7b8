/*
 * Gathers the fixed numbers used when talking to a Quadro-type NCP device: a device address byte,
 * a flags enum for reading a 32-bit error word, one-byte command opcodes, small argument enums,
 * and the index of each entry in the device parameter table. Nothing here holds state or does I/O.
 * Every member is a compile-time constant, so changing a number changes what any caller using it
 * sends or decodes.
 */
using Shared.Enums;
using static BusinessLogicLayer.QuadroNcpCommand;

namespace BusinessLogicLayer
{
    public static class QuadroNcpCommand
    {
        /// <summary>
        /// Because this is const, its value is copied into callers at compile time, so changing it
        /// requires those callers to be rebuilt.
        /// </summary>
        public const byte DeviceAddress = 0xB0;

        /// <summary>
        /// Declared as flags on a uint, so one error word can carry several faults at once. For
        /// example, Checksum | Command is 0x10 | 0x40 = 0x50, and a bitwise AND tests each bit.
        /// Bits 0 to 23 are named; a higher bit that is read back keeps its value but has no name.
        /// </summary>
        [Flags]
        public enum ErrorBits : uint
        {
            /// <summary>
            /// HasFlag(None) is true for every value, so test for no error by comparing with zero.
            /// </summary>
            None = 0,
            EncoderSignals = 0x00000001,
            Memory = 0x00000002,
            Register = 0x00000004,
            Permission = 0x00000008,
            Checksum = 0x00000010,
            Ncp = 0x00000020,
            Command = 0x00000040,
            /// <summary>
            /// FHRL through CFEL, and MHRL/MLRL below, share their names with ParameterId entries
            /// 17 to 21 and 46/47; the bit values and the parameter ids are unrelated numbers.
            /// </summary>
            FHRL = 0x00000080,
            FLRL = 0x00000100,
            CHRL = 0x00000200,
            CLRL = 0x00000400,
            CFEL = 0x00000800,
            NmShaftMovement = 0x00001000,
            WakeUpOutOfSection = 0x00002000,
            NmAlgorithmFailure = 0x00004000,
            MemoryInconsistency = 0x00008000,
            Switching = 0x00010000,
            MHRL = 0x00020000,
            MLRL = 0x00040000,
            RuntimeHRL = 0x00080000,
            RuntimeLRL = 0x00100000,
            VddOrMt = 0x00200000,
            General = 0x00400000,
            AqB = 0x00800000,
        }

        /// <summary>
        /// Opcodes run from 0x01 to 0x28, but 0x19 and 0x1E have no member. Casting those bytes to
        /// Command gives an unnamed value rather than an error.
        /// </summary>
        public enum Command : byte
        {
            ReadAbsolutePosition = 0x01,
            ReadElectricAngle = 0x02,
            ReadAnalogChannels = 0x03,
            NmAlgorithm = 0x04,
            ChangeToCoarse = 0x05,
            ChangeToFine = 0x06,
            ChangeToMid = 0x07,
            ReadStatus = 0x08,
            Reset = 0x09,
            SetParameter = 0x0A,
            ReadParameter = 0x0B,
            SetParameters = 0x0C,
            ReadParameters = 0x0D,
            ReadError = 0x0E,
            ResetError = 0x0F,
            GeneralCommand = 0x10,
            SetPermissionLevel = 0x11,
            ReadVersion = 0x12,
            EnterExitNcpMode = 0x13,
            RestoreFactoryDefaults = 0x14,
            EnterCalibrationMode = 0x15,
            MtCommand = 0x16,
            TestNmoAlgorithmFromRawData = 0x17,
            TestNmoAlgorithmFromEa = 0x18,
            ReadVoltageValues = 0x1A,
            TestEaCalculation = 0x1B,
            SetHwToUpdateMode = 0x1C,
            NmDebugInfo = 0x1D,
            CleanEeprom = 0x1F,
            AqbSyntheticTest = 0x20,
            PotentiometerSet = 0x21,
            ReadTemperature = 0x22,
            ReadCpldVersion = 0x23,
            EraseFlashSectorOrPage = 0x24,
            WriteFlashPage = 0x25,
            ReadFlashPage = 0x26,
            ReadAmpAngBit = 0x27,
            ReadPotentiometerResolution = 0x28,
        }

        public enum ResetKind : byte
        {
            Hardware = 0,
            Software = 1,
        }

        /// <summary>
        /// These values equal Command.ChangeToCoarse, ChangeToFine and ChangeToMid, so a cast maps
        /// a mode to its switch opcode, for example Fine (0x06) becomes ChangeToFine.
        /// </summary>
        public enum EncoderResolutionMode : byte
        {
            Coarse = 0x05,
            Fine = 0x06,
            Mid = 0x07,
        }

        /// <summary>
        /// The order here is Fine 0, Medium 1, Coarse 2, unlike EncoderResolutionMode, so the two
        /// enums cannot be converted into each other by a cast.
        /// </summary>
        public enum PotentiometerChannel : byte
        {
            Fine = 0,
            Medium = 1,
            Coarse = 2,
        }

        public enum PotentiometerAction : byte
        {
            Up = 0,
            Down = 1,
            Save = 2,
        }

        /// <summary>
        /// FineEa (6) and MediumEa (7) equal the Fine and Mid resolution codes, but CoarseEa is 2
        /// rather than 5.
        /// </summary>
        public enum ProtocolMode : byte
        {
            SsiNormal = 0,
            Ncp = 1,
            CoarseEa = 2,
            FineEa = 6,
            MediumEa = 7,
        }

        /// <summary>
        /// These are indexes into the device parameter table, stored as int; every value fits the
        /// byte parameterId that INCP.WriteParameter takes. Apart from the ranges marked below, ids
        /// 14, 30 to 32 and 78 have no member.
        /// </summary>
        public enum ParameterId : int
        {
            CoarseSinOffset = 0,
            CoarseCosOffset = 1,
            NumberOfCoarseECRs = 2,
            FineSinOffset = 3,
            FineCosOffset = 4,
            NumberOfFineECR = 5,
            CAA = 6,
            UZP = 7,
            Hysteresis = 8,
            OutputResolution = 9,
            ADCType = 10,
            SpecialFlagsForOblenix2 = 11,
            SN = 12,
            ID = 13,
            ReverseRotation = 15,
            BitEnable = 16,
            FHRL = 17,
            FLRL = 18,
            CHRL = 19,
            CLRL = 20,
            CFEL = 21,
            AutoCalibrationFlags = 22,
            UUTRevision = 23,
            dF_MINMAX = 24,
            AutoCalibrationFlags2 = 25,
            dF1F2 = 26,
            NMTrials = 27,
            MinZoneLimit = 28,
            MaxZoneLimit = 29,
            ADCBits = 33,
            /// <summary>
            /// Only the first and last entries of this run are named. The serial-number string
            /// spans ids 34 to 37, four entries, so the middle two are SerialNumberByString1 + 1
            /// and + 2.
            /// </summary>
            SerialNumberByString1 = 34,
            SerialNumberByString4 = 37,
            MultiturnFlags = 38,
            MultiturnMTAA = 39,
            MediumSinOffset = 40,
            MediumCosOffset = 41,
            MAA = 42,
            MediumECR = 43,
            ThreeSpeedMode = 44,
            BitMask = 45,
            MHRL = 46,
            MLRL = 47,
            SwitchingDelta = 48,
            CalibrationFineJitterTestMaxCounts = 49,
            CalibrationMediumJitterTestMaxCounts = 50,
            CalibrationCoarseJitterTestMaxCounts = 51,
            CalibrationFineMaxRadius = 52,
            CalibrationFineMinRadius = 53,
            CalibrationMediumMaxRadius = 54,
            CalibrationMediumMinRadius = 55,
            CalibrationCoarseMaxRadius = 56,
            CalibrationCoarseMinRadius = 57,
            CalibrationFineMaxOffset = 58,
            CalibrationMediumMaxOffset = 59,
            CalibrationCoarseMaxOffset = 60,
            CalibrationMaxInterchannelError1 = 61,
            CalibrationMaxInterchannelError2 = 62,
            CPLDVersion = 63,
            BissMode = 64,
            SpecialFlagsForOblenix = 65,
            PotentiometerValues = 66,
            STCYRunBit = 67,
            HWRevision = 68,
            FWRevision = 69,
            /// <summary>
            /// The same pattern applies here: the encoder type string spans ids 70 to 73.
            /// </summary>
            EncoderTypeByString1 = 70,
            EncoderTypeByString4 = 73,
            APMode = 74,
            FineOnlyAPShift = 75,
            VddLowLimit = 76,
            HiSpeedRoundBit = 77,
            AQBEnable = 79,
            CatalogPostfix1 = 80,
            CatalogPostfix2 = 81,
            /// <summary>
            /// Filter coefficients run from 82 to 145, which is 145 - 82 + 1 = 64 entries, so
            /// coefficient n sits at id 81 + n.
            /// </summary>
            FilterCoefficient1 = 82,
            FilterCoefficient64 = 145,
            FilterNumOfCoeffs = 146,
            MonoflopTimeUs = 147,
            /// <summary>
            /// Additional1 to Additional10 fill ids 148 to 157 in order, so AdditionalN is id 147 +
            /// N.
            /// </summary>
            Additional1 = 148,
            Additional2 = 149,
            Additional3 = 150,
            Additional4 = 151,
            Additional5 = 152,
            Additional6 = 153,
            Additional7 = 154,
            Additional8 = 155,
            Additional9 = 156,
            Additional10 = 157,
            TemperatureCoef1 = 158,
            TemperatureCoef2 = 159,
            TemperatureCoef3 = 160,
            TemperatureCoef4 = 161,
            TemperatureFactor = 162,
            TemperatureProduction = 163,
            NcpBaudrate = 164,
            CalibrationPowerUp = 165,
            CalibrationTimeout = 166,
            /// <summary>
            /// Last marks the end of the named ids rather than a parameter. Since ids start at 0,
            /// the named ids span 0 to 166, which is 167 entries.
            /// </summary>
            Last = 167
        }
    }
}
