/*
 * Talks to an instrument over a serial port at 921600 baud with no parity, framing each request as
 * two 0xAA start bytes, a two-byte big-endian length, a request id, the data and a two-byte CRC.
 * Requests go out through SendRequest or SendPacket. Replies come back through ReceivePacket,
 * which reads the length field and then exactly that many bytes, or through ReceiveLargePacket,
 * which waits for a payload size the caller already knows. Both accept a reply only if ValidateCrc
 * matches. All of them share one port handle, which is null after Dispose, so each public method
 * checks it first.
 */
using ObroLin;
using Shared.Code;
using SerialPortUSB;
using System.Diagnostics;
using System.IO.Ports;

namespace Communication.TELTANOR
{
    /// <summary>
    /// MIPK 통신 클래스
    /// </summary>
    public class TELTANOR_Communication : IMIC_Communication, IDisposable
    {
        /// <summary>
        /// Set by the constructor and cleared by Dispose; every method checks it for null and for
        /// an open port before touching the port.
        /// </summary>
        private ISerialPortHandle? serialPortHandle = null;

        /// <summary>
        /// Connection errors are only logged, so the object can exist with no open port; callers
        /// can check IsPortOpen before sending.
        /// </summary>
        public TELTANOR_Communication(string portName)
        {
            try
            {
                serialPortHandle?.Dispose();
                serialPortHandle = SerialPortManager.Instance.Connect(portName, 921600, Parity.None);

                // The 100 ms read and write timeouts are set only when this constructor opens the
                // port itself; a port that is already open keeps its current timeouts.
                if (!serialPortHandle.Port.IsOpen)
                {
                    serialPortHandle.Port.Open();
                    serialPortHandle.Port.ReadTimeout = 100;
                    serialPortHandle.Port.WriteTimeout = 100;
                }

            }
            catch (Exception ex)
            {
                Console.WriteLine($"Error opening port {portName}: {ex.Message}");
            }
        }

        public bool IsPortOpen()
        {
            return serialPortHandle?.IsOpen ?? false;
        }

        /// <summary>
        /// The finalizer releases the handle too, for callers who never call Dispose.
        /// </summary>
        ~TELTANOR_Communication()
        {
            Dispose();
        }

        /// <summary>
        /// The length field counts request id, data and CRC but not the start or length bytes. For
        /// example, id 0x10 and data {0x01, 0x02} give a 9-byte packet with length bytes 0x00 0x05,
        /// and the CRC over the first 7 bytes is stored high byte first in bytes 7 and 8.
        /// </summary>
        public byte[] CreatePacket(byte requestId, byte[] data)
        {
            var packetSize = 5 + data.Length + 2;
            var packet = new byte[packetSize];
            packet[0] = 0xAA;
            packet[1] = 0xAA;
            packet[2] = (byte)((data.Length + 3) >> 8);
            packet[3] = (byte)((data.Length + 3) & 0xFF);
            packet[4] = requestId;

            Array.Copy(data, 0, packet, 5, data.Length);
            var uCRC = Utilities.CalculateCRC(packet, (uint)(packet.Length - 2));
            packet[packetSize - 2] = (byte)((uCRC & 0xFF00) >> 8);
            packet[packetSize - 1] = (byte)(uCRC & 0x00FF);

            return packet;
        }

        /// <summary>
        /// Sending does not wait for a reply; the caller then calls ReceivePacket or
        /// ReceiveLargePacket.
        /// </summary>
        public void SendRequest(byte requestId, byte[] data)
        {
            var packet = CreatePacket(requestId, data);
            SendPacket(packet);
        }

        public void SendPacket(byte[] packet)
        {
            var port = serialPortHandle?.Port;
            if (port != null && port.IsOpen)
            {
                try
                {
                    // Both buffers are cleared before writing, so leftover bytes from an earlier
                    // exchange cannot be read as the reply to this packet.
                    port.DiscardInBuffer();
                    port.DiscardOutBuffer();
                    port.Write(packet, 0, packet.Length);
                }
                catch (Exception ex)
                {
                    // Write failures are logged and not rethrown, so a failed send only shows up
                    // as a later empty receive.
                    Console.WriteLine($"SendPacket error: {ex.Message}");
                }
            }
            else
            {
                Console.WriteLine("Serial port is not open.");
            }
        }

        public byte[] ReceivePacket()
        {
            var port = serialPortHandle?.Port;
            if (port != null && port.IsOpen)
            {
                try
                {
                    // These four bytes are the two start bytes and the length field; the request
                    // id is the first byte of the body.
                    var header = new byte[4];

                    if (!ReadExact(port, header, 0, 4, 500))
                        return [];

                    int iPacketLength = (header[2] << 8)
                        | header[3];

                    // 논리적 유효성 체크
                    if (iPacketLength <= 0 || iPacketLength > 252)
                    {
                        Console.WriteLine("Invalid packet length.");
                        return [];
                    }

                    // 데이터 + CRC 읽기
                    var body = new byte[iPacketLength];

                    if (!ReadExact(port, body, 0, iPacketLength, 500))
                        return [];

                    var response = new byte[4 + iPacketLength];
                    System.Buffer.BlockCopy(header, 0, response, 0, 4);
                    System.Buffer.BlockCopy(body, 0, response, 4, iPacketLength);

                    // 최소 길이 체크
                    if (response.Length < 6)
                    {
                        Console.WriteLine("Incomplete packet received.");
                        return [];
                    }

                    // CRC 검증
                    if (ValidateCrc(response, (uint)(response.Length - 2)))
                        return response;

                    Console.WriteLine("CRC validation failed.");
                    return [];
                }
                catch (TimeoutException ex)
                {
                    Console.WriteLine($"ReceivePacket timeout: {ex.Message}");
                }
                catch (IOException ex)
                {
                    Console.WriteLine($"Serial communication error: {ex.Message}");
                }
                catch (Exception ex)
                {
                    Console.WriteLine($"ReceivePacket error: {ex.Message}");
                }
            }
            else
            {
                Console.WriteLine("Serial port is not open.");
            }

            // Every failure, whether a closed port, timeout, bad length or bad CRC, comes back as
            // an empty array and never as null.
            return [];
        }

        /// <summary>
        /// Polls instead of blocking. When bytes are waiting it reads them and loops at once
        /// without checking the clock, so the timeout only counts time spent idle. Each idle pass
        /// sleeps 10 ms, so with timeoutMs 500 it gives up after about 50 empty polls or 500 ms on
        /// the stopwatch, whichever comes first.
        /// </summary>
        private bool ReadExact(SerialPort port, byte[] buffer, int offset, int count, int timeoutMs)
        {
            int totalRead = 0;
            int elapsed = 0;

            var sw = Stopwatch.StartNew();

            while (totalRead < count)
            {
                try
                {
                    if (port.BytesToRead > 0)
                    {
                        int read = port.Read(buffer, offset + totalRead, count - totalRead);
                        totalRead += read;
                        continue;
                    }

                    Thread.Sleep(10);
                    elapsed += 10;

                    if (elapsed >= timeoutMs || sw.ElapsedMilliseconds >= timeoutMs)
                        return false;
                }
                catch (TimeoutException)
                {
                    // A read that hits the port's own ReadTimeout is not fatal; polling goes on
                    // until this method's own time limit has passed.
                    if (sw.ElapsedMilliseconds >= timeoutMs)
                        return false;
                }
                catch (InvalidOperationException)
                {
                    return false;
                }
                catch (IOException)
                {
                    return false;
                }
                catch (Exception ex)
                {
                    Console.WriteLine($"ReadExact error: {ex.Message}");
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// 고정 바이트 수만큼 완전히 읽을 때까지 대기
        /// </summary>
        public byte[] ReceiveLargePacket(int expectedPayloadLength)
        {
            var port = serialPortHandle?.Port;
            if (port != null && port.IsOpen)
            {
                try
                {
                    // Adds the 5-byte header (start bytes, length and request id) and the 2-byte
                    // CRC to the payload size the caller expects. The length field in the reply is
                    // not read here.
                    int totalExpected = expectedPayloadLength + 5 + 2;
                    var allReceived = new List<byte>();
                    int iTimeOutCount = 0;

                    while (allReceived.Count < totalExpected)
                    {
                        int available = port.BytesToRead;
                        if (available > 0)
                        {
                            var buffer = new byte[Math.Min(available, totalExpected - allReceived.Count)];
                            int read = port.Read(buffer, 0, buffer.Length);
                            allReceived.AddRange(buffer.Take(read));
                            // The idle counter resets whenever data arrives, so the limit of 500
                            // sleeps of 10 ms means about 5 seconds of silence, not 5 seconds in
                            // total.
                            iTimeOutCount = 0;
                        }
                        else
                        {
                            Thread.Sleep(10);
                            iTimeOutCount++;
                            if (iTimeOutCount > 500)
                            {
                                Console.WriteLine("ReceiveLargePacket timeout.");
                                return [];
                            }
                        }
                    }

                    var response = allReceived.ToArray();
                    // The last two bytes received are taken as the CRC, and everything before them
                    // is checked.
                    if (ValidateCrc(response, (uint)(response.Length - 2)))
                        return response;

                    Console.WriteLine("CRC failed in large packet.");
                    return [];
                }
                catch (Exception ex)
                {
                    Console.WriteLine($"ReceiveLargePacket error: {ex.Message}");
                }
            }
            return [];
        }

        private bool ValidateCrc(byte[] response, uint length)
        {
            // The received CRC is read high byte first, matching how CreatePacket writes it, and
            // the first length bytes are run through the same Utilities.CalculateCRC.
            ushort receivedCrc = (ushort)((response[length] << 8) | response[length + 1]);
            ushort calculatedCrc = Utilities.CalculateCRC(response, length);
            return receivedCrc == calculatedCrc;
        }

        /// <summary>
        /// 시리얼포트 닫기
        /// </summary>
        public void ClosePort()
        {
            // Only closes the port and keeps the handle, so the handle is still there afterwards;
            // Dispose is what releases it.
            if (serialPortHandle?.Port.IsOpen ?? false)
            {
                serialPortHandle.Port.Close();
            }
        }

        public void Dispose()
        {
            serialPortHandle?.Dispose();
            // Clearing the field makes every later call see no port instead of a disposed handle.
            serialPortHandle = null;
        }

        public int BytesToRead()
        {
            var port = serialPortHandle?.Port;
            if (port != null && port.IsOpen)
                return port.BytesToRead;
            else
            {
                Console.WriteLine("Serial port is not open.");
                // Returns -1 so callers can tell a closed or missing port apart from an open port
                // with 0 bytes waiting.
                return -1;
            }
        }

        public byte[] ReadExistingBytes(int desiredLength)
        {
            var port = serialPortHandle?.Port;
            if (port != null && port.IsOpen)
            {
                var buffer = new byte[desiredLength];
                // SerialPort.Read returns at least one byte or throws TimeoutException once
                // ReadTimeout passes, and nothing here catches that exception. It may return fewer
                // bytes than requested, which is why short reads are trimmed below.
                int bytesRead = port.Read(buffer, 0, desiredLength);
                if (bytesRead <= 0)
                {
                    Console.WriteLine("No bytes read from port.");
                    return [];
                }
                else if (bytesRead != desiredLength)
                {
                    Console.WriteLine($"Desired {desiredLength} bytes, actual read {bytesRead}.");
                    if (bytesRead < desiredLength)
                    {
                        var trimmedBuffer = new byte[bytesRead];
                        System.Buffer.BlockCopy(buffer, 0, trimmedBuffer, 0, bytesRead);
                        return trimmedBuffer;
                    }
                }
                return buffer;
            }
            else
            {
                Console.WriteLine("Serial port is not open.");
                return null;
            }
        }

        /// <summary>
        /// Drops any unread input, for example stale bytes left before a new request.
        /// </summary>
        public void FlushInputBuffer()
        {
            if (serialPortHandle?.Port?.IsOpen ?? false)
            {
                serialPortHandle.Port.DiscardInBuffer();
            }
        }
    }
}
