/*
 * Drives an encoder board through one TELTANOR_Communication connection and implements INCP on top
 * of it. Each operation builds a request from a request-id byte and a big-endian payload, sends
 * it, and turns the reply into an int, float, string, list or byte buffer. A reply counts only
 * when its byte 4 echoes the request id, and its data starts at byte 5. Connect must run first:
 * while the connection field is null, most methods throw InvalidOperationException. Parameter
 * reads and writes address 32-bit words through a 2-byte address plus 2-byte count header,
 * commands send one payload byte under request 0x04, and variable reads send one byte under 0x05.
 * Several INCP members answer locally with a constant, null or an empty list and never touch the
 * device.
 */
using Shared.Dtos;
using Shared.Enums;
using Shared.Models;
using Shared.Code;
using Communication.TELTANOR;
using System.Text;
using System.Globalization;

namespace BusinessLogicLayer
{
    /// <summary>
    /// Keeps all device state in two fields, the connection and a locally stored rotation flag, so
    /// one instance stands for one open port; Dispose and a repeated Connect both release the
    /// current connection.
    /// </summary>
    public class TELTANOR_NCP : INCP, IDisposable
    {
        // ==========================================
        // Variables
        // ==========================================
        #region variables
        #region Request Ids
        byte   REQUEST_GET_VERSION      = 0x01;
        /// <summary>
        /// Request ids are sent as the packet's request type, and the reply must carry the same id
        /// at byte 4. Every receive path compares against these values, so changing one also
        /// changes which replies are accepted.
        /// </summary>
        byte   REQUEST_READ_PARAMETERS  = 0x02;
        byte   REQUEST_WRITE_PARAMETERS = 0x03;
        byte   REQUEST_EXECUTE_COMMAND  = 0x04;
        #endregion Request Ids

        #region Execute Commands
        /// <summary>
        /// Single-byte payloads sent under REQUEST_EXECUTE_COMMAND through ExecuteCommand. Values
        /// 0x07 and 0x08 do not appear here, and the IMU start and stop methods send 0x13 and 0x14
        /// as literals instead of using named fields.
        /// </summary>
        byte   PAYLOAD_SWITCH_TO_FINE                   = 0x01;
        byte   PAYLOAD_SWITCH_TO_COARSE                 = 0x02;
        byte   PAYLOAD_SW_RESET                         = 0x03;
        byte   PAYLOAD_SWITCH_TO_BL                     = 0x04;
        byte   PAYLOAD_START_FPGA_BURNING               = 0x05;
        byte   PAYLOAD_STOP_FPGA_BURNING                = 0x06;
        byte   PAYLOAD_SAVE_PARAMS_TO_FLASH             = 0x09;
        byte   PAYLOAD_FINE_POTENTIOMETER_CLICK_UP      = 0x0A;
        byte   PAYLOAD_FINE_POTENTIOMETER_CLICK_DOWN    = 0x0B;
        byte   PAYLOAD_FINE_POTENTIOMETER_SAVE_TO_EEPROM= 0x0C;
        byte   PAYLOAD_COARSE_POTENTIOMETER_CLICK_UP    = 0x0D;
        byte   PAYLOAD_COARSE_POTENTIOMETER_CLICK_DOWN  = 0x0E;
        byte   PAYLOAD_COARSE_POTENTIOMETER_SAVE_TO_EEPROM= 0x0F;
        byte   PAYLOAD_SAVE_ERROR_MAP                   = 0x10;
        byte   PAYLOAD_START_ADC_DUMP                   = 0x11;
        #endregion Execute Commands

        #region Read Variables
        /// <summary>
        /// Request 0x05 selects a live variable and its one-byte payload picks which one.
        /// GetFPGAVersion reuses the same request with the literal payloads 0x0F and 0x10.
        /// </summary>
        byte   REQUEST_READ_VARIABLE                    = 0x05;
        byte   PAYLOAD_SIN_COS                          = 0x01;
        byte   PAYLOAD_ELECTRICAL_ANGLE                 = 0x02;
        byte   PAYLOAD_ABSOLUTE_POSITION                = 0x03;
        byte   PAYLOAD_TEMPERATURE                      = 0x04;
        byte   PAYLOAD_FINE_POTENTIOMETER_VALUE         = 0x05;
        byte   PAYLOAD_COARSE_POTENTIOMETER_VALUE   = 0x06;
        #endregion Read Variables

        // Not in the protocol. That's why it has a different code.
        byte REQUEST_READ_BUFFER             = 0x06;
        /// <summary>
        /// Both ids travel through the same send and receive path as the others. ReadBuffer uses
        /// ReceiveLargePacket rather than ReceivePacket, and only the int overload of
        /// SendRequestAndParseResponse has a branch that tests for REQUEST_BURN_FPGA.
        /// </summary>
        byte REQUEST_BURN_FPGA               = 0x07;

        /// <summary>
        /// 0 -> Normal
        /// 1 -> Reverse
        /// -1 -> __undefined__
        /// </summary>
        private int reverseRotationStatus = -1;

        /// <summary>
        /// Holds the port-open result from the last Connect and is cleared by Disconnect. No other
        /// method reads it, and the null check on the connection is what guards calls.
        /// </summary>
        private bool encoderIsConnected = false;
        /// <summary>
        /// Shared by every device call. Connect replaces it, and Disconnect and Dispose set it to
        /// null, after which guarded methods throw InvalidOperationException.
        /// </summary>
        private Communication.TELTANOR.TELTANOR_Communication? connection = null;
        #endregion variables

        #region connection

        /// <summary>
        /// Disposes any previous connection before opening the new one, so calling Connect twice
        /// does not leave two handles on a port. The return value is only whether the port opened,
        /// and no request is sent to the encoder here; IsCommunicationEstablished performs that
        /// check.
        /// </summary>
        public bool Connect(string portName)
        {
            connection?.Dispose();
            connection = new TELTANOR_Communication(portName);
            encoderIsConnected = connection.IsPortOpen();
            return encoderIsConnected;
        }

        public void Disconnect()
        {
            // Closes and drops the connection only when its port reports open. If the port is
            // already closed, the connection object stays in the field, but the connected flag is
            // cleared in both cases.
            if (connection?.IsPortOpen() == true)
            {
                connection.ClosePort();
                connection = null;
            }
            encoderIsConnected = false;
        }

        #endregion connection

        #region GetFunctions

        /// <summary>
        /// Convert the position based on the demand unit.
        /// </summary>
        /// <param name="position">The position value from the sensor.</param>
        /// <param name="positionUnit">The desired output unit.</param>
        /// <returns>Position value in the specified unit.</returns>
        private double ConvertPosition(double position, PositionUnit positionUnit)
        {
            double result = 0;

            // Degree and Count return the sensor value unchanged, and the two radian units go
            // through Utilities helpers that take degrees. The input is therefore treated as
            // degrees even when Count is requested, and counts come from GetPositionAndCounts
            // instead.
            switch (positionUnit)
            {
                case PositionUnit.Degree:
                case PositionUnit.Count:
                    result = position;
                    break;

                case PositionUnit.MiliRad:
                    result = Utilities.ConvertDegreeToMiliRad(position);
                    break;

                case PositionUnit.Radian:
                    result = Utilities.ConvertDegreeToRadian(position);
                    break;

                // An enum value not listed above falls through with result still 0, so the caller
                // gets 0 rather than an exception.
                default:
                    break;
            }

            return result;
        }

        /// <summary>
        /// Reads the absolute position once and derives both outputs from that one reading. If the
        /// read fails, the float overload has left pos at -1, and both outputs are still computed
        /// from it while the method returns false.
        /// </summary>
        public bool GetPositionAndCounts(out double position, out int counts, int resolution, PositionUnit positionUnit = PositionUnit.Count)
        {
            float pos;
            bool result = GetAbsolutePosition(out pos);

            position = ConvertPosition(pos, positionUnit); // Use the enum directly.
            // Scales one revolution of 360 degrees to 2^resolution counts and truncates toward
            // zero. For example, pos 90 with resolution 16 gives 0.25 * 65536 = 16384, and a
            // failed read giving -1 yields (int)(-182.04) = -182.
            counts = (int)((pos / 360.0) * Math.Pow(2, resolution));

            return result;
        }

        public string GetCatlogNumber()
        {
            if (connection == null)
            {
                throw new InvalidOperationException("No connection established.");
            }

            string catlogNumberStr;
            // Reads six 32-bit words from address 0x0206 (ParameterAddress.ENCODER_CAT) through
            // the string overload. That overload decodes the payload as ASCII and strips leading
            // NULs, and an empty string signals failure.
            if (!SendRequestAndParseResponse(REQUEST_READ_PARAMETERS, new byte[] { 0x02, 0x06, 0x00, 0x06 }, out catlogNumberStr))
            {
                return "";
            }
   
            return catlogNumberStr;
        }

        public bool SetCatalogNumber(string catlogNumberStr)
        {
            if (connection == null)
            {
                throw new InvalidOperationException("No connection established.");
            }

            // Each character becomes its code as hex digits and then bytes. For example, "AB"
            // becomes "4142" and then {0x41, 0x42}, so plain ASCII text maps to one byte per
            // character.
            byte[] catlogNumberByteArray = ConvertStringToHexByteArray(catlogNumberStr);
            // The header is 4 bytes (address 0x0206, count 6), followed by 6 words of 4 bytes
            // each, 24 data bytes in total, which matches what GetCatlogNumber reads back.
            int payloadSize = 4 + 8 * 3;
            byte[] data = new byte[payloadSize];
            int index = 0;

            data[index++] = 0x02;
            data[index++] = 0x06;
            data[index++] = 0x00;
            data[index++] = 0x06;

            // Right-aligns the text by zero-filling the front of the data area. For "AB", bytes 4
            // to 25 are 0 and bytes 26 and 27 hold 0x41 and 0x42. The leading zeros are exactly
            // what the string reader's TrimStart('\0') removes.
            while (index < (payloadSize - catlogNumberByteArray.Length))
            {
                data[index] = 0;
                index++;
            }

            // When the encoded text is longer than 24 bytes, the padding loop does not run and
            // this copy writes past byte 27, which raises IndexOutOfRangeException before anything
            // is sent.
            for (int i = 0; i < catlogNumberByteArray.Length; i++)
            {
                data[index] = catlogNumberByteArray[i];
                index++;
            }

            // SendRequestOnly only confirms that a reply echoing the write id arrived within its
            // retry window; it does not inspect any status in the reply.
            if(!SendRequestOnly(REQUEST_WRITE_PARAMETERS, data))
            {
                return false;
            }

            return true;
        }

        public string GetSerialNumber()
        {
            if (connection == null)
            {
                throw new InvalidOperationException("No connection established.");
            }

            int serialNumberInteger;
            // Requests address 0x01FE with a count of 2, and the int overload builds the number
            // from reply bytes 5 to 8, most significant first. Only that first word becomes the
            // serial number string.
            if (!SendRequestAndParseResponse(REQUEST_READ_PARAMETERS, new byte[] { 0x01, 0xFE, 0x00, 0x02 }, out serialNumberInteger))
            {
                return "";
            }

            return serialNumberInteger.ToString();
        }

        public bool SetSerialNumber(string serialNumberStr)
        {
            if (connection == null)
            {
                throw new InvalidOperationException("No connection established.");
            }

            // int.Parse throws FormatException or OverflowException for text that is not a 32-bit
            // integer, before any request is sent. For example, "1234" becomes bytes 00 00 04 D2.
            byte[] serialByteArray = ConvertIntToHexByteArray(int.Parse(serialNumberStr));

            // Writes one word at 0x01FE, whereas GetSerialNumber reads a count of 2 from the same
            // address. The four serial bytes follow the header in big-endian order, for example 01
            // FE 00 01 00 00 04 D2.
            if(!SendRequestOnly(REQUEST_WRITE_PARAMETERS, new byte[] { 0x01, 0xFE, 0x00, 0x01, serialByteArray[0], serialByteArray[1], serialByteArray[2], serialByteArray[3] }))
            {
                return false;
            }

            return true;
        }

        public ProtocolType GetProtocol()
        {
            if (connection == null)
            {
                throw new InvalidOperationException("No connection established.");
            }

            int protocol;
            // Reads one word at 0x0204 (ParameterAddress.ENCODER_PROTOCOL).
            if (!SendRequestAndParseResponse(REQUEST_READ_PARAMETERS, new byte[] { 0x02, 0x04, 0x00, 0x01 }, out protocol))
            {
                // A failed read reports SSI, so callers cannot tell a device set to SSI from a
                // read that did not succeed.
                return ProtocolType.SSI;
            }

            // The cast is unchecked, so a device value outside the enum's defined members is
            // returned as an undefined ProtocolType value.
            return (ProtocolType)protocol;
        }

        public bool SetProtocol(int protocolType)
        {
            if (connection == null)
            {
                throw new InvalidOperationException("No connection established.");
            }

            // Only 0, 1 and 2 are accepted, and the check runs before any traffic, so a bad value
            // throws without touching the device.
            if (protocolType < 0 || protocolType > 2)
            {
                throw new ArgumentOutOfRangeException(nameof(protocolType), "Protocol must be 0 (SSI), 1 (BISS), or 2 (AqB).");
            }

            List<int> data = new List<int> { protocolType };

            // Goes through the generic word writer, which uses the retrying int reply parser,
            // unlike the hand-built writes above that use SendRequestOnly.
            return this.WriteParameters(ParameterAddress.ENCODER_PROTOCOL, data);        
        }

        private int GetResolution()
        {
            if (connection == null)
            {
                throw new InvalidOperationException("No connection established.");
            }

            int resolution = 0;
            // Reads address 0x01FF (ENCODER_SSI_RESOLUTION) with a count of 2 and keeps the first
            // word. A failed read returns 0, so 0 cannot be told apart from failure.
            if (!SendRequestAndParseResponse(REQUEST_READ_PARAMETERS, new byte[] { 0x01, 0xFF, 0x00, 0x02 }, out resolution))
            {
                return 0;
            }

            return resolution;
        }

        /// <summary>
        /// The SSI and BiSS getters both read the same stored word at 0x01FF, so they always return
        /// the same number.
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
            if (connection == null)
            {
                throw new InvalidOperationException("No connection established.");
            }

            int resolution = 0;
            if (!SendRequestAndParseResponse(REQUEST_READ_PARAMETERS, new byte[] { 0x02, 0x00, 0x00, 0x02 }, out resolution))
            {
                return 0;
            }

            // The device stores the AqB value as its distance from 26. For example, a stored 10
            // becomes 16. SetResolution applies the same |x - 26| mapping, so writing 16 stores 10
            // and reading it back gives 16 again.
            resolution = Math.Abs(resolution - 26);
            return resolution;
        }

        public void SetResolution(int protocolType, int resolution)
        {
            if (connection == null)
            {
                throw new InvalidOperationException("No connection established.");
            }

            byte[] resBytes;
            byte[] request;
            // AqB resolution goes to 0x0200 after the |resolution - 26| mapping, and every other
            // protocol value writes the raw number to 0x01FF, the word the SSI and BiSS getters
            // read.
            if (protocolType == (int)ProtocolType.AqB)
            {
                resBytes = BitConverter.GetBytes((Math.Abs(resolution - 26)));
                // BitConverter gives bytes in host order, and taking indices 3 down to 0 sends the
                // most significant byte first on a little-endian host, matching the big-endian
                // payloads built elsewhere.
                request = new byte[] { 0x02, 0x00, 0x00, 0x01, resBytes[3], resBytes[2], resBytes[1], resBytes[0] };
            }
            else
            {
                resBytes = BitConverter.GetBytes(resolution);
                request = new byte[] { 0x01, 0xFF, 0x00, 0x01, resBytes[3], resBytes[2], resBytes[1], resBytes[0] };
            }

            int response;
            // The parsed reply and the success flag are both discarded, and the method returns
            // void, so callers get no indication that the write failed.
            SendRequestAndParseResponse(REQUEST_WRITE_PARAMETERS, request, out response);
        }

        public string GetFwVersionAsStr()
        {
            string fw = "";
            int fwVersion;
            int fwRevision;

            // The return value is ignored. After a failed read both out values stay 0, and the
            // result is "0.0".
            GetFirmwareVersion(out fwVersion, out fwRevision);
            // A major byte of 100 or more is divided by 10 with integer division, and the revision
            // is appended. For example, major 120 with revision 3 gives "12.3", while major 5 with
            // revision 2 gives "5.2".
            if (fwVersion >= 100)
            {
                fw = ((fwVersion / 10).ToString() + "." + fwRevision.ToString());
            }
            else
            {
                fw = (fwVersion.ToString() + "." + fwRevision.ToString());
            }

            return fw;
        }

        public string GetFPGAVersion()
        {
            if (connection == null)
            {
                throw new InvalidOperationException("No connection established.");
            }

            int fpgaMajorVersion;
            // Major and minor come from two separate variable reads, 0x0F and 0x10. If either read
            // fails, the whole result is an empty string.
            if (!SendRequestAndParseResponse(REQUEST_READ_VARIABLE, new byte[] { 0x0F }, out fpgaMajorVersion))
            {
                return "";
            }

            int fpgaMinorVersion;
            if (!SendRequestAndParseResponse(REQUEST_READ_VARIABLE, new byte[] { 0x10 }, out fpgaMinorVersion))
            {
                return "";
            }

            CultureInfo ci = new CultureInfo("en-us");
            // The minor part is always at least two digits. For example, major 3 with minor 7
            // gives "3.07", and minor 12 gives "3.12".
            return fpgaMajorVersion.ToString() + "." + fpgaMinorVersion.ToString("D2", ci);
        }

        public float GetAqbIndex()
        {
            if (connection == null)
            {
                throw new InvalidOperationException("No connection established.");
            }

            float aqbIndex;
            // Uses the float overload, which makes one receive attempt with no retry loop and
            // reinterprets reply bytes 5 to 8 as a big-endian float. A failed read returns 0.
            if (!SendRequestAndParseResponse(REQUEST_READ_PARAMETERS, new byte[] { 0x02, 0x02, 0x00, 0x01 }, out aqbIndex, 300))
            {
                return 0;
            }

            return aqbIndex;
        }

        public bool SetAqbIndex(float index)
        {
            if (connection == null)
            {
                throw new InvalidOperationException("No connection established.");
            }

            // The four bytes from the utility are placed after the header for address 0x0202 in
            // reverse index order, the same 3-2-1-0 pattern SetResolution uses with BitConverter.
            byte[] indexBytes = Utilities.FloatToByteArray(index);
   
            if(!SendRequestOnly(REQUEST_WRITE_PARAMETERS, new byte[] { 0x02, 0x02, 0x00, 0x01, indexBytes[3], indexBytes[2], indexBytes[1], indexBytes[0] }))
            {
                return false;
            }

            return true;
        }

        public bool SaveToFlash()
        {
            if (connection == null)
            {
                throw new InvalidOperationException("No connection established.");
            }

            float response;
            // Sends the same command byte as SaveParamsToFlash, but through the float overload.
            // That overload receives once without retrying, so a slow reply can make this version
            // return false where the other one would still wait.
            if(!SendRequestAndParseResponse(REQUEST_EXECUTE_COMMAND, new byte[] { PAYLOAD_SAVE_PARAMS_TO_FLASH }, out response, 300))
            {
                return false; 
            }

            return true;
        }

        public void StartSendingIMUData()
        {
            if (connection == null)
            {
                throw new InvalidOperationException("No connection established.");
            }

            // Fire-and-forget: no reply is read here, and the call returns immediately after
            // sending.
            SendRequestAndReturn(REQUEST_EXECUTE_COMMAND, new byte[] { 0x13 });
        }

        public void StopSendingIMUData()
        {
            if (connection == null)
            {
                throw new InvalidOperationException("No connection established.");
            }

            SendRequestAndReturn(REQUEST_EXECUTE_COMMAND, new byte[] { 0x14 });
        }

        public bool GetSinCos(out int sin, out int cos)
        {
            sin = 0;
            cos = 0;

            int sinCos;
            if (SendRequestAndParseResponse(REQUEST_READ_VARIABLE, new byte[] { PAYLOAD_SIN_COS }, out sinCos))
            {
                // The reply word carries sine in the high 16 bits and cosine in the low 16 bits,
                // each sign-extended through short. For example, 0xFFFF0001 gives sin -1 and cos
                // 1.
                short parsedSin = (short)((sinCos >> 16) & 0xFFFF); // Extract the upper 16 bits as signed
                short parsedCos = (short)(sinCos & 0xFFFF);         // Extract the lower 16 bits as signed

                sin = parsedSin;
                cos = parsedCos;

                return true;
            }

            return false;
        }

        public double GetTemperature()
        {
            int received = 0;
            // The success flag is ignored. On failure, received stays -1, and the result below
            // becomes 25 - 1/256, about 24.996, rather than an error.
            SendRequestAndParseResponse(REQUEST_READ_VARIABLE, new byte[] { PAYLOAD_TEMPERATURE }, out received);
            double temperature = 0;
            // Treats the value as a 16-bit two's-complement number. Anything at 32768 or above is
            // negative, so 0xFF00 (65280) becomes -256.
            if (received >= 32768)
            {
                temperature = received - Math.Pow(2, 16);
            }
            else
            {
                temperature = received;
            }
            // The value counts 1/256 steps around 25. For example, -256 gives 24.0 and 512 gives
            // 27.0.
            return 25.0 + temperature / 256.0;
        }

        public int GetReverseRotation()
        {
            return reverseRotationStatus;
        }

        public bool SetReverseRotation(int reverseRotation)
        {
            // Stores the value only in this object and sends nothing to the device. Any int is
            // accepted, and the method always returns true.
            reverseRotationStatus = reverseRotation;
            return true;
        }

        #endregion GetFunctions

        public int BytesToRead()
        {
            if (connection == null)
            {
                throw new InvalidOperationException("No connection established.");
            }
            // Pass-through to the connection, used alongside ReadExistingBytes for data that
            // arrives without a matching request, such as the IMU stream.
            return connection.BytesToRead();
        }

        public byte[] ReadExistingBytes(int desiredLength)
        {
            if (connection == null)
            {
                throw new InvalidOperationException("No connection established.");
            }
            return connection.ReadExistingBytes(desiredLength);
        }

        public bool IsCommunicationEstablished()
        {
            if (connection == null)
            {
                return false;
            }

            // Try to get the firmware version.
            string fw = GetFwVersionAsStr();
            // A failed firmware read yields "0.0" from GetFwVersionAsStr, so this check is what
            // turns a silent device into false. The other conditions only reject empty or fixed
            // strings.
            if (fw == null || fw.Length == 0 || fw == "Unknown" || fw == "0.0")
            {
                return false;
            }
            
            return true;
        }

        /// <summary>
        /// Can not acquire any data from the encoder.
        /// Maybe it's connected but it's not alive (not sending any data).
        /// </summary>
        /// <returns></returns>
        public bool IsCommunicationAlive()
        {
            // Constant result: the device is never queried here.
            return false;
        }

        /// <summary>
        /// No data available about the sensor positions.
		/// Not necessary since we can read the value from hardware.
        /// </summary>
        public List<PositionPointModel> GetPositionsPointList()
        {
            // Always returns a new empty list, so callers can iterate without a null check.
            return new List<PositionPointModel>();
        }
		
		/// <summary>
		/// Makes one send and one receive with no retry loop, unlike the
		/// SendRequestAndParseResponse overloads. A short reply, a mismatched id or any exception
		/// during receive gives false with values left empty.
		/// </summary>
		public bool ReadParameters(ushort startAddress, ushort length, out List<int> values)
        {
            values = new List<int>();
            
            if (connection == null)
            {
                throw new InvalidOperationException("No connection established.");
            }

            // Create the request packet with start address and length
            byte[] requestData = new byte[4];
            // Address and count are each sent high byte first. For example, address 0x0226 with
            // count 1 becomes 02 26 00 01.
            requestData[0] = (byte)(startAddress >> 8);   // High byte of address
            requestData[1] = (byte)(startAddress & 0xFF); // Low byte of address
            requestData[2] = (byte)(length >> 8);         // High byte of length
            requestData[3] = (byte)(length & 0xFF);       // Low byte of length

            // Send the request
            connection.SendRequest(REQUEST_READ_PARAMETERS, requestData);

            // Give the device a moment to process and respond
            System.Threading.Thread.Sleep(20);

            // Requires the whole payload: count times 4 bytes after the 5-byte prefix. For a count
            // of 2, the packet must be at least 13 bytes long, or nothing is added and false is
            // returned.
            try 
            {
                // Read the response packet
                byte[] responsePacket = connection.ReceivePacket();
                
                // Basic validation of the response packet
                if (responsePacket.Length >= 6 && 
                    responsePacket[4] == REQUEST_READ_PARAMETERS)
                {
                    // Calculate how many bytes should be in the payload (4 bytes per 32-bit value)
                    int expectedPayloadLength = length * sizeof(int);
                    
                    // Ensure there's enough data in the packet for the expected payload
                    if (responsePacket.Length >= 5 + expectedPayloadLength)
                    {
                        // Parse each 32-bit value
                        for (int i = 0; i < length; i++)
                        {
                            // Each value is 4 bytes (MSB first)
                            int offset = 5 + (i * 4);
                            // Rebuilds each word most significant byte first. For example, bytes
                            // 00 00 01 2C give 300, and a top byte of 0x80 or more gives a
                            // negative int.
                            int value = (responsePacket[offset] << 24) |
                                       (responsePacket[offset + 1] << 16) |
                                       (responsePacket[offset + 2] << 8) |
                                       responsePacket[offset + 3];
                            
                            values.Add(value);
                        }
                        
                        return true;
                    }
                }
            }
            catch (Exception)
            {
                // Catch any timeouts or other issues during receive and return false instead of throwing an exception
            }
            
            return false;
        }

        /// <summary>
        /// Writing a single parameter is not supported.
        /// </summary>
        /// <param name="parameterId">The parameter to write to.</param>
        /// <param name="value">The value to write.</param>
        /// <returns>Always false.</returns>
        public bool WriteParameter(byte parameterId, int value)
        {
            return false;
        }

        /// <summary>
        /// Payload length is 4 + 4 × Count. The count is cast to ushort, so it is meant for fewer
        /// than 65536 values, and an empty or null list throws before anything is sent.
        /// </summary>
        public bool WriteParameters(ushort startAddress, List<int> values)
        {
            if (connection == null)
            {
                throw new InvalidOperationException("No connection established.");
            }

            if (values == null || values.Count == 0)
            {
                throw new ArgumentException("No values provided for writing.");
            }

            // Calculate the payload length (number of values)
            ushort length = (ushort)values.Count;

            // Allocate payload: 2 bytes (start address) + 2 bytes (length) + 4 bytes per value
            byte[] payload = new byte[4 + (length * 4)];

            // Populate payload with start address and length
            payload[0] = (byte)(startAddress >> 8); 
            payload[1] = (byte)(startAddress & 0xFF);
            payload[2] = (byte)(length >> 8);
            payload[3] = (byte)(length & 0xFF);

            // Convert each int to 4 bytes and append to the payload
            for (int i = 0; i < length; i++)
            {
                int index = 4 + (i * 4);
                int value = values[i];

                // Each value goes out most significant byte first. For example, address 0x0204
                // with values {1} produces 02 04 00 01 00 00 00 01.
                payload[index] = (byte)(value >> 24);     // MSB
                payload[index + 1] = (byte)(value >> 16);
                payload[index + 2] = (byte)(value >> 8);
                payload[index + 3] = (byte)(value);       // LSB
            }

            // Parse the returned status or value
            int parsedStatus;
            // Success means a reply echoing REQUEST_WRITE_PARAMETERS arrived within the retry
            // window, and the parsed status value is not examined.
            return SendRequestAndParseResponse(REQUEST_WRITE_PARAMETERS, payload, out parsedStatus);
        }

        /// <summary>
        /// Returns Success only when the reply carries at least `length` bytes after the 5-byte
        /// prefix. Exceptions and short or mismatched replies become Failed with an empty buffer.
        /// </summary>
        public ExecutionResult ReadBuffer(ushort bufferId, ushort startAddress, ushort length, out byte[] bufferData)
        {
            bufferData = Array.Empty<byte>();
            
            if (connection == null)
            {
                throw new InvalidOperationException("No connection established.");
            }

            if (length == 0)
            {
                throw new ArgumentException("Length must be greater than zero.");
            }

            // Payload: [BufferID (2 bytes)] [Start Address (2 bytes)] [Length (2 bytes)]
            byte[] payload = new byte[7];
            // Buffer id, start address and length are each sent high byte first. The array has 7
            // bytes, and the seventh is never assigned, so it goes out as 0.
            payload[0] = (byte)(bufferId >> 8);   // High byte of Buffer ID
            payload[1] = (byte)(bufferId & 0xFF); // Low byte of Buffer ID
            payload[2] = (byte)(startAddress >> 8); // High byte of Start Address
            payload[3] = (byte)(startAddress & 0xFF); // Low byte of Start Address
            payload[4] = (byte)(length >> 8);  // High byte of Length
            payload[5] = (byte)(length & 0xFF); // Low byte of Length

            // Send the request
            connection.SendRequest(REQUEST_READ_BUFFER, payload);
            // Unlike the retrying readers, this makes a single ReceiveLargePacket call sized by
            // `length`, after a 10 ms pause.
            System.Threading.Thread.Sleep(10); // Give device time to respond

            try 
            {
                // Receive the response packet with the expected buffer size
                byte[] responsePacket = connection.ReceiveLargePacket(length);
                
                // Basic validation of response
                if (responsePacket.Length >= 5 + length && 
                    responsePacket[4] == REQUEST_READ_BUFFER)
                {
                    // Extract the buffer data from the response
                    bufferData = new byte[length];
                    // Copies exactly `length` bytes starting at byte 5, so any trailing bytes in
                    // the packet are not part of the result.
                    Array.Copy(responsePacket, 5, bufferData, 0, length);
                    return ExecutionResult.Success;
                }
            }
            catch (Exception)
            {
                // Catch exceptions during communication
            }
            
            return ExecutionResult.Failed;
        }

        public bool GetAbsolutePosition(out float absolutePosition)
        {
            // Uses the float overload, so the position is bytes 5 to 8 read as a big-endian float
            // and is -1 if the read fails.
            return SendRequestAndParseResponse(REQUEST_READ_VARIABLE, new byte[] { PAYLOAD_ABSOLUTE_POSITION }, out absolutePosition, 300);
        }

        /// <summary>
        /// Same decoding as the int-out overload above, but it returns the short values directly.
        /// </summary>
        public bool GetSinCos(out short sin, out short cos)
        {
            sin = 0;
            cos = 0;

            int sinCos;
            if( !SendRequestAndParseResponse(REQUEST_READ_VARIABLE, new byte[] { PAYLOAD_SIN_COS }, out sinCos))
            {
                return false;
            }

            sin = (short)((sinCos >> 16) & 0xFFFF); // Extract the upper 16 bits as signed
            cos = (short)(sinCos & 0xFFFF);         // Extract the lower 16 bits as signed
            return true;
        }

        public bool GetFinePotentiometerValue(out int potentiometerValue)
        {
            // Both potentiometer reads use the int overload, so a 4-byte reply is taken as a
            // big-endian word and a shorter one gives just byte 5.
            return SendRequestAndParseResponse(REQUEST_READ_VARIABLE, new byte[] { PAYLOAD_FINE_POTENTIOMETER_VALUE }, out potentiometerValue);
        }

        public bool GetCoarsePotentiometerValue(out int potentiometerValue)
        {
            return SendRequestAndParseResponse(REQUEST_READ_VARIABLE, new byte[] { PAYLOAD_COARSE_POTENTIOMETER_VALUE }, out potentiometerValue);
        }

        public bool GetElectricalAngle(out double electricalAngle)
        {
            electricalAngle = 0;

            float parsedAngle;
            // Reads a float and widens it to double. On failure the out value stays 0.
            if(SendRequestAndParseResponse(REQUEST_READ_VARIABLE, new byte[] { PAYLOAD_ELECTRICAL_ANGLE }, out parsedAngle, 300))
            {
                electricalAngle = parsedAngle;
                return true;
            }

            return false;
        }

        public bool GetFirmwareVersion(out int fwVersion, out int fwRevision)
        {
            if (connection == null)
            {
                throw new InvalidOperationException("No connection established.");
            }

            fwVersion = 0;
            fwRevision = 0;

            int fw;
            // GET_VERSION has an empty payload, and the int overload packs reply bytes 5 and 6 as
            // major << 8 | minor.
            if(!SendRequestAndParseResponse(REQUEST_GET_VERSION, Array.Empty<byte>(), out fw ))
            {
                return false;
            }

            // Splits the packed value again. For example, 0x7803 gives version 120 and revision 3.
            fwVersion = fw >> 8;
            fwRevision = fw & 0xFF; // Extract the lower 8 bits as fwRevision

            return true;
        }

        public ExecutionResult StartFpgaBurning()
        {
            // The ExecutionResult wrappers turn the bool from ExecuteCommand into Success or
            // Failed and add no checks of their own.
            if(!ExecuteCommand(PAYLOAD_START_FPGA_BURNING ))
            {
                return ExecutionResult.Failed;
            }

            return ExecutionResult.Success;
        }

        public ExecutionResult StopFpgaBurning()
        {
            if( !ExecuteCommand(PAYLOAD_STOP_FPGA_BURNING) )
            {
                return ExecutionResult.Failed;
            }

            return ExecutionResult.Success;
        }

        public bool SwitchToFineMode()
        {
            return ExecuteCommand(PAYLOAD_SWITCH_TO_FINE);
        }

        public bool SwitchToCoarseMode()
        {
            return ExecuteCommand(PAYLOAD_SWITCH_TO_COARSE);
        }

        public bool SoftwareReset()
        {
            return ExecuteCommand(PAYLOAD_SW_RESET);
        }

        public bool SwitchToBootloader()
        {
            return ExecuteCommand(PAYLOAD_SWITCH_TO_BL);
        }

        /// <summary>
        /// Reports success without sending anything.
        /// </summary>
        public bool SwitchToNCP()
        {
            return true;
        }

        public bool SwitchToSSI()
        {
            // Writes protocol 0 to ENCODER_PROTOCOL through SetProtocol.
            return SetProtocol((int)ProtocolType.SSI);
        }

        public bool SaveParamsToFlash()
        {
            // Same command byte as SaveToFlash, but sent through the retrying int overload.
            return ExecuteCommand(PAYLOAD_SAVE_PARAMS_TO_FLASH);
        }

        /// <summary>
        /// The potentiometer click and EEPROM-save methods each send one command byte and report
        /// only whether the echoing reply arrived.
        /// </summary>
        public bool FinePotentiometerClickUp()
        {
            return ExecuteCommand(PAYLOAD_FINE_POTENTIOMETER_CLICK_UP);
        }

        public bool FinePotentiometerClickDown()
        {
            return ExecuteCommand(PAYLOAD_FINE_POTENTIOMETER_CLICK_DOWN);
        }

        public bool FinePotentiometerSaveToEeprom()
        {
            return ExecuteCommand(PAYLOAD_FINE_POTENTIOMETER_SAVE_TO_EEPROM);
        }

        public bool CoarsePotentiometerClickUp()
        {
            return ExecuteCommand(PAYLOAD_COARSE_POTENTIOMETER_CLICK_UP);
        }

        public bool CoarsePotentiometerClickDown()
        {
            return ExecuteCommand(PAYLOAD_COARSE_POTENTIOMETER_CLICK_DOWN);
        }

        public bool CoarsePotentiometerSaveToEeprom()
        {
            return ExecuteCommand(PAYLOAD_COARSE_POTENTIOMETER_SAVE_TO_EEPROM);
        }

        public ExecutionResult SaveErrorMap()
        {
            // Like the FPGA wrappers, this only maps the command's bool result onto
            // ExecutionResult.
            if (!ExecuteCommand(PAYLOAD_SAVE_ERROR_MAP))
            {
                return ExecutionResult.Failed;
            }

            return ExecutionResult.Success;
        }

        public ExecutionResult StartAdcDump()
        {
            if (!ExecuteCommand(PAYLOAD_START_ADC_DUMP))
            {
                return ExecutionResult.Failed;
            }

            return ExecutionResult.Success;
        }

        /// <summary>
        /// Null or empty data throws before anything is sent. Otherwise the image goes out in a
        /// single REQUEST_BURN_FPGA packet with one zero byte appended.
        /// </summary>
        public bool BurnFpga(byte[] dataToBurn)
        {
            if (dataToBurn == null || dataToBurn.Length == 0)
            {
                throw new ArgumentException("Data to burn cannot be null or empty.");
            }

            // Create a new array with the size increased by 1
            byte[] extendedData = new byte[dataToBurn.Length + 1];

            // Copy the existing data into the new array
            Buffer.BlockCopy(dataToBurn, 0, extendedData, 0, dataToBurn.Length);

            // Append the last byte with a value of 0
            extendedData[extendedData.Length - 1] = 0;

            // Send the data
            int response;           
            // The parsed reply is discarded, and success means a reply echoing REQUEST_BURN_FPGA
            // arrived.
            return SendRequestAndParseResponse(REQUEST_BURN_FPGA, extendedData, out response);
        }

        // Private methods for communication

        /// <summary>
        /// Sends a command to the NCP and returns whether the command was successful
        /// </summary>
        private bool ExecuteCommand(byte command)
        {
            int response;
            // Every command goes through the int overload, so each one waits for an echoing reply
            // under its retry rules.
            return SendRequestAndParseResponse(REQUEST_EXECUTE_COMMAND, new byte[] { command }, out response);
        }

        #region Send request - get the answer - parse it for the interface - return it

        /// <summary>
        /// Sends a request to the NCP and parses the response into an integer
        /// </summary>
        private bool SendRequestAndParseResponse(byte request, byte[] payload, out int parsedValue)
        {
            // -1 remains in the out value on any failure path, which callers such as
            // GetTemperature then use as data.
            parsedValue = -1;

            if (connection == null)
            {
                throw new InvalidOperationException("No connection established.");
            }

            // The request is sent once. Retries below repeat only the receive and never resend.
            connection.SendRequest(request, payload);
            System.Diagnostics.Stopwatch stopWatch = System.Diagnostics.Stopwatch.StartNew();
            int retries = 0;
            byte[]? responsePacket = null;

            // Both branches run the same loop. Inside the first one, request is REQUEST_BURN_FPGA,
            // so comparing with that constant is the same as comparing with request.
            if(request == REQUEST_BURN_FPGA)
            {
                // Retry the communication until success or reach maximum retries
                while (stopWatch.ElapsedMilliseconds < 500 || retries < 3
                    )
                {
                    try
                    {
                        responsePacket = connection.ReceivePacket();

                        // Check if response matches what we expect
                        if (responsePacket != null && responsePacket.Length >= 6 &&
                            responsePacket[4] == REQUEST_BURN_FPGA)
                        {
                            break; // Success!
                        }

                        Thread.Sleep(15); // Wait before retry
                        retries++;
                    }
                    catch
                    {
                        // Retry after a failure
                        Thread.Sleep(1);
                        retries++;
                    }
                }
            }
            else
            {
                // The loop continues while either condition holds, so without a match it ends only
                // once at least 500 ms have passed and at least 3 attempts have failed. A
                // non-matching packet costs 15 ms, and an exception costs 1 ms.
                while (stopWatch.ElapsedMilliseconds < 500 || retries < 3)
                {
                    try
                    {
                        responsePacket = connection.ReceivePacket();
                        if(responsePacket != null && responsePacket.Length >= 6 && responsePacket[4] == request)
                        {
                            break;
                        }

                        Thread.Sleep(15);
                        retries++;
                    }
                    catch
                    {
                        Thread.Sleep(1);
                        retries++;
                    }
                }
            }

            // Checks the last packet received again, because the loop can also end without a match
            // when its time and retry limits run out.
            if (responsePacket == null || responsePacket.Length < 6 || responsePacket[4] != request)
            {
                return false;
            }

            // A version reply of 7 bytes or more packs two bytes. For example, 5 and 2 give
            // 0x0502.
            if (request == REQUEST_GET_VERSION && responsePacket.Length >= 7)
            {
                int majorVersion = responsePacket[5];
                int minorVersion = responsePacket[6];
                parsedValue = (majorVersion << 8) | minorVersion; // Combine 2 bytes into a 16-bit int
            }
            else if (responsePacket.Length >= 10)
            {
                // Replies of 10 bytes or more give a big-endian word from bytes 5 to 8.
                parsedValue = (responsePacket[5] << 24) |
                              (responsePacket[6] << 16) |
                              (responsePacket[7] << 8) |
                              responsePacket[8];
            }
            else
            {
                // Replies of 6 to 9 bytes yield only byte 5, in the range 0 to 255.
                parsedValue = responsePacket[5];
            }

            return true;
        }

        /// <summary>
        /// Sends a request to the NCP and parses the response into a float
        /// </summary>
        private bool SendRequestAndParseResponse(byte request, byte[] payload, out float parsedValue, int timeoutMs = 300)
        {
            // The timeout argument is not used in the body. This overload makes one receive
            // attempt with no stopwatch or retry loop.
            parsedValue = -1f;

            if (connection == null)
            {
                throw new InvalidOperationException("No connection established.");
            }

            // Send the request
            connection.SendRequest(request, payload);

            // Every exception is caught and printed to the console, so callers only ever see
            // false, never the exception.
            try
            {
                // Receive the response
                byte[] responsePacket = connection.ReceivePacket();

                // Check the packet format and parse the response
                if (responsePacket.Length >= 6 && responsePacket[4] == request)
                {
                    if (request == REQUEST_GET_VERSION && responsePacket.Length >= 7)
                    {
                        int majorVersion = responsePacket[5];
                        int minorVersion = responsePacket[6];
                        parsedValue = (majorVersion << 8) | minorVersion;
                    }
                    else if (responsePacket.Length >= 9)
                    {
                        // Extract 4 bytes as a float
                        byte[] floatBytes = new byte[4];
                        Array.Copy(responsePacket, 5, floatBytes, 0, 4);
                        // The bytes are reversed before BitConverter, which turns the big-endian
                        // wire order into host order on a little-endian machine.
                        Array.Reverse(floatBytes);

                        parsedValue = BitConverter.ToSingle(floatBytes, 0);
                    }
                    else if (responsePacket.Length >= 6)
                    {
                        // A 6-to-8-byte reply gives byte 5 as a float, for example 42.0.
                        parsedValue = responsePacket[5];
                    }

                    return true;
                }
            }
            catch (TimeoutException)
            {
                // Only console output; no state changes, and the method falls through to return
                // false.
                Console.WriteLine("Timeout waiting for response.");
            }
            catch (Exception ex)
            {
                Console.WriteLine($"Error in SendRequestAndParseResponse: {ex.Message}");
            }

            return false;
        }

        /// <summary>
        /// Sends a request to the NCP and parses the response into a string
        /// </summary>
        private bool SendRequestAndParseResponse(byte request, byte[] payload, out string parsedValue)
        {
            // Empty string is the failure value, and the guard below throws rather than returning
            // it when the connection is missing.
            parsedValue = "";

            if (connection == null)
            {
                throw new InvalidOperationException("No connection established.");
            }

            connection.SendRequest(request, payload);

            // Uses the same rule as the int overload: keep receiving until a packet echoes the
            // request, or until both 500 ms and 3 attempts have passed.
            System.Diagnostics.Stopwatch stopWatch = System.Diagnostics.Stopwatch.StartNew();
            int retries = 0;
            byte[]? responsePacket = null;

            // Retry the communication until success or reach maximum retries
            while (stopWatch.ElapsedMilliseconds < 500 || retries < 3)
            {
                try
                {
                    responsePacket = connection.ReceivePacket();

                    // Check if response matches what we expect
                    if (responsePacket != null && responsePacket.Length >= 6 &&
                        responsePacket[4] == request)
                    {
                        break; // Success!
                    }

                    Thread.Sleep(15); // Wait before retry
                    retries++;
                }
                catch
                {
                    // Retry after a failure
                    Thread.Sleep(1);
                    retries++;
                }
            }

            // The last packet received is checked again, because the loop also ends without a
            // match.
            if (responsePacket == null || responsePacket.Length < 6 || responsePacket[4] != request)
            {
                return false;
            }

            // The string payload starts after the response type (Request & 0x7F) and runs until the second-to-last byte (Checksum1)
            int stringLength = responsePacket.Length - 2 - 5;
            // Takes everything between the 5-byte prefix and the final 2 bytes. For example, a
            // 31-byte reply gives 24 string bytes, which is the six-word catalog field.
            byte[] stringBytes = new byte[stringLength];
            for (int i = 0; i < stringLength; i++)
            {
                stringBytes[i] = responsePacket[i + 5];
            }

            // Leading NULs are trimmed here, which strips the zero fill that SetCatalogNumber
            // writes ahead of the text. Trailing bytes are not trimmed.
            string tempString = Encoding.ASCII.GetString(stringBytes);

            // Remove any leading null characters
            parsedValue = tempString.TrimStart('\0');
            return true;
        }

        /// <summary>
        /// Sends a request to the NCP
        /// </summary>
        private bool SendRequestAndReturn(byte request, byte[] payload)
        {
            // Sends and returns true without reading any reply, for streams or commands whose
            // answer is not awaited.
            if (connection == null)
            {
                throw new InvalidOperationException("No connection established.");
            }

            connection.SendRequest(request, payload);
            return true;
        }


        /// <summary>
        /// Sends a request to the NCP and does not parse the response
        /// </summary>
        private bool SendRequestOnly(byte request, byte[] payload)
        {
            if (connection == null)
            {
                throw new InvalidOperationException("No connection established.");
            }

            // Uses the same receive loop as the string overload, but success depends only on
            // whether a packet echoing the request arrived, and the reply content is discarded.
            connection.SendRequest(request, payload);

            System.Diagnostics.Stopwatch stopWatch = System.Diagnostics.Stopwatch.StartNew();
            int retries = 0;
            byte[]? responsePacket = null;

            // Retry the communication until success or reach maximum retries
            while (stopWatch.ElapsedMilliseconds < 500 || retries < 3)
            {
                try
                {
                    responsePacket = connection.ReceivePacket();

                    // Check if response matches what we expect
                    if (responsePacket != null && responsePacket.Length >= 6 &&
                        responsePacket[4] == request)
                    {
                        break; // Success!
                    }

                    Thread.Sleep(15); // Wait before retry
                    retries++;
                }
                catch
                {
                    // Retry after a failure
                    Thread.Sleep(1);
                    retries++;
                }
            }

            if (responsePacket == null || responsePacket.Length < 6 || responsePacket[4] != request)
            {
                return false;
            }

            // Reached only after a matching reply, so true means acknowledged rather than merely
            // sent.
            return true;
        }

        #endregion Send request - get the answer - parse it for the interface - return it

        #region util functions
        /// <summary>
        /// Converts string to hex string.
        /// </summary>
        private string StringToHex(string input)
        {
            // Each character becomes its code in uppercase hex, with at least two digits. For
            // example, "A1" becomes "4131", and a character above 0xFF gives three or four digits.
            StringBuilder hexString = new StringBuilder();
            foreach (char c in input)
            {
                hexString.Append(((int)c).ToString("X2"));
            }
            return hexString.ToString();
        }

        /// <summary>
        /// Converts an integer to a 4-byte hex representation.
        /// </summary>
        private byte[] ConvertIntToHexByteArray(int num)
        {
            // X8 always produces eight digits for an int, including negatives in two's complement,
            // so the result is 4 bytes. For example, 1234 becomes "000004D2" and then {00, 00, 04,
            // D2}.
            string hexString = $"{num:X8}";
            if (hexString.Length % 2 != 0)
            {
                // Pad with a leading zero to ensure even length
                hexString = "0" + hexString;
            }

            int length = hexString.Length;
            byte[] byteArray = new byte[length / 2];
            int index = 0;

            for (int i = 0; i < length; i += 2)
            {
                string pair = hexString.Substring(i, 2);
                byteArray[index] = Convert.ToByte(pair, 16);
                index++;
            }

            return byteArray;
        }

        /// <summary>
        /// Converts a string to its hex byte array.
        /// </summary>
        private byte[] ConvertStringToHexByteArray(string str)
        {
            // An odd digit count, which only a character with a three-digit code can cause, is
            // fixed by a leading zero. That shifts every later byte boundary for such input.
            string hexString = StringToHex(str);
            if (hexString.Length % 2 != 0)
            {
                // Pad with a leading zero to ensure even length
                hexString = "0" + hexString;
            }

            int length = hexString.Length;
            byte[] byteArray = new byte[length / 2];
            int index = 0;

            for (int i = 0; i < length; i += 2)
            {
                string pair = hexString.Substring(i, 2);
                byteArray[index] = Convert.ToByte(pair, 16);
                index++;
            }

            return byteArray;
        }
        #endregion util functions

        #region get and set from ReadParameters

        /// <summary>
        /// Reads a single parameter value as an integer
        /// </summary>
        private int GetParameterAsInt(ushort address)
        {
            List<int> values;
            // Throws InvalidOperationException rather than returning a default, so callers of the
            // offset getters must handle failure.
            if (ReadParameters(address, 1, out values) && values.Count > 0)
            {
                return values[0];
            }
            throw new InvalidOperationException($"Failed to read INT parameter at address {address}");
        }

        /// <summary>
        /// Reads a single parameter value as a float
        /// </summary>
        private float GetParameterAsFloat(ushort address)
        {
            List<int> values;
            if (ReadParameters(address, 1, out values) && values.Count > 0)
            {
                // Rebuilds the float from the word's bits. Round-tripping through host-order bytes
                // gives a float whose bit pattern equals the int, for example 0x3F800000 becomes
                // 1.0f.
                return BitConverter.ToSingle(BitConverter.GetBytes(values[0]), 0);
            }
            throw new InvalidOperationException($"Failed to read FLOAT parameter at address {address}");
        }

        /// <summary>
        /// Reads a double parameter value (takes two 32-bit values)
        /// </summary>
        private double GetParameterAsDouble(ushort address)
        {
            List<int> values;
            // Needs two consecutive words. On a little-endian host, values[0] becomes the low 32
            // bits and values[1] the high 32 bits of the IEEE double.
            if (ReadParameters(address, 2, out values) && values.Count >= 2)
            {
                // Combine two 32-bit values into a double
                byte[] doubleBytes = new byte[8];
                Array.Copy(BitConverter.GetBytes(values[0]), 0, doubleBytes, 0, 4);
                Array.Copy(BitConverter.GetBytes(values[1]), 0, doubleBytes, 4, 4);
                return BitConverter.ToDouble(doubleBytes, 0);
            }
            throw new InvalidOperationException($"Failed to read DOUBLE parameter at address {address}");
        }

        /// <summary>
        /// Gets the Fine Sine Offset parameter
        /// </summary>
        public int GetFineSineOffset()
        {
            // The four offset getters each read one word at their address and throw
            // InvalidOperationException if the read fails.
            return GetParameterAsInt(ParameterAddress.FINE_SINE_OFFSET);
        }

        /// <summary>
        /// Gets the Fine Cosine Offset parameter
        /// </summary>
        public int GetFineCosineOffset()
        {
            return GetParameterAsInt(ParameterAddress.FINE_COSINE_OFFSET);
        }

        /// <summary>
        /// Gets the Coarse Sine Offset parameter
        /// </summary>
        public int GetCoarseSineOffset()
        {
            return GetParameterAsInt(ParameterAddress.COARSE_SINE_OFFSET);
        }

        /// <summary>
        /// Gets the Coarse Cosine Offset parameter
        /// </summary>
        public int GetCoarseCosineOffset()
        {
            return GetParameterAsInt(ParameterAddress.COARSE_COSINE_OFFSET);
        }

        /// <summary>
        /// Gets the Encoder CAA parameter
        /// </summary>
        public float GetEncoderCAA()
        {
            // The float getters read one word and reinterpret its bits as a float, rather than
            // converting the integer value.
            return GetParameterAsFloat(ParameterAddress.ENCODER_CAA);
        }
        
        /// <summary>
        /// Gets the Fine Phase parameter
        /// </summary>
        public float GetFinePhase()
        {
            return GetParameterAsFloat(ParameterAddress.FINE_PHASE);
        }

        /// <summary>
        /// Gets the Notch Filter A parameter
        /// </summary>
        public double GetNotchFilterA()
        {
            // The notch filter getters read two words. NOTCH_FILTER_A and NOTCH_FILTER_B are 2
            // addresses apart, which leaves room for that two-word value.
            return GetParameterAsDouble(ParameterAddress.NOTCH_FILTER_A);
        }

        /// <summary>
        /// Gets the Notch Filter B parameter
        /// </summary>
        public double GetNotchFilterB()
        {
            return GetParameterAsDouble(ParameterAddress.NOTCH_FILTER_B);
        }

        /// <summary>
        /// Sets the Fine Sine Offset parameter
        /// </summary>
        public bool SetFineSineOffset(int offset)
        {
            // Each setter writes one word through WriteParameters, so it throws if there is no
            // connection, and true means only that the write was acknowledged.
            return WriteParameters(ParameterAddress.FINE_SINE_OFFSET, new List<int> { offset });
        }

        /// <summary>
        /// Sets the Fine Cosine Offset parameter
        /// </summary>
        public bool SetFineCosineOffset(int offset)
        {
            return WriteParameters(ParameterAddress.FINE_COSINE_OFFSET, new List<int> { offset });
        }

        /// <summary>
        /// Sets the Coarse Sine Offset parameter
        /// </summary>
        public bool SetCoarseSineOffset(int offset)
        {
            return WriteParameters(ParameterAddress.COARSE_SINE_OFFSET, new List<int> { offset });
        }

        /// <summary>
        /// Sets the Coarse Cosine Offset parameter
        /// </summary>
        public bool SetCoarseCosineOffset(int offset)
        {
            return WriteParameters(ParameterAddress.COARSE_COSINE_OFFSET, new List<int> { offset });
        }

        #endregion get and set from ReadParameters

        /// <summary>
        /// Safe to call repeatedly because the field is nulled, and a later Connect creates a fresh
        /// connection.
        /// </summary>
        public void Dispose()
        {
            connection?.Dispose();
            connection = null;
        }

        public AutoCalibrationDto RunCalibrationStep(AutoCalibrationStateEnums step)
        {
            // The calibration and jitter members all return null without contacting the device, so
            // callers must check for null before use.
            return null;
        }

        public AutoCalibrationDto GetJitter()
        {
            return null;
        }

        public AutoCalibrationDto GetFineJitter()
        {
            return null;
        }

        public AutoCalibrationDto GetMediumJitter()
        {
            return null;
        }

        public AutoCalibrationDto GetCoarseJitter()
        {
            return null;
        }

        public AutoCalibrationDto GetOffsets()
        {
            return null;
        }

        public AutoCalibrationDto GetFineOffsets()
        {
            return null;
        }

        public AutoCalibrationDto GetMediumOffsets()
        {
            return null;
        }

        public AutoCalibrationDto GetCoarseOffsets()
        {
            return null;
        }

        public AutoCalibrationDto GetAmplitudeCalibration()
        {
            return null;
        }

        public AutoCalibrationDto GetFineAmplitudeCalibration()
        {
            return null;
        }

        public AutoCalibrationDto GetMediumAmplitudeCalibration()
        {
            return null;
        }

        public AutoCalibrationDto GetCoarseAmplitudeCalibration()
        {
            return null;
        }

        /// <summary>
        /// Gets a list of offset values in the sensor.
		//  There is no function for getting this data and show it in the interface.
        /// </summary>
        public List<ParameterModel> GetOffsetsList()
        {
            // Both list getters return new empty lists.
            return new List<ParameterModel>();
        }

        /// <summary>
        /// Gets a list of caa maa counts.
		// There is no function for getting this data and show it in the interface.
        /// </summary>
        public List<ParameterModel> GetCaaMaaList()
        {
            return new List<ParameterModel>();
        }

        public void FlushInputBuffer()
        {
            if (connection == null)
            {
                throw new InvalidOperationException("No connection established.");
            }

            // Discards pending input on the connection, for example leftovers from fire-and-forget
            // requests, before a new exchange.
            connection.FlushInputBuffer();
        }

        // Address Constants for use with ReadParameters and WriteParameters
        public static class ParameterAddress
        {
            // Basic Configuration (0-xxx)
            public const ushort EXCITATION_FREQ = 0x0000;
            
            // Notch Filter (10-19)
            public const ushort NOTCH_FILTER_ENABLE = 0x000A;
            public const ushort NOTCH_FILTER_WIDTH = 0x000B;
            public const ushort NOTCH_FILTER_GAIN = 0x000C;
            /// <summary>
            /// NOTCH_FILTER_A at 13 and NOTCH_FILTER_B at 15 leave address 14 between them,
            /// matching the two-word values read by GetParameterAsDouble.
            /// </summary>
            public const ushort NOTCH_FILTER_A = 0x000D;
            public const ushort NOTCH_FILTER_B = 0x000F;
            
            // Latency Control (50-59)
            public const ushort LATENCY_ENABLE = 0x0032;
            public const ushort LATENCY_SSI = 0x0033;
            public const ushort LATENCY_AQB = 0x0034;
            public const ushort LATENCY_CONSTANT_DELAY = 0x0035;
            
            // ADC Slicer (80-99)
            public const ushort ADC_IGNORE_UP_TO = 0x0050;
            public const ushort ADC_TAKE_UP_TO = 0x0051;
            
            // Position Low Pass Filter 1 (100-117)
            public const ushort POSITION_LPF_1_ENABLE = 0x0064;
            public const ushort POSITION_LPF_1_TYPE = 0x0065;
            public const ushort POSITION_LPF_1_DESIGN = 0x0066;
            public const ushort POSITION_LPF_1_PASS_1 = 0x0067;
            public const ushort POSITION_LPF_1_STOP_1 = 0x0068;
            public const ushort POSITION_LPF_1_PASS_2 = 0x0069;
            public const ushort POSITION_LPF_1_STOP_2 = 0x006A;
            public const ushort POSITION_LPF_1_PASS_RIPPLE = 0x006B;
            public const ushort POSITION_LPF_1_STOP_RIPPLE = 0x006C;
            public const ushort POSITION_LPF_2_ENABLE = 0x006D;
            public const ushort POSITION_LPF_2_TYPE = 0x006E;
            public const ushort POSITION_LPF_2_DESIGN = 0x006F;
            public const ushort POSITION_LPF_2_PASS_1 = 0x0070;
            public const ushort POSITION_LPF_2_STOP_1 = 0x0071;
            public const ushort POSITION_LPF_2_PASS_2 = 0x0072;
            public const ushort POSITION_LPF_2_STOP_2 = 0x0073;
            public const ushort POSITION_LPF_2_PASS_RIPPLE = 0x0074;
            public const ushort POSITION_LPF_2_STOP_RIPPLE = 0x0075;

            // Position Low Pass Filter Common (118-254)
            public const ushort POSITION_LPF_LENGTH = 0x0076;
            /// <summary>
            /// The coefficient addresses step by 2: A_0 at 119 plus 29 × 2 gives A_29 at 177, and
            /// B_0 starts at 179, so each coefficient spans two words.
            /// </summary>
            public const ushort POSITION_LPF_A_0 = 0x0077;  // 119
            public const ushort POSITION_LPF_A_29 = 0x00B1; // 177
            public const ushort POSITION_LPF_B_0 = 0x00B3;  // 179
            public const ushort POSITION_LPF_B_29 = 0x00ED; // 237
            
            // Velocity Low Pass Filter (300-429)
            public const ushort VELOCITY_LPF_ENABLE = 0x012C;
            public const ushort VELOCITY_LPF_TYPE = 0x012D;
            public const ushort VELOCITY_LPF_DESIGN = 0x012E;
            public const ushort VELOCITY_LPF_PASS_1 = 0x012F;
            public const ushort VELOCITY_LPF_STOP_1 = 0x0130;
            public const ushort VELOCITY_LPF_PASS_2 = 0x0131;
            public const ushort VELOCITY_LPF_STOP_2 = 0x0132;
            public const ushort VELOCITY_LPF_PASS_RIPPLE = 0x0133;
            public const ushort VELOCITY_LPF_STOP_RIPPLE = 0x0134;
            public const ushort VELOCITY_LPF_LENGTH = 0x0135;
            /// <summary>
            /// Uses the same two-word spacing as the position filter: 310 + 29 × 2 = 368 for A_29,
            /// and B_0 follows at 370.
            /// </summary>
            public const ushort VELOCITY_LPF_A_0 = 0x0136;  // 310
            public const ushort VELOCITY_LPF_A_29 = 0x0170; // 368
            public const ushort VELOCITY_LPF_B_0 = 0x0172;  // 370
            public const ushort VELOCITY_LPF_B_29 = 0x01AC; // 428
            
            // NM stage (500-599)
            public const ushort NM_EXCITATION_NUMBER = 0x01F4;
            public const ushort NM_EXCITATION_IGNORE_NUMBER = 0x01F5;
            public const ushort NM_ITERATION_NUMBER = 0x01F6;
            
            // EncoderInfo (500-599)
            public const ushort ENCODER_SERIAL_NUMBER = 0x01FE;
            /// <summary>
            /// These addresses match the literal payload headers used above: 0x01FE for the serial
            /// number, 0x01FF for SSI and BiSS resolution, 0x0200 for AqB resolution, 0x0202 for
            /// the AqB index, 0x0204 for the protocol, and 0x0206 for the catalog text.
            /// </summary>
            public const ushort ENCODER_SSI_RESOLUTION = 0x01FF;
            public const ushort ENCODER_AQB_RESOLUTION = 0x0200;
            public const ushort ENCODER_CAA = 0x0201;
            public const ushort ENCODER_AQB_INDEX = 0x0202;
            public const ushort ENCODER_AQB_MAX_FREQ = 0x0203;
            public const ushort ENCODER_PROTOCOL = 0x0204;
            public const ushort ENCODER_PCB_REVISION = 0x0205;
            public const ushort ENCODER_CAT = 0x0206;
            
            // FINE stage (550-699)
            public const ushort FINE_SINE_OFFSET = 0x0226;
            /// <summary>
            /// The sine and cosine offsets are adjacent single words, read and written by the
            /// getters and setters above.
            /// </summary>
            public const ushort FINE_COSINE_OFFSET = 0x0227;
            public const ushort FINE_ECR = 0x0228;
            public const ushort FINE_HARMONIC_LENGTH = 0x0229;
            public const ushort FINE_HARMONIC = 0x022A;
            /// <summary>
            /// FINE_HARMONIC at 554, FINE_PHASE at 574 and FINE_AMPLITUDE at 594 are each 20
            /// addresses apart. GetFinePhase reads only the first word at its address.
            /// </summary>
            public const ushort FINE_PHASE = 0x023E;
            public const ushort FINE_AMPLITUDE = 0x0252;
            
            // COARSE stage (700-800)
            public const ushort COARSE_SINE_OFFSET = 0x02BC;
            /// <summary>
            /// The coarse offsets mirror the fine pair one word apart, starting at 700.
            /// </summary>
            public const ushort COARSE_COSINE_OFFSET = 0x02BD;
            public const ushort COARSE_ECR = 0x02BE;
            public const ushort COARSE_HARMONIC_LENGTH = 0x02BF;
        }
    }
}
