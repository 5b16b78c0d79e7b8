/*
 * Drives an encoder over a serial link by sending short binary frames and checking each reply's
 * length, device address, echoed command byte and checksum. Connect opens the link and asks the
 * device to switch to NCP mode. Every method that exchanges frames, directly or through a wrapper,
 * throws InvalidOperationException while no connection exists. Parameter access goes through
 * ReadParameter and WriteParameter, whose 32-bit values travel big-endian, and most getters and
 * setters are thin wrappers over them. Resolution is derived from three cached parameters; both
 * write methods mark that cache stale, so the next resolution query re-reads two of them.
 */
using Shared.Code;
using Shared.Models;
using Communication.Quadro;
using NLog;
using Shared.Enums;
using static Shared.Code.Utilities;
using static BusinessLogicLayer.QuadroNcpCommand;
using Shared.Dtos;
using System.Net;

namespace BusinessLogicLayer
{
    /// <summary>
    /// Keeps one Quadro_Communication link plus a small cache of resolution inputs. The cache
    /// fields are shared by GetResolution and GetResolutionAsStr and are invalidated through
    /// encoderWasUpdated.
    /// </summary>
    public class Quadro_NCP : INCP, IDisposable
    {
        private Quadro_Communication? connection;
        /// <summary>
        /// Cached fine count parameter; 0 means not read yet. Once it is non-zero it is never
        /// re-read, even after a write.
        /// </summary>
        private int fineECR = 0;
        /// <summary>
        /// Resolution in bits used by the position conversions; it starts at 19 and changes only
        /// when GetResolution or GetResolutionAsStr runs to completion.
        /// </summary>
        int encoderResolution = 19;
        /// <summary>
        /// Cached exponent read from OutputResolution; -1 means not read yet or the read failed.
        /// </summary>
        private int outputRes = -1;
        /// <summary>
        /// Cached flag word; -1 means not read yet or failed. Bits 64, 128 and 256 add 1, 2 and 4
        /// bits to the computed resolution.
        /// </summary>
        private int specialFlags = -1;
        Logger logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Set by WriteParameter and WriteParameters right after sending, and cleared only when a
        /// resolution computation reaches its end, so an early return from that computation leaves
        /// it set.
        /// </summary>
        private bool encoderWasUpdated = false;

        /// <summary>
        /// Holds the outcome of the last Connect and is cleared by Disconnect.
        /// </summary>
        bool encoderIsConnected = false;

        /// <summary>
        /// Fixed factor multiplied with the fine count in the resolution formula.
        /// </summary>
        private int EA_Resolution()
        {

            return 32768; // 2^15
        }

        public double GetPosition()
        {
            // The success flag is discarded here; on a failed read abs stays 0 and is converted
            // like any other count, using the cached encoderResolution.
            GetAbsolutePosition(out int abs);
            return ConvertCountsToPosition(abs, encoderResolution);
        }

        public bool GetPositionAndCounts(out double position, out int counts, int resolution, PositionUnit positionUnit = PositionUnit.Revolution)
        {
            // Unlike GetPosition, this uses the caller's resolution and unit instead of the cached
            // encoderResolution, and also returns the raw counts.
            bool result = GetAbsolutePosition(out int abs);
            counts = abs;
            position = ConvertCountsToPosition(abs, resolution , positionUnit);
            return result;
        }



        public string GetCatlogNumber()
        {
            logger.Info("GetCatlogNumber");
            // Pieces come from four consecutive parameter ids starting at EncoderTypeByString1,
            // then from the two postfix parameters. A zero or failed read (null becomes 0) adds no
            // piece.
            var parts = new List<string>();

            // Catalog Letter - 4 characters
            for (int i = 0; i < 4; i++)
            {
                int val = ReadParameter((byte)(ParameterId.EncoderTypeByString1 + i)) ?? 0;
                if (val != 0)
                {
                    var str = NumToString((uint)val);
                    parts.Add(str);
                }
            }
            int catalogPostfix1 = ReadParameter((byte)ParameterId.CatalogPostfix1) ?? 0;
            int catalogPostfix2 = ReadParameter((byte)ParameterId.CatalogPostfix2) ?? 0;

            if (catalogPostfix1 != 0)
            {
                parts.Add(NumToString((uint)catalogPostfix1));
            }
            if (catalogPostfix2 != 0)
            {
                parts.Add(NumToString((uint)catalogPostfix2));
            }

            // Example: non-zero reads for the first two letter parameters and for CatalogPostfix1
            // give three pieces joined as piece1-piece2-piece3. If every read is zero the result
            // is an empty string.
            return string.Join("-", parts);

        }

        public bool SetCatalogNumber(string catlogNumberStr)
        {
            return true;
        }

        public string GetSerialNumber()
        {
            var chars = new int[4];
            for (int i = 0; i < 4; i++)
            {
                // A failed read is stored as 0 and so acts like a terminator below.
                chars[i] = ReadParameter((byte)(ParameterId.SerialNumberByString1 + i)) ?? 0;
            }
            // When the first parameter is zero, the literal text "null" is returned rather than a
            // null reference.
            if (chars[0] == 0)
            {
                return ("null");
            }
            var serialNumber = new System.Text.StringBuilder();

            foreach (var val in chars)
            {
                // Stops at the first zero, so for reads [a, b, 0, d] only a and b are appended and
                // d is dropped.
                if (val == 0x00)
                    break;

                serialNumber.Append( NumToString((uint)val));
            }
            
            return serialNumber.ToString();
        }

        public int GetReverseRotation()
        {
            // Unlike most getters here, a failed read throws instead of defaulting to 0.
            var val = ReadParameter((byte)ParameterId.ReverseRotation);

            if (val == null)
                throw new InvalidOperationException("ReverseRotation parameter not found.");

            return (int)val;
        }

       public bool SetReverseRotation(int reverseRotation)
        {
            return WriteParameter((byte)ParameterId.ReverseRotation, reverseRotation);
        }


        public bool SetSerialNumber(string serialNumberStr)
        {
            return true;
        }

        public ProtocolType GetProtocol()
        {
            return ProtocolType.SSI;
        }

        public bool SetProtocol(int protocolType)
        {
            return false;
        }


        public string GetResolutionAsStr()
        {
            // Same computation as GetResolution, but it returns the bit count as text and "0" on
            // every failure path. Both methods update encoderResolution and clear
            // encoderWasUpdated.
            if (fineECR == 0)
            {
                fineECR = ReadParameter((byte)ParameterId.NumberOfFineECR) ?? 0;
                if (fineECR == 0)
                {
                    return "0";
                }
            }            
            // Re-read when not cached yet or after any parameter write; a failed read leaves -1,
            // so the next call tries again.
            if ((outputRes < 0) || encoderWasUpdated)
            {
                outputRes = ReadParameter((byte)ParameterId.OutputResolution) ?? -1;
                if (outputRes < 0)
                {
                    return "0";
                }
            }
            int outRes = (int)Math.Pow(2, outputRes);

            if ((EA_Resolution() <= 0) || (outRes == 0))
            {
                return "0";
            }

            // resolution = log2(fineECR * 32768 / 2^outputRes). Example: fineECR 4 and outputRes 2
            // give log2(131072 / 4) = log2(32768) = 15 bits.
            double resolution = Math.Log((double)(fineECR * EA_Resolution()) / outRes , 2);
            
            if (double.IsInfinity(resolution) || double.IsNaN(resolution))
            {
                return "0";
            }


            // Re-read only when not cached yet or after a write. A flag word read as 0 is cached
            // and adds nothing.
            if ((specialFlags < 0) || encoderWasUpdated)
            {
                specialFlags = ReadParameter((byte)ParameterId.SpecialFlagsForOblenix) ?? -1;
            }
          
            // Example: a flag word of 192 has bits 64 and 128 set, so 15 becomes 18. A negative
            // (failed) or zero flag word adds nothing.
            if (specialFlags > 0)
            {
                if ((specialFlags & 64) > 0)
                {
                    resolution += 1;
                }
                if ((specialFlags & 128) > 0)
                {
                    resolution += 2;
                }
                if ((specialFlags & 256) > 0)
                {
                    resolution += 4;
                }
            }

            // The cast truncates toward zero. Example: fineECR 3 with outputRes 0 gives
            // log2(98304) ≈ 16.58, stored as 16.
            encoderResolution = (int)resolution;
            encoderWasUpdated = false;
            return encoderResolution.ToString();
        }

        /// <summary>
        /// Integer form of the computation in GetResolutionAsStr, returning 0 on every failure path
        /// instead of "0".
        /// </summary>
        private int GetResolution()
        {
            if (fineECR == 0)
            {
                fineECR = ReadParameter((byte)ParameterId.NumberOfFineECR) ?? 0;
                if (fineECR == 0)
                {
                    return 0;
                }
            }
            if ((outputRes < 0) || encoderWasUpdated)
            {
                outputRes = ReadParameter((byte)ParameterId.OutputResolution) ?? -1;
                if (outputRes < 0)
                {
                    return 0;
                }
            }
            int outRes = (int)Math.Pow(2, outputRes);

            if ((EA_Resolution() <= 0) || (outRes == 0))
            {
                return 0;
            }

            double resolution = Math.Log((double)(fineECR * EA_Resolution()) / outRes, 2);

            if (double.IsInfinity(resolution) || double.IsNaN(resolution))
            {
                return 0;
            }


            if ((specialFlags < 0) || encoderWasUpdated)
            {
                specialFlags = ReadParameter((byte)ParameterId.SpecialFlagsForOblenix) ?? -1;
            }

            if (specialFlags > 0)
            {
                if ((specialFlags & 64) > 0) { resolution += 1; }
                if ((specialFlags & 128) > 0) { resolution += 2; }
                if ((specialFlags & 256) > 0) { resolution += 4; }
            }

            encoderResolution = (int)resolution;
            encoderWasUpdated = false;
            return encoderResolution;

        }
        /// <summary>
        /// The SSI, BiSS and AQB getters all return the same computed value.
        /// </summary>
        public int GetSsiResolution()
        {
            return GetResolution();
        }
        public int GetBissResolution()
        {
            return GetResolution();
        }
        public int GetAqbResolution()
        {
            return GetResolution();
        }

        public void SetResolution(int protocolType, int resolution)
        {
        }

        public float GetAqbIndex()
        {
            return 0;
        }

        public bool SetAqbIndex(float index)
        {
            return true;
        }

        public string GetFPGAVersion()
        {
            return "";
        }

        public bool SaveToFlash()
        {
            return true;
        }

        public void StartSendingIMUData()
        {
            // Placeholder implementation
        }

        public void StopSendingIMUData()
        {
            // Placeholder implementation
        }

        public bool GetSinCos(out int sin, out int cos)
        {
            // The short locals select the short overload, which does the device exchange; the
            // results are widened to int.
            bool result = GetSinCos(out short sinValue, out short cosValue);
            sin = sinValue;
            cos = cosValue;
            return result;
        }

        public int BytesToRead()
        {
            return 0;
        }

        public byte[] ReadExistingBytes(int desiredLength) 
        {
            return null;
             
        }

        public bool IsCommunicationEstablished()
        {
            // A link counts as established only if a firmware version can be read. "Unknown" comes
            // from a failed read, and "0.0" from version 0 with revision 0.
            if (connection == null)
            {
                return false;
            }
            string fwVersion = GetFwVersionAsStr();
            if ((fwVersion == null || fwVersion.Length == 0) ||
                (fwVersion == "Unknown") ||
                fwVersion == "0.0")
            {
                return false;
            }
            return true;
        }

        public bool IsCommunicationAlive()
        {
            if (connection == null)
            {
                return false;
            }
            // Only checks that the port is open; nothing is sent to the device.
            return connection.IsPortOpen();
        }

        public List<PositionPointModel> GetPositionsPointList()
        {
            return new List<PositionPointModel>();
        }

        public bool Connect(string portName)
        {
            // Any previous link is disposed first, so a repeated Connect replaces the old link
            // rather than keeping it.
            connection?.Dispose();
            connection = new Quadro_Communication(portName);
            encoderIsConnected = connection.IsPortOpen();

            // The 100 ms pause runs even when the port failed to open.
            System.Threading.Thread.Sleep(100);

            if (!encoderIsConnected)
            {
                return false;
            }
            // An open port is not enough: Connect reports success only if the device acknowledges
            // the switch to NCP mode.
            encoderIsConnected = EnterProtocolMode(ProtocolMode.Ncp);

            return encoderIsConnected;
        }

        public void Disconnect()
        {

            // Nulling the field makes later device commands throw InvalidOperationException
            // instead of using a disposed link.
            connection?.Dispose();
            connection = null;
            encoderIsConnected = false;
        }

        public int? ReadParameter(byte parameterId)
        {
            if (connection == null)
            {
                throw new InvalidOperationException("No connection established.");
            }

            // The request frame is address, 0x0B, parameter id and checksum.
            byte[] command = AppendChecksum([DeviceAddress, 0x0B, parameterId]);

            // Send command
            connection.SendPacket(command);

            // Receive response
            byte[] response = connection.ReceivePacket(1000);

            // Validate response length and checksum
            if (response.Length != 7 || response[0] != DeviceAddress || response[1] != 0x0B || !VerifyChecksum(response))
            {
                // A valid reply is 7 bytes: address, 0x0B, four value bytes and a checksum. Any
                // mismatch yields null, which most callers turn into 0 or -1 with ??. Value bytes
                // 00 00 01 2C decode as 300, and a first value byte of 0x80 or more gives a
                // negative int.
                return null;
            }

            // Extract the value (4 bytes, big-endian)
            return (response[2] << 24) | (response[3] << 16) | (response[4] << 8) | response[5];
        }

        public bool ReadParameters(ushort startAddress, ushort length, out List<int> values)
        {
            // Returns false with an empty list on any reply mismatch.
            values = new List<int>();

            if (connection == null)
            {
                throw new InvalidOperationException("No connection established.");
            }

            // A zero length is rejected before anything is sent.
            if (length == 0)
            {
                throw new ArgumentException("Count must be greater than zero.");
            }


            byte command = 0x0D;
            // The start address comes before the length, both as big-endian 16-bit values.
            // WriteParameters uses the opposite order, count first.
            byte startHigh = (byte)(startAddress >> 8);
            byte startLow = (byte)(startAddress & 0xFF);
            byte lenHigh = (byte)(length >> 8);
            byte lenLow = (byte)(length & 0xFF);

            byte[] beforeChecksum = { DeviceAddress, command, startHigh, startLow, lenHigh, lenLow };
            byte checksum = CalcXorChecksum(beforeChecksum);
            byte[] bytesToSend = beforeChecksum.Append(checksum).ToArray();

            // Send command
            connection.SendPacket(bytesToSend);

            // Calculate the expected length:
            // 2 bytes (0xB0, NCP) + (4 * count) + 1 byte XOR checksum.
            int expectedLen = 2 + (4 * length) + 1;

            // Receive response
            byte[] response = connection.ReceivePacket(1000);

            // Example: length 3 expects 2 + 12 + 1 = 15 bytes. Values are decoded from index 2 in
            // steps of 4, stopping before the checksum byte.
            if (response.Length != expectedLen ||
                response[0] != DeviceAddress ||
                response[1] != 0x0D ||
                !VerifyChecksum(response))
            {
                return false;
            }

            // Parse the parameter values (4 bytes each, big-endian)
            for (int i = 2; i < response.Length - 1; i += 4)
            {
                int val = (response[i] << 24) | (response[i + 1] << 16) | (response[i + 2] << 8) | response[i + 3];
                values.Add(val);
            }
            return true;
        }

        public bool WriteParameter(byte parameterId, int value)
        {
            if (connection == null)
            {
                throw new InvalidOperationException("No connection established.");
            }


            // Break the 32-bit value into 4 bytes (big-endian)
            byte highByte = (byte)((value >> 24) & 0xFF);
            byte mHighByte = (byte)((value >> 16) & 0xFF);
            byte mLowByte = (byte)((value >> 8) & 0xFF);
            byte lowByte = (byte)(value & 0xFF);

            // The frame is address, 0x0A, id, four value bytes, a status byte fixed at 1, and a
            // checksum. Example: the value 300 is sent as 00 00 01 2C, and -1 as FF FF FF FF.
            int status = 1;

            // Construct the command with status (0x01)
            byte[] command = AppendChecksum([DeviceAddress, 0x0A, parameterId, highByte,mHighByte,mLowByte,lowByte, (byte)status]);

            // Send command
            connection.SendPacket(command);
            // Set before the reply is checked, so even an unacknowledged write forces the cached
            // resolution inputs to be re-read.
            encoderWasUpdated = true;
            // Receive response
            byte[] response = connection.ReceivePacket(1000);

            // Validate response length, addresses, and checksum
            bool isValid = response.Length == 3 &&
                           response[0] == DeviceAddress &&
                           response[1] == 0x0A &&
                           VerifyChecksum(response);

            // An acknowledgement is exactly 3 bytes: address, echoed 0x0A, checksum.
            return isValid;
        }

        public bool WriteParameters(ushort startOffset, List<int> values)
        {
            if (connection == null)
            {
                throw new InvalidOperationException("No connection established.");
            }

            if (values == null || values.Count == 0)
            {
                throw new ArgumentException("Values list must contain at least one item.", nameof(values));
            }

            // Prepare multi-byte command
            ushort count = (ushort)values.Count;
            // The frame is address, 0x0C, count and start offset (both big-endian 16-bit), then
            // four big-endian bytes per value. Example: two values at offset 5 start with 00 02 00
            // 05, followed by 8 value bytes.
            byte countHigh = (byte)(count >> 8);
            byte countLow = (byte)(count & 0xFF);
            byte startHigh = (byte)(startOffset >> 8);
            byte startLow = (byte)(startOffset & 0xFF);

            List<byte> commandBuffer = [DeviceAddress, 0x0C, countHigh, countLow, startHigh, startLow];

            // Write each 32-bit value to command buffer
            foreach (int value in values)
            {
                commandBuffer.Add((byte)(value >> 24));
                commandBuffer.Add((byte)(value >> 16));
                commandBuffer.Add((byte)(value >> 8));
                commandBuffer.Add((byte)value);
            }

            byte[] command = AppendChecksum([.. commandBuffer]);

            // Send command
            connection.SendPacket(command);
            // As in WriteParameter, the cache is marked stale before the acknowledgement is known.
            encoderWasUpdated = true;
            // Receive response
            byte[] response = connection.ReceivePacket(1000);

            // Validate response length, addresses, and checksum
            bool isValid = response.Length == 3 &&
                           response[0] == DeviceAddress &&
                           response[1] == 0x0C &&
                           VerifyChecksum(response);

            return isValid;
        }

        public ExecutionResult ReadBuffer(ushort bufferId, ushort startAddress, ushort length, out byte[] bufferData)
        {
            bufferData = Array.Empty<byte>();
            return ExecutionResult.FunctionFailed;
        }

        public bool GetAbsolutePosition(out int absolutePosition)
        {
            absolutePosition = 0;

            if (connection == null)
            {
                throw new InvalidOperationException("No connection established.");

            }
            // The request is the address and 0x01 only. The 7-byte reply carries a big-endian
            // 32-bit count in bytes 2 to 5.
            byte[] command = AppendChecksum([DeviceAddress, 0x01]);
            connection.SendPacket(command);

            byte[] response = connection.ReceivePacket(1000);
            if ((response.Length != 7 || response[0] != DeviceAddress || response[1] != 0x01 || !VerifyChecksum(response)))
            {
                return false;
            }

            absolutePosition = (response[2] << 24) | (response[3] << 16) | (response[4] << 8) | response[5];
            return true;
        }

        public bool GetSinCos(out short sin, out short cos)
        {
            sin = 0;
            cos = 0;

            if (connection == null)
            {
                throw new InvalidOperationException("No connection established.");
            }
            // The reply layout is address, 0x03, sine (2 bytes), cosine (2 bytes), checksum.
            byte[] command = AppendChecksum([DeviceAddress, 0x03]);
            connection.SendPacket(command);

            byte[] response = connection.ReceivePacket(1000);
            
            if ((response.Length != 7 || response[0] != DeviceAddress || response[1] != 0x03 || !VerifyChecksum(response)))
            {
                return false;
            }

            // BitConverter reads in host byte order, and NetworkToHostOrder turns that into a
            // big-endian reading. Example: bytes FF 38 give -200.
            sin = IPAddress.NetworkToHostOrder(BitConverter.ToInt16(response, 2));
            cos = IPAddress.NetworkToHostOrder(BitConverter.ToInt16(response, 4));
            return true;
        }





        public double GetTemperature()
        {
            if (connection == null)
            {
                throw new InvalidOperationException("No connection established.");
            }

            // The reply is 5 bytes: address, 0x22, two value bytes, checksum. A mismatch returns
            // 0.0.
            byte[] command = AppendChecksum([DeviceAddress, 0x22]);
            connection.SendPacket(command);

            byte[] response = connection.ReceivePacket(1000);
            if ((response.Length != 5 || response[0] != DeviceAddress || response[1] != 0x22 || !VerifyChecksum(response)))
            {
                return default(double);
            }

            // Unlike the other replies, this value is little-endian: byte 3 is the high byte, so
            // 2C 01 gives 300.0, with no further scaling.
            return Convert.ToDouble((UInt16)((response[3] << 8) | response[2]) );
        }

        public bool GetFinePotentiometerValue(out int potentiometerValue)
        {
            // The fine, medium and coarse values are the low, middle and upper bytes of one
            // parameter, which is fetched anew on each call.
            return GetPotentiometerComponent(0, out potentiometerValue);
        }

        public bool GetMediumPotentiometerValue(out int potentiometerValue)
        {
            return GetPotentiometerComponent(8, out potentiometerValue);
        }

        public bool GetCoarsePotentiometerValue(out int potentiometerValue)
        {
            return GetPotentiometerComponent(16, out potentiometerValue);
        }
        private bool GetPotentiometerComponent(int bitShift, out int component)
        {
                component = 0;
            int? total = ReadParameter((byte)ParameterId.PotentiometerValues);
            if (total == null)
            {
                return false;
            }

            // Example: a parameter value of 0x00332211 gives 0x11 (17) for shift 0, 0x22 (34) for
            // shift 8 and 0x33 (51) for shift 16.
            component = (total.Value >> bitShift) & 0xFF;
            return true;
        }

        public bool GetElectricalAngle(out double electricalAngle)
        {
            electricalAngle = 0;

            if (connection == null)
            {
                throw new InvalidOperationException("No connection established.");
            }

            byte[] command = AppendChecksum([DeviceAddress, 0x02]);
            connection.SendPacket(command);

            byte[] response = connection.ReceivePacket(1000);
            if (response.Length == 5 && response[0] == DeviceAddress && response[1] == 0x02 && VerifyChecksum(response))
            {
                // The raw 16-bit big-endian value is returned as it is, with no conversion to an
                // angle unit; bytes 01 00 give 256.0.
                ushort rawAngle = (ushort)((response[2] << 8) | response[3]);
                electricalAngle = rawAngle;
                return true;
            }
            return false;
        }

        public string GetFwVersionAsStr()
        {
            int version; 
            int revision;

            bool ret = GetFirmwareVersion(out version, out revision);

            if (!ret)
                return "Unknown";

            // A version above 99 is shown as hundreds.tens and its units digit is dropped.
            // Example: version 123 with revision 5 gives "1.2.5", while version 45 gives "45.5".
            var digits = version > 99
                ? $"{version / 100}.{(version % 100) / 10}"
                : version.ToString();
            return $"{digits}.{revision}";
        }

        public bool GetFirmwareVersion(out int fwVersion, out int fwRevision)
        {
            fwVersion = 0;
            fwRevision = 0;

            // Up to four tries per value, with 20 ms pauses between them. The revision is read
            // only after the version succeeds, and exhausting either loop returns false; fwVersion
            // keeps its value if only the revision fails.
            for (int i = 0; i < 4; i++)
            {
                if (GetFirmwareVersionOnly(out fwVersion))
                {
                    break;
                }
                else
                {
                    if (i < 3)
                    {
                        Thread.Sleep(20);
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            for (int i = 0; i < 4; i++)
            {
                if (GetFirmwareRevision(out fwRevision))
                {
                    break;
                }
                else
                {
                    if (i < 3)
                    {
                        Thread.Sleep(20);
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        public bool GetFirmwareVersionOnly(out int fwVersion)
        {
            fwVersion = 0;

            if (connection == null)
            {
                throw new InvalidOperationException("No connection established.");
            }


            byte[] command = AppendChecksum([DeviceAddress, 0x12]);
            connection.SendPacket(command);

            byte[] response = connection.ReceivePacket(1000);
            
            if ((response.Length != 7 || response[0] != DeviceAddress || response[1] != 0x12 || !VerifyChecksum(response)))
            {
                return false;
            }
            // Reversing bytes 2 to 5 lets BitConverter on a little-endian host read the big-endian
            // version field.
            Array.Reverse(response, 2, 4);
            fwVersion = BitConverter.ToInt32(response, 2);
            return true;

        }

        public bool GetFirmwareRevision(out int fwRevision)
        {
            fwRevision = 0;
            // The revision comes from a parameter read, unlike the version, which has its own
            // command.
            var revision = ReadParameter((byte)ParameterId.FWRevision);
            if (!revision.HasValue)
            {
                return false;
            }

            fwRevision = (int)revision;
            return true;
        }

        public ExecutionResult StartFpgaBurning()
        {
            return ExecutionResult.FunctionFailed;
        }

        public ExecutionResult StopFpgaBurning()
        {
            return ExecutionResult.FunctionFailed;
        }

        public bool SwitchToFineMode()
        {
            // Each mode switch sends the EncoderResolutionMode value itself as the command byte.
            return SetResolutionMode(EncoderResolutionMode.Fine);
        }

        public bool SwitchToCoarseMode()
        {
            return SetResolutionMode(EncoderResolutionMode.Coarse);
        }

        public bool SwitchToMidMode()
        {
            return SetResolutionMode(EncoderResolutionMode.Mid);
        }




        public bool SoftwareReset()
        {
            return ResetDevice(ResetKind.Software);
        }

        public bool ResetDevice(ResetKind kind)
        {
            if (connection == null)
            {
                throw new InvalidOperationException("No connection established.");
            }

            // The frame is address, 0x09, reset kind, checksum.
            byte[] command = AppendChecksum([DeviceAddress, 0x09, (byte)kind]);

            // Send the command.
            connection.SendPacket(command);
            byte[] response = connection.ReceivePacket(1000);

            bool results = response.Length == 3 && response[0] == DeviceAddress && response[1] == 0x09 && VerifyChecksum(response);

            if (results)
            {
                // Blocks for 2 s only after a valid acknowledgement; a rejected or missing reply
                // returns at once.
                Thread.Sleep(2000);
            }

            return results;
        }

        public bool SwitchToBootloader()
        {
            if (connection == null)
            {
                throw new InvalidOperationException("No connection established.");
            }
            // Command: [0xB0, 0x1C, XOR checksum]
            byte[] command = AppendChecksum([DeviceAddress, 0x1C]);

            // Send the command.
            connection.SendPacket(command);
            byte[] response = connection.ReceivePacket(1000);

            // Success depends only on the 3-byte acknowledgement. Unlike ResetDevice, there is no
            // wait afterwards.
            return response.Length == 3 && response[0] == DeviceAddress && response[1] == 0x1C && VerifyChecksum(response);
        }

        public bool SwitchToNCP()
        {
             return EnterProtocolMode(ProtocolMode.Ncp);
        }

        public bool SwitchToSSI()
        {
            return EnterProtocolMode(ProtocolMode.SsiNormal);
        }

        public bool SaveParamsToFlash()
        {
            return false;
        }



        public bool FinePotentiometerClickUp()
        {
            // The click and save helpers differ only in the channel and action they pass to
            // SetPotentiometer.
            return SetPotentiometer(PotentiometerChannel.Fine,
                                    PotentiometerAction.Up);
        }

        public bool FinePotentiometerClickDown()
        {
            return SetPotentiometer(PotentiometerChannel.Fine,
                                    PotentiometerAction.Down);
        }

        public bool FinePotentiometerSaveToEeprom()
        {
            return SetPotentiometer(PotentiometerChannel.Fine,
                                    PotentiometerAction.Save);
        }

        public bool CoarsePotentiometerClickUp()
        {
            return SetPotentiometer(PotentiometerChannel.Coarse,
                                    PotentiometerAction.Up);
        }

        public bool CoarsePotentiometerClickDown()
        {
            return SetPotentiometer(PotentiometerChannel.Coarse,
                                    PotentiometerAction.Down);
        }

        public bool CoarsePotentiometerSaveToEeprom()
        {
            return SetPotentiometer(PotentiometerChannel.Coarse,
                                    PotentiometerAction.Save);
        }


        public bool SetPotentiometer(PotentiometerChannel channel, PotentiometerAction action)
        {
            if (connection == null)
            {
                throw new InvalidOperationException("No connection established.");

            }

            // The frame is address, 0x21, channel byte, action byte, checksum; the enum values are
            // sent unchanged.
            byte[] command = AppendChecksum([DeviceAddress,
                                             0x21,
                                             (byte)channel,
                                             (byte)action]);

            connection.SendPacket(command);
            byte[] response = connection.ReceivePacket(1000);

            return response.Length == 3 && response[0] == DeviceAddress && response[1] == 0x21 && VerifyChecksum(response);
        }

        public ExecutionResult SaveErrorMap()
        {
            return ExecutionResult.FunctionFailed;
        }

        public ExecutionResult StartAdcDump()
        {
            return ExecutionResult.FunctionFailed;
        }

        public bool EnterProtocolMode(ProtocolMode mode)
        {
            // Up to four send attempts, 100 ms apart. A reply of at least 3 bytes that matches the
            // address and echoes 0x13 ends the loop early; its checksum is not verified.
            const int maxRetries = 4;
            const int retryDelayMs = 100;

            // Build the enter-protocol packet:
            //    [0xB0, 0x13, 0x58, 0x37, 0x25, protocol, XOR checksum]
            if (connection == null)
            {
                throw new InvalidOperationException("No connection established.");
            }

            List<byte> commandBuffer = [DeviceAddress, 0x13, 0x58, 0x37, 0x25, (byte)mode];
            commandBuffer.Add(CalcXorChecksum(commandBuffer.ToArray()));

            byte[] command = [.. commandBuffer];
            bool acknowledged = false;

            for (int attempt = 1; attempt <= maxRetries; attempt++)
            {
                try
                {
                    connection.SendPacket(command);
                    byte[] response = connection.ReceivePacket(1000);

                    // If we received a valid ACK ([0xB0, 0x13, ...])
                    if (response.Length >= 3 && response[0] == DeviceAddress && response[1] == 0x13)
                    {
                        acknowledged = true;
                        break;
                    }
                    // A reply with 0xEE in its second byte is logged, and the frame is then resent
                    // rather than treated as final.
                    if (response.Length >= 2 && response[1] == 0xEE)
                    {
                        Console.WriteLine("NCP error received.");
                    }

                }
                catch (TimeoutException)
                {
                    // Any exception ends the switch at once with false, without using the
                    // remaining attempts.
                    Console.WriteLine("Timeout during protocol switch.");
                    return false;
                }
                catch (Exception ex)
                {
                    Console.WriteLine("Error: " + ex.Message);
                    return false;
                }

                if (attempt < maxRetries)
                {
                    Thread.Sleep(retryDelayMs);
                }
            }
            if (!acknowledged)
            {
                return false;
            }
            // After the acknowledgement, a fixed follow-up sequence runs. Its replies and the
            // error flags read here are not inspected, and the method returns true regardless.
            byte[] extCommandBase = [DeviceAddress, 0x11, 0x19, 0x09, 0x04, 0x03];


            extCommandBase = AppendChecksum(extCommandBase);

            connection.SendPacket(extCommandBase);
            connection.ReceivePacket(1000);
            
            ReadErrorFlags(out ErrorBits errors);
            Thread.Sleep(100);
            // This packet is sent as written, without AppendChecksum. The 0x0F frame that follows
            // is the same request ResetErrorFlags sends, and neither reply is read here.
            connection.SendPacket([DeviceAddress, 0x10, 0x83, 0x23]);
            connection.SendPacket(AppendChecksum([DeviceAddress, 0x0F]));

            Thread.Sleep(100);

            return true;
        }

        public bool ReadErrorFlags(out ErrorBits errorFlags)
        {

            errorFlags = ErrorBits.None;

            if (connection == null)
            {
                throw new InvalidOperationException("No connection established.");
            }

            // Build the command: [0xB0, 0x0E, XOR checksum]
            byte[] cmd = AppendChecksum([DeviceAddress, 0x0E]);
            connection.SendPacket(cmd);

            // Expected response: [0xB0, 0x0E, bits23..16, bits15..8, bits7..0, XOR checksum].
            byte[] response = connection.ReceivePacket(1000);

            // Check length, header, and XOR checksum.
            if (response.Length == 6
                && response[0] == DeviceAddress
                && response[1] == 0x0E
                && VerifyChecksum(response))
            {
                // Parse out the 24-bit error flags from bytes index 2..4 in big-endian order:
                uint combined = ((uint)response[4])
                              | ((uint)response[3] << 8)
                              | ((uint)response[2] << 16);

                // The enum cast keeps all 24 bits, even any that ErrorBits has no member for.
                // Example: bytes 01 00 04 give 0x010004.
                errorFlags = (ErrorBits)combined;
                return true;
            }

            return false;
        }

        public bool ResetErrorFlags()
        {
            if (connection == null)
            {
                throw new InvalidOperationException("No connection established.");
            }
            // Command: [0xB0, 0x0F, XOR checksum]
            byte[] command = AppendChecksum([DeviceAddress, 0x0F]);

            // Same request EnterProtocolMode sends at its end, but here the 3-byte acknowledgement
            // is checked.
            connection.SendPacket(command);
            byte[] response = connection.ReceivePacket(1000);

            // Expecting a single-byte ACK payload
            return response.Length == 3 && response[0] == DeviceAddress && response[1] == 0x0F && VerifyChecksum(response);
        }

        private bool SetResolutionMode(EncoderResolutionMode mode)
        {
            if (connection == null)
            {
                throw new InvalidOperationException("No connection established.");
            }
            // The mode value doubles as the command byte, and the acknowledgement must echo it.
            byte[] command = AppendChecksum([DeviceAddress, (byte)mode]);

            connection.SendPacket(command);
            byte[] response = connection.ReceivePacket(1000);

            return response.Length == 3 && response[0] == DeviceAddress && response[1] == (byte)mode && VerifyChecksum(response);
        }

        public void Dispose()
        {
            // A second call does nothing because the field is already null. Unlike Disconnect,
            // encoderIsConnected is left as it is.
            if (connection is not null)
            {
                connection.Dispose();
                connection = null;
                Console.WriteLine("Quadro_NCP: Disposed connection.");
            }
        }

        public AutoCalibrationDto RunCalibrationStep(AutoCalibrationStateEnums step)
        {
            // Only ReceivedOK_AND_ExecutionSuccess counts as success; any other status becomes the
            // failure message as its enum name.
            var status = SendSubCommand_0x01(step, out string errotStr);
            if (status == AutoCalibrationStatusEnums.ReceivedOK_AND_ExecutionSuccess)
            {
                return new AutoCalibrationDto(true, "");
            }
            return new AutoCalibrationDto(false, status.ToString());
        }

        private AutoCalibrationStatusEnums SendSubCommand_0x01(AutoCalibrationStateEnums step, out string errorStr)
        {
            if (connection == null)
            {
                throw new InvalidOperationException("No connection established.");
            }
            Console.WriteLine($"SendSubCommand_0x01: {step}");

            AutoCalibrationStatusEnums status = AutoCalibrationStatusEnums.NotSuccessfull;
            errorStr = "";
            byte[] response = new byte[100];

            // The frame is address, 0x15, the bytes 0x01 0x02 0x03 0x04 and 1 as written, then the
            // step and a checksum.
            byte[] sendingPacket = AppendChecksum([DeviceAddress, 0x15, 0x01, 0x02, 0x03, 0x04, 1, (byte)step]); //Length

            const int maxRetries = 4;
            bool isFound = false;
            int count = 0;
            int failedCount = 0;
            // Replies that are not 6 bytes long, or that do not echo the step at index 3, count as
            // failures; four failures end the loop with the last status. An in-progress status
            // does not count as a failure and is re-polled every 100 ms for as long as the device
            // keeps reporting it.
            while (!isFound && failedCount < maxRetries)
            {
                connection.SendPacket(sendingPacket);
                response = connection.ReceivePacket(1000);
                count++;
                if (response != null && response.Length == 6 && response[3] == (byte)step)
                {
                    // Byte 4 carries the status, cast directly to AutoCalibrationStatusEnums.
                    // Address and checksum are not checked.
                    status = (AutoCalibrationStatusEnums)response[4];
                    if (status != AutoCalibrationStatusEnums.ReceivedButInProgress)
                    {
                        isFound = true;
                    }
                    else
                    {
                        System.Threading.Thread.Sleep(100);
                    }
                }
                else
                {
                    failedCount++;
                }
            }
            
            Console.WriteLine($"SendSubCommand_0x01: {step}End: [{status}] / Count: {count}");
            return status;
        }

        public List<ParameterModel> GetOffsetsList()
        {
            // Each of the six offsets is added only if its read returned a non-zero value. A
            // failed read and a true zero are both omitted, so the list holds 0 to 6 entries.
            List<ParameterModel> parameters = [];
            int temp = 0;

            temp = ReadParameter((byte)ParameterId.FineSinOffset) ?? 0;
            if (temp != 0)
            {
                parameters.Add(new ParameterModel { Name = "Fine Sine Offset", Value = temp });
            }
            temp = ReadParameter((byte)ParameterId.FineCosOffset) ?? 0;
            if (temp != 0)
            {
                parameters.Add(new ParameterModel { Name = "Fine Cosine Offset", Value = temp });
            }

            temp = ReadParameter((byte)ParameterId.MediumSinOffset) ?? 0;
            if (temp != 0)
            {
                parameters.Add(new ParameterModel { Name = "Medium Sine Offset", Value = temp });
            }
            temp = ReadParameter((byte)ParameterId.MediumCosOffset) ?? 0;
            if (temp != 0)
            {
                parameters.Add(new ParameterModel { Name = "Medium Cosine Offset", Value = temp });
            }

            temp = ReadParameter((byte)ParameterId.CoarseSinOffset) ?? 0;
            if (temp != 0)
            {
                parameters.Add(new ParameterModel { Name = "Coarse Sine Offset", Value = temp });
            }
            temp = ReadParameter((byte)ParameterId.CoarseCosOffset) ?? 0;
            if (temp != 0)
            {
                parameters.Add(new ParameterModel { Name = "Coarse Cosine Offset", Value = temp });
            }

            return parameters;
        }
        public List<ParameterModel> GetCaaMaaList()
        {
            // Same filtering as GetOffsetsList: CAA and MAA appear only when their reads are
            // non-zero.
            List<ParameterModel> parameters = [];
            int temp = 0;



            temp = ReadParameter((byte)ParameterId.CAA) ?? 0;
            if (temp != 0)
            {
                parameters.Add(new ParameterModel { Name = "CAA", Value = temp });
            }

            temp = ReadParameter((byte)ParameterId.MAA) ?? 0;
            if (temp != 0)
            {
                parameters.Add(new ParameterModel { Name = "MAA", Value = temp });
            }

            return parameters;
        }

        public int GetCoarseCosineOffset() 
        {
            // The offset getters return 0 on a failed read. The setters go through WriteParameter
            // and so also mark the resolution cache stale.
            return ReadParameter((byte)ParameterId.CoarseCosOffset)??0;
        }

        public int GetCoarseSineOffset()
        {
            return ReadParameter((byte)ParameterId.CoarseSinOffset) ?? 0;
        }

        public int GetFineSineOffset()
        {
            return ReadParameter((byte)ParameterId.FineSinOffset) ?? 0;
        }

        public int GetFineCosineOffset()
        {
            return ReadParameter((byte)ParameterId.FineCosOffset) ?? 0;
        }

        public bool SetCoarseSineOffset(int offset)
        {
            return WriteParameter((byte)ParameterId.CoarseSinOffset, offset);
        }

        public bool SetCoarseCosineOffset(int offset)
        {
            return WriteParameter((byte)ParameterId.CoarseCosOffset, offset);
        }

        public bool SetFineSineOffset(int offset)
        {
            return WriteParameter((byte)ParameterId.FineSinOffset, offset);
        }

        public bool SetFineCosineOffset(int offset)
        {
            return WriteParameter((byte)ParameterId.FineCosOffset, offset);
        }

        /// <summary>The absolute position in degrees, as TELTANOR_NCP gives it.</summary>
        public bool GetAbsolutePosition(out float absolutePosition)
        {
            // Converts with the cached encoderResolution, so the degree value follows the last
            // computed resolution or the initial 19.
            bool result = GetAbsolutePosition(out int counts);
            absolutePosition = (float)ConvertCountsToPosition(counts, encoderResolution, PositionUnit.Degree);
            return result;
        }
    }
}
