using System;
using SerialPortUSB;

namespace ObroLin
{
    public interface IMIC_Communication : IDisposable
    {
        /// <summary>
        /// Checks if the mainSerialPort is open.
        /// </summary>
        /// <returns>True if the mainSerialPort is open, false otherwise.</returns>
        bool IsPortOpen();

        /// <summary>
        /// Sends a byte array packet over the serial port.
        /// </summary>
        /// <param name="packet">The byte array packet to be sent.</param>
        void SendPacket(byte[] packet);

        /// <summary>
        /// Receives a byte array packet from a serial device.
        /// </summary>
        /// <returns>A byte array representing the packet received from the serial device.</returns>
        byte[] ReceivePacket();

        /// <summary>
        /// Closes the serial port connection if it is open.
        /// </summary>
        void ClosePort();
    }
}
