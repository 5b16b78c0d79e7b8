/*
 * Wraps one serial link obtained from a shared port manager at 115200 baud with no parity, used
 * for request and reply exchanges. A send first clears both port buffers so leftover bytes cannot
 * mix into the next reply. A receive then polls until at least two bytes arrive or the timeout
 * passes, and reads on until the line goes quiet. Errors are written to the console and never
 * thrown, and failed reads return an empty array. Dispose releases the handle, after which sends
 * and receives take the not-open path.
 */
using System;
using System.IO.Ports;
using System.Threading;
using System.Runtime.Versioning;
using System.Linq;
using SerialPortUSB;

namespace Communication.Quadro
{
    public class Quadro_Communication : IDisposable
    {
        /// <summary>
        /// Stays null if Connect throws, and is null again after Dispose; every member checks for
        /// null before use.
        /// </summary>
        private ISerialPortHandle? serialPortHandle;

        public Quadro_Communication(string portName)
        {
            try
            {
                // Always release any previous handle before opening a new one
                serialPortHandle?.Dispose();
                // A failure here or in Open is only logged, so the object still constructs and
                // callers must check IsPortOpen.
                serialPortHandle = SerialPortManager.Instance.Connect(portName, 115200, Parity.None);
                if (!serialPortHandle.Port.IsOpen)
                {
                    serialPortHandle.Port.Open();
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine($"Error opening port {portName}: {ex.Message}");
            }
        }

        public void SendPacket(byte[] packet)
        {
            SerialPort? port = serialPortHandle?.Port;
            // Send packet to serial port
            if (port != null && port.IsOpen)
            {
                try
                {
                    port.DiscardInBuffer();
                    port.DiscardOutBuffer();
                    port.Write(packet, 0, packet.Length);
                }
                catch (Exception ex)
                {
                    Console.WriteLine($"SendPacket error: {ex.Message}");
                }
            }
            else
            {
                Console.WriteLine("Serial port is not open.");
            }
        }

        public byte[] ReceivePacket(int timeoutMilliseconds = 1000)
        {
            SerialPort? port = serialPortHandle?.Port;
            if (port != null && port.IsOpen)
            {
                try
                {
                    // Wait for data to be available or timeout
                    byte[] buffer = new byte[256];
                    // Polls in 10 ms steps; with the default 1000 ms timeout that is about 100
                    // polls before returning empty.
                    int elapsed = 0;
                    int pollInterval = 10;
                    while (port.BytesToRead < 2)
                    {
                        Thread.Sleep(pollInterval);
                        elapsed += pollInterval;
                        if (elapsed >= timeoutMilliseconds)
                            return Array.Empty<byte>();
                    }
                    // A reply can arrive in several pieces: read on until the line stays quiet
                    // for a poll interval.
                    int bytesRead = 0;
                    do
                    {
                        // Each read fills from the current offset into the space left, so a reply
                        // is capped at 256 bytes and any excess stays in the port.
                        bytesRead += port.Read(buffer, bytesRead, buffer.Length - bytesRead);
                        Thread.Sleep(pollInterval);
                    }
                    while (port.BytesToRead > 0 && bytesRead < buffer.Length);
                    var result = buffer.Take(bytesRead).ToArray();
                    // Guards against the read yielding fewer than two bytes even though
                    // BytesToRead reported enough.
                    if (result.Length < 2)
                        return Array.Empty<byte>();
                    return result;
                }
                catch (TimeoutException tex)
                {
                    Console.WriteLine($"ReceivePacket timeout: {tex.Message}");
                    return Array.Empty<byte>();
                }
                catch (System.IO.IOException ioex)
                {
                    Console.WriteLine($"Serial communication error: {ioex.Message}");
                    return Array.Empty<byte>();
                }
                catch (Exception ex)
                {
                    Console.WriteLine($"ReceivePacket error: {ex.Message}");
                    return Array.Empty<byte>();
                }
            }
            else
            {
                Console.WriteLine("Serial port is not open.");
                return Array.Empty<byte>();
            }
        }

        public void Dispose()
        {
            serialPortHandle?.Dispose();
            // Clearing the field makes a second Dispose do nothing.
            serialPortHandle = null;
        }

        public bool IsPortOpen()
        {
            // Reads the handle's own IsOpen, and gives false when there is no handle.
            return serialPortHandle?.IsOpen == true;
        }
    }
}
