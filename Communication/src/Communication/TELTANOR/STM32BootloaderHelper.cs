using System;
using System.IO.Ports;
using System.Collections.Generic;
using System.Linq;

namespace Communication.TELTANOR
{
    /// <summary>
    /// Provides basic STM32 bootloader USART frame handling for synchronization, ID query, erase, write and read operations.
    /// </summary>
    public class STM32BootloaderHelper
    {
        private SerialPort serialPort;

        /// <summary>
        /// Initializes a new bootloader helper on the specified port.
        /// </summary>
        /// <param name="portName">COM port name</param>
        public STM32BootloaderHelper(string portName)
        {
            serialPort = new SerialPort(portName, 115200, Parity.Even, 8, StopBits.One)
            {
                ReadTimeout = 2000,
                WriteTimeout = 1000
            };
        }

        /// <summary>
        /// Opens the port and attempts to synchronize the bootloader.
        /// </summary>
        public bool OpenAndSync()
        {
            try
            {
                if (!serialPort.IsOpen)
                    serialPort.Open();
                serialPort.DiscardInBuffer();
                serialPort.DiscardOutBuffer();

                // Send 0x7F for sync
                serialPort.Write(new byte[] { 0x7F }, 0, 1);
                System.Threading.Thread.Sleep(20);

                int response = serialPort.ReadByte();
                return response == 0x79;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Queries the bootloader for the chip ID.
        /// </summary>
        public bool SendGetID()
        {
            try
            {
                byte[] cmd = { 0x02, 0xFD };
                serialPort.DiscardInBuffer();
                serialPort.Write(cmd, 0, cmd.Length);
                System.Threading.Thread.Sleep(20);

                byte[] resp = new byte[5];
                int total = 0;
                while (total < 5)
                    total += serialPort.Read(resp, total, 5 - total);

                return resp[0] == 0x79 && resp[4] == 0x79;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Performs an extended flash erase for the specified number of pages.
        /// </summary>
        public bool SendExtendedErase(int numberOfPages)
        {
            try
            {
                serialPort.DiscardInBuffer();
                serialPort.Write(new byte[] { 0x44, 0xBB }, 0, 2);
                if (serialPort.ReadByte() != 0x79)
                    return false;

                List<byte> data = new List<byte>
                {
                    (byte)(((numberOfPages - 1) >> 8) & 0xFF),
                    (byte)((numberOfPages - 1) & 0xFF)
                };
                for (int i = 0; i < numberOfPages; i++)
                {
                    data.Add((byte)(i >> 8));
                    data.Add((byte)i);
                }
                byte checksum = 0;
                foreach (byte b in data)
                    checksum ^= b;
                data.Add(checksum);

                serialPort.Write(data.ToArray(), 0, data.Count);
                // The answer comes once every page is erased, which can take longer than the
                // usual read timeout.
                serialPort.ReadTimeout = 2000 + 40 * numberOfPages;
                return serialPort.ReadByte() == 0x79;
            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                serialPort.ReadTimeout = 2000;
            }
        }

        /// <summary>
        /// Writes data to memory starting at the specified address.
        /// </summary>
        public bool WriteMemory(uint address, byte[] data)
        {
            try
            {
                serialPort.Write(new byte[] { 0x31, 0xCE }, 0, 2);
                if (serialPort.ReadByte() != 0x79)
                    return false;

                byte[] addr = BitConverter.GetBytes(address).Reverse().ToArray();
                byte checksum = (byte)(addr[0] ^ addr[1] ^ addr[2] ^ addr[3]);
                serialPort.Write(addr, 0, 4);
                serialPort.Write(new byte[] { checksum }, 0, 1);
                if (serialPort.ReadByte() != 0x79)
                    return false;

                byte[] frame = new byte[data.Length + 2];
                frame[0] = (byte)(data.Length - 1);
                Array.Copy(data, 0, frame, 1, data.Length);
                byte cs = frame[0];
                for (int i = 0; i < data.Length; i++)
                    cs ^= data[i];
                frame[frame.Length - 1] = cs;

                serialPort.Write(frame, 0, frame.Length);
                return serialPort.ReadByte() == 0x79;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Reads data from memory starting at the specified address into the provided buffer.
        /// </summary>
        public bool ReadMemory(uint address, byte[] buffer)
        {
            try
            {
                serialPort.Write(new byte[] { 0x11, 0xEE }, 0, 2);
                if (serialPort.ReadByte() != 0x79)
                    return false;

                byte[] addr = BitConverter.GetBytes(address).Reverse().ToArray();
                byte checksum = (byte)(addr[0] ^ addr[1] ^ addr[2] ^ addr[3]);
                serialPort.Write(addr, 0, 4);
                serialPort.Write(new byte[] { checksum }, 0, 1);
                if (serialPort.ReadByte() != 0x79)
                    return false;

                byte n = (byte)(buffer.Length - 1);
                serialPort.Write(new byte[] { n, (byte)~n }, 0, 2);
                if (serialPort.ReadByte() != 0x79)
                    return false;

                int total = 0;
                while (total < buffer.Length)
                    total += serialPort.Read(buffer, total, buffer.Length - total);

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Releases the serial port resources and prepares the helper for disposal.
        /// </summary>
        public void Dispose()
        {
            if (serialPort != null)
            {
                try
                {
                    if (serialPort.IsOpen)
                        serialPort.Close();
                }
                catch (Exception)
                {
                    // swallow close exceptions
                }

                try
                {
                    serialPort.Dispose();
                }
                catch (Exception)
                {
                    // swallow dispose exceptions
                }

                serialPort = null;
            }
        }
    }
}
