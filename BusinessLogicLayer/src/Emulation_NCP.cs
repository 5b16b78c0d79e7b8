/*
 * Stands in for an NCP device by implementing INCP without any communication. Getters return fixed
 * constants or data from EmulationGeneratedData. Setters, mode switches and flash operations
 * report success without storing anything, so later reads do not reflect earlier writes. Only a
 * few members keep state: a static count that advances on each position read, and two flags that
 * make the offsets and CaaMaa lists alternate between their before- and after-calibration
 * versions. RunCalibrationStep picks a shorter delay for three of the calibration steps before
 * handing it to the generated result.
 */
using Shared.Code;
using Shared.Dtos;
using Shared.Enums;
using Shared.Models;

namespace BusinessLogicLayer
{
    public class Emulation_NCP : INCP
    {
        /// <summary>
        /// This bit resolution converts the fixed absolute count to degrees in the float overload
        /// of GetAbsolutePosition.
        /// </summary>
        private const int encoderResolution = 19;
        /// <summary>
        /// Static, so the advancing count is shared by every instance.
        /// </summary>
        private static int lastCount = 0;

        public Emulation_NCP()
        {
        }

        /// <summary>
        /// Fixed value, unrelated to the advancing count used by GetPositionAndCounts.
        /// </summary>
        public double GetPosition()
        {
            return 134.3;
        }

        public bool GetPositionAndCounts(out double position, out int counts, int resolution, PositionUnit positionUnit = PositionUnit.Degree)
        {
            // Returns the count as it stood before this call, then advances it. The first three
            // calls yield 0, 10000 and 20000, each converted with the caller's resolution and
            // unit.
            int cnts = lastCount;
            position = cnts.ConvertCountsToPosition(resolution, positionUnit);
            counts = cnts;
            lastCount += 10000;
            return true;
        }

        public bool IsCommunicationEstablished()
        {
            return true;
        }

        /// <summary>
        /// Reports no live link even though IsCommunicationEstablished reports true.
        /// </summary>
        public bool IsCommunicationAlive()
        {
            return false;
        }

        /// <summary>
        /// Firmware, catalog and serial strings come from EmulationGeneratedData, and their setters
        /// ignore their input and succeed.
        /// </summary>
        public string GetFwVersionAsStr()
        {
            return EmulationGeneratedData.GetFwVersionAsStr();
        }

        public string GetCatlogNumber()
        {
            return EmulationGeneratedData.GetCatlogNumber();
        }

        public bool SetCatalogNumber(string catlogNumberStr)
        {
            return true;
        }

        public string GetSerialNumber()
        {
            return EmulationGeneratedData.GetSerialNumber();
        }

        public bool SetSerialNumber(string serialNumberStr)
        {
            return true;
        }

        /// <summary>
        /// Returns the enum's default value, whatever SetProtocol was given.
        /// </summary>
        public ProtocolType GetProtocol()
        {
            return default(ProtocolType);
        }

        public bool SetProtocol(int protocolType)
        {
            return true;
        }

        /// <summary>
        /// All three protocol resolutions come from the same generated value, and SetResolution
        /// leaves it unchanged.
        /// </summary>
        public int GetSsiResolution()
        {
            return EmulationGeneratedData.GetResolution();
        }

        public int GetBissResolution()
        {
            return EmulationGeneratedData.GetResolution();
        }

        public int GetAqbResolution()
        {
            return EmulationGeneratedData.GetResolution();
        }

        public void SetResolution(int protocolType, int resolution)
        {
        }

        public void StartSendingIMUData()
        {
        }

        public void StopSendingIMUData()
        {
        }

        public float GetAqbIndex()
        {
            return 1;
        }

        public bool SetAqbIndex(float index)
        {
            return true;
        }

        /// <summary>
        /// Both overloads of GetSinCos report zero signals with success.
        /// </summary>
        public bool GetSinCos(out int sin, out int cos)
        {
            sin = 0; cos = 0;
            return true;
        }

        public List<PositionPointModel> GetPositionsPointList()
        {
            return EmulationGeneratedData.GetPositionsPointList();
        }

        public bool Connect(string portName)
        {
            return true;
        }

        public void Disconnect()
        {
        }

        public string GetFPGAVersion()
        {
            return "14.02";
        }

        public bool SaveToFlash()
        {
            return true;
        }

        /// <summary>
        /// Succeeds with an empty list regardless of the requested address range.
        /// </summary>
        public bool ReadParameters(ushort startAddress, ushort length, out List<int> values)
        {
            values = new List<int>();
            return true;
        }

        public bool WriteParameter(byte parameterId, int value)
        {
            return true;
        }

        public bool WriteParameters(ushort startAddress, List<int> values)
        {
            return true;
        }

        /// <summary>
        /// Succeeds with an empty buffer whatever the buffer id or range.
        /// </summary>
        public ExecutionResult ReadBuffer(ushort bufferId, ushort startAddress, ushort length, out byte[] bufferData)
        {
            bufferData = Array.Empty<byte>();
            return ExecutionResult.Success;
        }

        /// <summary>
        /// The same fixed count is returned on every call.
        /// </summary>
        public bool GetAbsolutePosition(out int absolutePosition)
        {
            absolutePosition = 71116;
            return true;
        }

        /// <summary>
        /// Derives the float reading from the integer overload's fixed count, so both overloads
        /// describe the same position and share its return flag.
        /// </summary>
        public bool GetAbsolutePosition(out float absolutePosition)
        {
            bool result = GetAbsolutePosition(out int counts);
            absolutePosition = (float)counts.ConvertCountsToPosition(encoderResolution, PositionUnit.Degree);
            return result;
        }

        /// <summary>
        /// Offsets read as 0, and their setters succeed without storing anything.
        /// </summary>
        public int GetFineSineOffset()
        {
            return 0;
        }

        public int GetFineCosineOffset()
        {
            return 0;
        }

        public int GetCoarseSineOffset()
        {
            return 0;
        }

        public int GetCoarseCosineOffset()
        {
            return 0;
        }

        public bool SetFineSineOffset(int offset)
        {
            return true;
        }

        public bool SetFineCosineOffset(int offset)
        {
            return true;
        }

        public bool SetCoarseSineOffset(int offset)
        {
            return true;
        }

        public bool SetCoarseCosineOffset(int offset)
        {
            return true;
        }

        public bool GetSinCos(out short sin, out short cos)
        {
            sin = 0;
            cos = 0;
            return true;
        }

        public double GetTemperature()
        {
            return 32.1;
        }

        public bool GetFinePotentiometerValue(out int potentiometerValue)
        {
            potentiometerValue = 0;
            return true;
        }

        public bool GetCoarsePotentiometerValue(out int potentiometerValue)
        {
            potentiometerValue = 0;
            return true;
        }

        public bool GetElectricalAngle(out double electricalAngle)
        {
            electricalAngle = 0;
            return true;
        }

        /// <summary>
        /// Version and revision are set directly here rather than read from EmulationGeneratedData.
        /// </summary>
        public bool GetFirmwareVersion(out int fwVersion, out int fwRevision)
        {
            fwVersion = 4;
            fwRevision = 21;
            return true;
        }

        public ExecutionResult StartFpgaBurning()
        {
            return ExecutionResult.Success;
        }

        public ExecutionResult StopFpgaBurning()
        {
            return ExecutionResult.Success;
        }

        public int GetReverseRotation()
        {
            return 0;
        }

        public bool SetReverseRotation(int reverseRotation)
        {
            return true;
        }

        public bool SwitchToFineMode()
        {
            return true;
        }

        public bool SwitchToCoarseMode()
        {
            return true;
        }

        public bool SoftwareReset()
        {
            return true;
        }

        public bool SwitchToBootloader()
        {
            return true;
        }

        public bool SwitchToNCP()
        {
            return true;
        }

        public bool SwitchToSSI()
        {
            return true;
        }

        public bool SaveParamsToFlash()
        {
            return true;
        }

        public bool FinePotentiometerClickUp()
        {
            return true;
        }

        public bool FinePotentiometerClickDown()
        {
            return true;
        }

        public bool FinePotentiometerSaveToEeprom()
        {
            return true;
        }

        public bool CoarsePotentiometerClickUp()
        {
            return true;
        }

        public bool CoarsePotentiometerClickDown()
        {
            return true;
        }

        public bool CoarsePotentiometerSaveToEeprom()
        {
            return true;
        }

        public ExecutionResult SaveErrorMap()
        {
            return ExecutionResult.Success;
        }

        public ExecutionResult StartAdcDump()
        {
            return ExecutionResult.Success;
        }

        public int BytesToRead()
        {
            return 0;
        }

        /// <summary>
        /// Returns null, and BytesToRead reports 0, so callers polling for data see none available.
        /// </summary>
        public byte[] ReadExistingBytes(int desiredLength)
        {
            return null;
        }

        /// <summary>
        /// The steps FirstCoarse, FirstFine and Second use a delay of 5, and every other step uses
        /// 3000. The chosen value goes to the generated result together with true and an empty
        /// string.
        /// </summary>
        public AutoCalibrationDto RunCalibrationStep(AutoCalibrationStateEnums step)
        {
            const int minDelay = 3000;
            const int sampleDelay = 5;
            int finalDelay = minDelay;
            if (step == AutoCalibrationStateEnums.FirstCoarse
               || step == AutoCalibrationStateEnums.FirstFine
               || step == AutoCalibrationStateEnums.Second)
            {
                finalDelay = sampleDelay;
            }

            return EmulationGeneratedData.GetAutoCalibrationDto(true, String.Empty, finalDelay);
        }

        /// <summary>
        /// This flag toggles on every call, so a new instance returns before-calibration offsets on
        /// calls one and three and after-calibration offsets on calls two and four.
        /// </summary>
        bool readBeforeOffsetsSet = true;
        public List<ParameterModel> GetOffsetsList()
        {
            if(readBeforeOffsetsSet)
            {
                readBeforeOffsetsSet = false;
                return EmulationGeneratedData.ReadOffsetsBeforeCalibration();
            }

            readBeforeOffsetsSet = true;
            return EmulationGeneratedData.ReadOffsetsAfterCalibration();
        }

        /// <summary>
        /// Works like readBeforeOffsetsSet but independently, so reading offsets does not advance
        /// the CaaMaa alternation.
        /// </summary>
        bool readBeforeCaaMaaSet = true;

        public List<ParameterModel> GetCaaMaaList()
        {
            if (readBeforeCaaMaaSet)
            {
                readBeforeCaaMaaSet = false;
                return EmulationGeneratedData.ReadCaaMaaBeforeCalibration();
            }

            readBeforeCaaMaaSet = true;
            return EmulationGeneratedData.ReadCaaMaaAfterCalibration();
        }
    }
}
