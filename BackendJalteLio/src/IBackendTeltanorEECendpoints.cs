using System;
using Shared.Enums;

namespace BackendJalteLio;

/// <summary>
/// Interface for the backend of the JalteLio project.
/// </summary>
public interface IBackendTeltanorEECendpoints
{
    /// <summary>
    /// Retrieves the current NCP type.
    /// </summary>
    /// <returns>The current NCP type.</returns>
    NCPTYPE GetNCP();

    /// <summary>
    /// Sets the NCP type.
    /// </summary>
    /// <param name="ncpType">The NCP type to set.</param>
    void SetNCP(NCPTYPE ncpType);

    /// <summary>
    /// Connects to a device using the specified port name.
    /// </summary>
    /// <param name="portName">The name of the port to connect to.</param>
    /// <returns>True if the connection is successful, false otherwise.</returns>
    bool Connect(string portName);

    /// <summary>
    /// Disconnects from the currently connected device.
    /// </summary>
    void Disconnect();

    /// <summary>
    /// Retrieves the catalog number of the device.
    /// </summary>
    /// <returns>The catalog number as a string.</returns>
    string GetCatalogNumber();

    /// <summary>
    /// Sets the catalog number of the device.
    /// </summary>
    /// <param name="catlogNumberStr">The catalog number to set.</param>
    /// <returns>True if the catalog number was successfully set, false otherwise.</returns>
    bool SetCatalogNumber(string catlogNumberStr);

    /// <summary>
    /// Retrieves the serial number of the device.
    /// </summary>
    /// <returns>The serial number of the device.</returns>
    string GetSerialNumber();

    /// <summary>
    /// Sets the serial number of the device.
    /// </summary>
    /// <param name="serialNumberStr">The serial number to be set.</param>
    /// <returns>True if the serial number is set successfully, false otherwise.</returns>
    bool SetSerialNumber(string serialNumberStr);

    /// <summary>
    /// Retrieves the firmware version of the device.
    /// </summary>
    /// <returns>The firmware version as a string.</returns>
    string GetFirmwareVersion();

    /// <summary>
    /// Gets the protocol type of the current NCP instance.
    /// </summary>
    /// <returns>The protocol type.</returns>
    ProtocolType GetProtocol();

    /// <summary>
    /// Sets the protocol type for communication.
    /// </summary>
    /// <param name="protocolType">The protocol type to set.</param>
    /// <returns>True if the protocol type is set successfully, false otherwise.</returns>
    bool SetProtocol(int protocolType);

    /// <summary>
    /// Retrieves the resolution based on the specified protocol type.
    /// </summary>
    /// <param name="protocolType">The protocol type.</param>
    /// <returns>The resolution value.</returns>
    int GetResolution(ProtocolType protocolType);

    /// <summary>
    /// Sets the resolution for the specified protocol type.
    /// </summary>
    /// <param name="protocolType">The protocol type as an integer.</param>
    /// <param name="resolution">The resolution value to set.</param>
    void SetResolution(int protocolType, int resolution);

    /// <summary>
    /// Retrieves the absolute position.
    /// </summary>
    /// <param name="absolutePosition">The absolute position.</param>
    /// <returns>True if the absolute position is retrieved successfully, false otherwise.</returns>
    bool GetAbsolutePosition(out float absolutePosition);

    /// <summary>
    /// Retrieves the position and corresponding counts based on the specified resolution.
    /// </summary>
    /// <param name="position">The position value.</param>
    /// <param name="counts">The corresponding counts value.</param>
    /// <param name="resolution">The resolution value.</param>
    /// <param name="positionUnit">The position unit.</param>
    /// <returns>True if the position and counts are retrieved successfully, false otherwise.</returns>
    bool GetPositionAndCounts(out double position, out int counts, int resolution, PositionUnit positionUnit = PositionUnit.Millimeter);

    /// <summary>
    /// Retrieves the version of the FPGA (Field-Programmable Gate Array).
    /// </summary>
    /// <returns>The version string of the FPGA.</returns>
    string GetFPGAVersion();

    /// <summary>
    /// Saves the current state to flash memory.
    /// </summary>
    /// <returns>True if the state is successfully saved to flash memory, false otherwise.</returns>
    bool SaveToFlash();

    /// <summary>
    /// Starts sending IMU data.
    /// </summary>
    void StartSendingIMUData();

    /// <summary>
    /// Stops sending IMU data.
    /// </summary>
    void StopSendingIMUData();

    /// <summary>
    /// Gets the number of bytes available to be read.
    /// </summary>
    /// <returns>The number of bytes available to be read.</returns>
    int BytesToRead();

    /// <summary>
    /// Reads the existing bytes from the input stream.
    /// </summary>
    /// <param name="desiredLength">The desired length of the bytes to read.</param>
    /// <returns>The byte array containing the read bytes.</returns>
    byte[] ReadExistingBytes(int desiredLength);

    /// <summary>
    /// Gets the sine and cosine values.
    /// </summary>
    /// <param name="sin">The sine value.</param>
    /// <param name="cos">The cosine value.</param>
    /// <returns>True if the values are successfully retrieved; otherwise, false.</returns>
    bool GetSinCos(out int sin, out int cos);

    /// <summary>
    /// Retrieves the temperature.
    /// </summary>
    /// <returns>The temperature as a double value.</returns>
    double GetTemperature();

    /// <summary>
    /// Gets the AqbIndex.
    /// </summary>
    /// <returns>The AqbIndex value.</returns>
    float GetAqbIndex();

    /// <summary>
    /// Sets the AQB index.
    /// </summary>
    /// <param name="index">The index value to set.</param>
    /// <returns>True if the index was successfully set; otherwise, false.</returns>
    bool SetAqbIndex(float index);
}
