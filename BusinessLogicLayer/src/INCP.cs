using Shared.Dtos;
using Shared.Models;
using Shared.Enums;

namespace BusinessLogicLayer;

public interface INCP
{
    //------------General hendling---------
    bool Connect(string portName);
    void Disconnect();
    bool IsCommunicationEstablished();
    bool IsCommunicationAlive();

    // ** Work on Factory **
    /// <summary>
    /// get the full Catalog number (string) from the encoder
    /// </summary>
    string GetCatlogNumber();
    /// <summary>
    /// set the firmware catlog number
    /// </summary>
    /// <param name="catlogNumberStr">string to write to the firmware</param>
    bool SetCatalogNumber(string catlogNumberStr);
    /// <summary>
    /// get the Serial number from the encoder
    /// </summary>
    string GetSerialNumber();
    /// <summary>
    /// set the firmware serial number
    /// </summary>
    /// <param name="serialNumberStr">string to write to the firmware</param>
    bool SetSerialNumber(string serialNumberStr);

    /// <summary>
    /// Get The SSI Resolution from the NCP
    /// </summary>
    int GetSsiResolution();

    /// <summary>
    /// Get The BISS Resolution from the NCP
    /// </summary>
    int GetBissResolution();

    /// <summary>
    /// Get The AQB Resolution from the NCP
    /// </summary>
    int GetAqbResolution();

    /// <summary>
    /// SetResolution send to the NCP SSI/BISS/AQB number of resolution bits
    /// </summary>
    void SetResolution(int protocolType, int resolution);

    /// <summary>
    /// Gets the current protocol from the NCP
    /// </summary>
    ProtocolType GetProtocol();

    /// <summary>
    /// SetProtocol in the NCP
    /// </summary>
    /// <param name="protocolType">to set in the NCP, 0 - SSI ,1 - NCP</param>
    bool SetProtocol(int protocolType);

    /// <summary>
    /// method to make the encoder start sending IMU sensor measures
    /// </summary>
    void StartSendingIMUData();

    /// <summary>
    /// method to stop the encoder from sending IMU sensor measures
    /// </summary>
    void StopSendingIMUData();

    /// <summary>
    /// Retrieves the firmware version as a string from the NCP
    /// </summary>
    /// <returns>a string with firmware version from NCP</returns>
    string GetFwVersionAsStr();

    /// <summary>
    /// Retrieves the FPGA version from the NCP
    /// Format: [localVersion].[subVersion].[developerVersion]-[globalVersion]
    /// </summary>
    /// <returns>a string with FPGA version from NCP</returns>
    string GetFPGAVersion();

    /// <summary>
    /// Get the Index parameter from the NCP
    /// </summary>
    /// <returns>return the index</returns>
    float GetAqbIndex();

    /// <summary>
    /// Set the number of AQ-B pulses per index position
    /// 0 = no index, 1,28-1 = pulses between index positions
    /// </summary>
    /// <param name="index">the number of pulses to set</param>
    bool SetAqbIndex(float index);

    /// <summary>
    /// Get the Reverse Rotation from the NCP
    /// </summary>
    /// <returns>[0/1] , 1 is on</returns>
    int GetReverseRotation();

    /// <summary>
    /// Set the Reverse Rotation into the NCP
    /// </summary>
    /// <param name="reverseRotation">[0/1] , 1 is on</param>
    bool SetReverseRotation(int reverseRotation);

    /// <summary>
    /// save encoder settings to the Flash
    /// </summary>
    bool SaveToFlash();


    /// <summary>
    /// gets the position and counts from NCP
    /// </summary>
    /// <param name="position">position from NCP</param>
    /// <param name="counts">counts position from NCP</param>
    /// <param name="resolution">Total bits resolution</param>
    /// <param name="positionUnit">Unit of position: Degrees=0, Meters=1, Millimeters=2</param>
    bool GetPositionAndCounts(out double position, out int counts, int resolution, PositionUnit positionUnit = PositionUnit.Degree);

    /// <summary>
    /// gets the sin and cos values from NCP
    /// </summary>
    /// <param name="sin">sin position from NCP</param>
    /// <param name="cos">cos position from NCP</param>
    bool GetSinCos(out int sin, out int cos);


    /// <summary>
    /// Gets the temperature in Celsius from the NCP.
    /// </summary>
    /// <returns>Temperature in Celsius as a double.</returns>
    double GetTemperature();


    // get encoder offset
    int GetFineSineOffset();
    int GetFineCosineOffset();
    int GetCoarseSineOffset();
    int GetCoarseCosineOffset();

    // set encoder offset
    bool SetFineSineOffset(int offset);
    bool SetFineCosineOffset(int offset);
    bool SetCoarseSineOffset(int offset);
    bool SetCoarseCosineOffset(int offset);

    /// <summary>
    /// Abstract method for getting available bytes from the serial port from the NCP interface.
    /// </summary>
    /// <returns>The number of bytes to read</returns>
    int BytesToRead();

    /// <summary>
    /// Abstract method for reading the exactly desired length existing bytes from the NCP interface
    /// </summary>
    /// <param name="desiredLength">The desired length of bytes to read</param>
    /// <returns>Byte array containing the data read from the port</returns>
    byte[] ReadExistingBytes(int desiredLength);

    /// <summary>
    /// Collects position points list from the NCP.
    /// </summary>
    /// <returns>return the list that holds the position points</returns>
    List<PositionPointModel> GetPositionsPointList();

    /// <summary>
    /// Reads multiple Quadro parameters starting at the specified address.
    /// </summary>
    /// <param name="startAddress">The starting address of the parameters to read (0..n)</param>
    /// <param name="length">The number of parameters to read. (startAddress + length must not exceed size of the table)</param>
    /// <param name="values">List of values read from the parameter map (range 0..2^32-1)</param>
    /// <returns>true if the reading operation was successful, false otherwise</returns>
    bool ReadParameters(ushort startAddress, ushort length, out List<int> values);

    /// <summary>
    /// Writes a single Quadro parameter with the specified value.
    /// The parameter is immediately loaded into the corresponding register.
    /// Use SaveToFlash() to keep the parameter stored in flash memory.
    /// </summary>
    /// <param name="parameterId">The parameter ID (0..list_size-1)</param>
    /// <param name="value">The value to write to the parameter map (range 0..2^32-1)</param>
    /// <returns>true if the operation was successful, false otherwise</returns>
    bool WriteParameter(byte parameterId, int value);

    /// <summary>
    /// Writes multiple Quadro parameters starting at the specified address.
    /// The parameters are immediately loaded into the corresponding registers (11 parameters per command).
    /// Use SaveToFlash() to keep the parameters stored in flash memory.
    /// </summary>
    /// <param name="startAddress">The starting address of the parameters to write (0..list_size-1)</param>
    /// <param name="values">List of values to write to the parameter map (range 0..2^32-1).
    /// startAddress + values.Count must not exceed the size of the table.</param>
    /// <returns>true if the operation was successful, false otherwise</returns>
    bool WriteParameters(ushort startAddress, List<int> values);

    /// <summary>
    /// Reads fixed-size (200-byte) memory buffer content from the Quadro device.
    /// </summary>
    /// <param name="bufferId">The buffer ID (1..12)</param>
    /// <param name="startAddress">The starting address within the buffer (0..199)</param>
    /// <param name="length">The number of bytes to read (max 18; startAddress + length must not exceed 200)</param>
    /// <param name="bufferData">The buffer data read from the Quadro device</param>
    /// <returns>ExecutionResult.Success if the operation was successful, ExecutionResult.Failed otherwise</returns>
    ExecutionResult ReadBuffer(ushort bufferId, ushort startAddress, ushort length, out byte[] bufferData);

    /// <summary>
    /// Retrieves the absolute position from the encoder.
    /// </summary>
    /// <param name="absolutePosition">The absolute position as a float.</param>
    /// <returns>true if the operation was successful, false otherwise</returns>
    bool GetAbsolutePosition(out float absolutePosition);

    /// <summary>
    /// Retrieves the SIN and COS values for the currently active microsteps count from the encoder.
    /// </summary>
    /// <param name="sin">sin position from NCP</param>
    /// <param name="cos">Returns the COS value as a short.</param>
    bool GetSinCos(out short sin, out short cos);

    /// <summary>
    /// Retrieves the potentiometer value from the fine mode.
    /// </summary>
    bool GetFinePotentiometerValue(out int potentiometerValue);

    /// <summary>
    /// Retrieves the potentiometer value from the coarse mode.
    /// </summary>
    bool GetCoarsePotentiometerValue(out int potentiometerValue);

    /// <summary>
    /// Retrieves the electric angle value from NCP.
    /// </summary>
    bool GetElectricalAngle(out double electricalAngle);

    /// <summary>
    /// Retriev the firmware version and revision from the device.
    /// </summary>
    bool GetFirmwareVersion(out int fwVersion, out int fwRevision);

    /// <summary>
    /// FPGA burning
    /// </summary>
    ExecutionResult StartFpgaBurning();

    /// <summary>
    /// Stops burning FPGA
    /// </summary>
    ExecutionResult StopFpgaBurning();

    /// <summary>
    /// Switches to fine mode.
    /// </summary>
    bool SwitchToFineMode();

    /// <summary>
    /// Switches to coarse mode.
    /// </summary>
    bool SwitchToCoarseMode();

    /// <summary>
    /// Triggers software reset.
    /// </summary>
    bool SoftwareReset();


    /// <summary>
    /// Switch to bootloader
    /// </summary>
    bool SwitchToBootloader();

    /// <summary>
    /// Switch to NCP protocol
    /// </summary>
    bool SwitchToNCP();

    /// <summary>
    /// Switch to SSI protocol
    /// </summary>
    bool SwitchToSSI();

    /// <summary>
    /// Saves the params to the flash
    /// </summary>
    bool SaveParamsToFlash();

    /// <summary>
    /// Clicks up the fine potentiometer
    /// </summary>
    bool FinePotentiometerClickUp();

    /// <summary>
    /// Clicks down the fine potentiometer
    /// </summary>
    bool FinePotentiometerClickDown();

    /// <summary>
    /// Saves the fine potentiometer settings to the EEPROM
    /// </summary>
    bool FinePotentiometerSaveToEeprom();

    /// <summary>
    /// Clicks up the coarse potentiometer
    /// </summary>
    bool CoarsePotentiometerClickUp();

    /// <summary>
    /// Clicks down the coarse potentiometer
    /// </summary>
    bool CoarsePotentiometerClickDown();

    /// <summary>
    /// Saves the coarse potentiometer settings to the EEPROM
    /// </summary>
    bool CoarsePotentiometerSaveToEeprom();

    /// <summary>
    /// Saves the error map , Takes ~35 seconds
    /// </summary>
    ExecutionResult SaveErrorMap();

    /// <summary>
    /// Burst ADC velocity data, Takes about 10 sec.
    /// </summary>
    ExecutionResult StartAdcDump();

    /// <summary>
    /// TELTANOR1 server command for external calibration, and full data list consists of ea9, amplitudes & offsets fine list data,
    /// amplitudes & offsets med list data, amplitudes & offsets coarse list data
    /// </summary>
    AutoCalibrationDto RunCalibrationStep(AutoCalibrationStateEnums step);
    

    // Added on TELTANOR1 server side
    List<ParameterModel> GetOffsetsList();
    List<ParameterModel> GetCaaMaaList();

}
