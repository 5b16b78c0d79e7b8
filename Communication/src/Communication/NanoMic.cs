/*
 * Talks to a device over a shared serial port using framed requests and replies. Each exchange
 * builds a request with NanoMicCommandHeader, writes it, waits briefly, then reads a 7-byte reply
 * header and any data. Every exchange holds accessLock, so only one request per instance is in
 * flight at a time. NanoMicParameters splits parameter writes into runs of consecutive indices,
 * and the power setters follow each write with ApplyChanges. Integers on the wire are big-endian
 * and are byte-reversed on little-endian hosts.
 */
using SerialPortUSB;
using System;
using System.IO.Ports;

namespace Communication
{
    public class NanoMIC : IDisposable
    {
        /// <summary>
        /// Shared handle from SerialPortManager; disposing it only drops this instance's reference.
        /// </summary>
        private readonly ISerialPortHandle serialPortHandle;

        /// <summary>
        /// One builder is shared by all instances; it reads only its size fields, so it keeps no
        /// per-call state.
        /// </summary>
        private static NanoMicCommandHeader CommandBuilder = new NanoMicCommandHeader();

        /// <summary>
        /// Each value is the command byte placed in the frame.
        /// </summary>
        internal enum NanoMic_Commands
        {
            WriteParameters = 4,
            ReadParameters = 5,
            ApplyChanges = 6,
            ReadUUTPositionBuffer = 2,
            ReadSingleSample = 12,
        }

        /// <summary>
        /// Positional values 0 to 14 that match a reply's status byte; 0 means success.
        /// </summary>
        internal enum NanoMic_ReturnStatus
        {
            HOST_NCP_SUCCESS,
            HOST_NCP_ERROR_STATUS_COMMAND_TOO_LONG,
            HOST_NCP_ERROR_STATUS_TIMEOUT,
            HOST_NCP_ERROR_STATUS_RX_TX_BUSY,
            HOST_NCP_ERROR_STATUS_ILLEGAL_ADDRESS,
            HOST_NCP_ERROR_STATUS_WRONG_LENGTH,
            HOST_NCP_ERROR_STATUS_UNKNOWN_REQUEST,
            HOST_NCP_ERROR_STATUS_TOO_MUCH_SAMPLES,
            HOST_NCP_ERROR_STATUS_ILLEGAL_PARAMETER_VALUE,
            HOST_NCP_ERROR_STATUS_NCP_IS_DISABLED,
            HOST_NCP_ERROR_STATUS_TOO_MANY_PARAMETERS_TO_READ,
            HOST_NCP_ERROR_STATUS_CONTINUOUS_BUFFER_OVERFLOW,
            HOST_NCP_ERROR_STATUS_JUMP_TO_BOOTLOADER_ERROR,
            HOST_NCP_ERROR_STATUS_DURING_ANOTHER_HOST_CHANNEL_REQ,
            HOST_NCP_ERROR_STATUS_SINGLE_SAMPLE_IS_NOT_ALLOWED
        }

        /// <summary>
        /// Reuses the port if another owner already connected to portName, and reopens it if it is
        /// closed.
        /// </summary>
        public NanoMIC(string portName)
        {
            serialPortHandle = SerialPortManager.Instance.Connect(portName, 115200, Parity.None);
            if (!serialPortHandle.Port.IsOpen)
            {
                serialPortHandle.Port.Open();
            }
        }

        /// <summary>
        /// Serializes each request with its reply on this instance; other instances on the same
        /// port use their own lock.
        /// </summary>
        private readonly object accessLock = new object();

        public void Dispose()
        {
            lock (accessLock)
            {
                serialPortHandle.Dispose();
            }
        }
        /// <summary>
        /// Sends one frame per run of consecutive indices and throws at the first bad reply. For
        /// indices 3, 4 and 7 the runs are [3,4] and [7]. The first payload is 12 bytes: count 2,
        /// start index 3, then two 4-byte values.
        /// </summary>
        private void WriteParameters(NanoMicParameters parameters)
        {
            lock (accessLock)
            {
                // Clears stale bytes, which would otherwise be read as this reply's header.
                serialPortHandle.Port.DiscardOutBuffer();
                serialPortHandle.Port.DiscardInBuffer();

                var groups = parameters.SplitIntoWritebleGroupsByIndex();
                // An empty parameter list produces no groups and is rejected here.
                if (groups == null || groups.Count == 0) throw new ArgumentException("Parameter list empty.");

                foreach (var group in groups)
                {
                    byte[] payload = new byte[4 + group.Count * 4];
                    byte[] countBytes = BitConverter.GetBytes((short)group.Count);
                    if (BitConverter.IsLittleEndian) Array.Reverse(countBytes);
                    countBytes.CopyTo(payload, 0);

                    byte[] startIndex = BitConverter.GetBytes((short)group[0].Index);
                    if (BitConverter.IsLittleEndian) Array.Reverse(startIndex);
                    startIndex.CopyTo(payload, 2);

                    for (int j = 0; j < group.Count; j++)
                    {
                        byte[] val = BitConverter.GetBytes(group[j].ValueAsInt);
                        if (BitConverter.IsLittleEndian) Array.Reverse(val);
                        val.CopyTo(payload, 4 + j * 4);
                    }

                    var cmd = CommandBuilder.generateCommand(NanoMic_Commands.WriteParameters, payload, payload.Length);
                    serialPortHandle.Port.Write(cmd, 0, cmd.Length);
                    System.Threading.Thread.Sleep(5);

                    // Only the 7-byte header is checked; a short Read of the rest is accepted.
                    byte[] resp = new byte[group.Count * 4 + 7];
                    int rd = serialPortHandle.Port.Read(resp, 0, resp.Length);
                    if (rd < 7) throw new Exception("No response from NanoMIC.");
                    if (CommandBuilder.parseHeader(resp).Value_Status != NanoMic_ReturnStatus.HOST_NCP_SUCCESS)
                        throw new Exception("NanoMIC returned error status.");
                }
            }
        }

        /// <summary>
        /// Sends an empty payload as a 6-byte frame whose length field is 1, and checks only the
        /// reply status.
        /// </summary>
        private void ApplyChanges()
        {
            lock (accessLock)
            {
                byte[] cmd = CommandBuilder.generateCommand(NanoMic_Commands.ApplyChanges, new byte[] { }, 0);
                serialPortHandle.Port.Write(cmd, 0, cmd.Length);
                System.Threading.Thread.Sleep(10);

                byte[] resp = new byte[16];
                int rd = serialPortHandle.Port.Read(resp, 0, resp.Length);
                if (rd < 7) throw new Exception("No ApplyChanges response.");
                if (CommandBuilder.parseHeader(resp).Value_Status != NanoMic_ReturnStatus.HOST_NCP_SUCCESS)
                    throw new Exception("ApplyChanges failed.");
            }
        }

        /// <summary>
        /// Writes 1 or 0, then applies it. The lock is released between the two calls, so another
        /// thread's exchange can run in between.
        /// </summary>
        public void SetEncoderPower(bool on)
        {
            NanoMicParameters p = new NanoMicParameters { new NanoMicParameter((int)NanoMic_Parameters.uut_power_on_off, on ? 1 : 0) };
            WriteParameters(p);
            ApplyChanges();
        }

        public void SetExternalPowerMode()
        {
            NanoMicParameters p = new NanoMicParameters { new NanoMicParameter((int)NanoMic_Parameters.uut_power_internal_external, 1) };
            WriteParameters(p);
            ApplyChanges();
        }

        /// <summary>
        /// Any nonzero value counts as true. A reply with no data leaves the list empty, so p[0]
        /// throws.
        /// </summary>
        public bool GetEncoderPower()
        {
            NanoMicParameters p;
            ReadParameters(1, (int)NanoMic_Parameters.uut_power_on_off, out p);
            return (p[0].ValueAsInt != 0);
        }

        public bool GetExternalPowerMode()
        {
            NanoMicParameters p;
            ReadParameters(1, (int)NanoMic_Parameters.uut_power_internal_external, out p);
            return (p[0].ValueAsInt != 0);
        }

        /// <summary>
        /// Returns how many values were decoded. For 2 parameters starting at index 10 the buffer
        /// is 15 bytes; a header length of 10 means 8 data bytes, decoded as parameters 10 and 11.
        /// </summary>
        public int ReadParameters(int numberOfParametersToRead, int indexOfFirstParameter, out NanoMicParameters parameters)
        {
            lock (accessLock)
            {
                parameters = null;
                try
                {
                    serialPortHandle.Port.DiscardOutBuffer();
                    serialPortHandle.Port.DiscardInBuffer();

                    byte[] payload = new byte[4];
                    byte[] count = BitConverter.GetBytes((short)numberOfParametersToRead);
                    if (BitConverter.IsLittleEndian) Array.Reverse(count);
                    count.CopyTo(payload, 0);
                    byte[] idx = BitConverter.GetBytes((short)indexOfFirstParameter);
                    if (BitConverter.IsLittleEndian) Array.Reverse(idx);
                    idx.CopyTo(payload, 2);

                    // Uses a fresh header object instead of the shared builder; both produce the
                    // same frame.
                    NanoMicCommandHeader commandHeader = new NanoMicCommandHeader();
                    byte[] cmd = commandHeader.generateCommand(NanoMic_Commands.ReadParameters, payload, payload.Length);
                    serialPortHandle.Port.Write(cmd, 0, cmd.Length);

                    int expectedSize = (numberOfParametersToRead * 4) + 7;
                    byte[] response = new byte[expectedSize];
                    // Gives the device time to answer before the first Read.
                    System.Threading.Thread.Sleep(50);

                    int bytesRead = serialPortHandle.Port.Read(response, 0, expectedSize);
                    if (bytesRead < 7)
                        throw new System.IO.IOException("Incomplete NanoMIC header received.");

                    NanoMicCommandHeader parsedHeader = commandHeader.parseHeader(response);
                    if (parsedHeader.Value_Status != NanoMic_ReturnStatus.HOST_NCP_SUCCESS)
                        throw new Exception($"NanoMIC returned error status: {parsedHeader.Value_Status}");

                    parameters = new NanoMicParameters();
                    // Data beyond what was requested is ignored. A header length under 2 makes
                    // dataLen negative, so nothing is decoded and 0 is returned.
                    int dataLen = Math.Min(parsedHeader.Value_DataLength, expectedSize - 7);
                    // Read returns whatever has arrived, so this loops until the header and all
                    // data are in.
                    while (bytesRead < 7 + dataLen)
                        bytesRead += serialPortHandle.Port.Read(response, bytesRead, 7 + dataLen - bytesRead);

                    for (int i = 0; i < dataLen / 4; i++)
                    {
                        byte[] valBytes = new byte[4];
                        Array.Copy(response, 7 + (i * 4), valBytes, 0, 4);
                        if (BitConverter.IsLittleEndian) Array.Reverse(valBytes);
                        int val = BitConverter.ToInt32(valBytes, 0);
                        parameters.Add(new NanoMicParameter(indexOfFirstParameter + i, val));
                    }

                    return parameters.Count;
                }
                catch
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Reads a 7-byte header, then exactly the data length it announces, and returns it as a
        /// big-endian 32-bit integer.
        /// </summary>
        public int ReadSingleSample()
        {
            // The frame is built outside the lock because the shared builder keeps no per-call
            // state.
            byte[] cmd = CommandBuilder.generateCommand(NanoMic_Commands.ReadSingleSample, new byte[] { }, 0);

            lock (accessLock)
            {
                serialPortHandle.Port.Write(cmd, 0, cmd.Length);

                byte[] resp = new byte[7];
                int read = serialPortHandle.Port.Read(resp, 0, resp.Length);
                if (read < 7) throw new Exception("No SSI response.");

                var header = CommandBuilder.parseHeader(resp);
                if (header.Value_Status != NanoMic_ReturnStatus.HOST_NCP_SUCCESS)
                    throw new Exception("SSI sample error.");

                byte[] data = new byte[header.Value_DataLength];
                int total = 0;
                while (total < data.Length)
                    total += serialPortHandle.Port.Read(data, total, data.Length - total);
                // For a 4-byte field, reversing the whole buffer turns big-endian into host order.
                if (BitConverter.IsLittleEndian) Array.Reverse(data);
                return BitConverter.ToInt32(data, 0);
            }
        }
    }

    /// <summary>
    /// Builds request frames and decodes reply headers. A request is a marker byte, a 4-byte
    /// big-endian length counting the command byte plus payload, the command byte, then the
    /// payload. A reply header is 7 bytes: marker, length, command, status.
    /// </summary>
    internal class NanoMicCommandHeader
    {
        public int Value_MICTypeCommand;
        public int Value_Length;
        public int Value_DataLength;
        public int Value_Command;
        public int Value_RecievedStatus;

        public NanoMIC.NanoMic_Commands Value_CommandType => (NanoMIC.NanoMic_Commands)Value_Command;
        public NanoMIC.NanoMic_ReturnStatus Value_Status => (NanoMIC.NanoMic_ReturnStatus)Value_RecievedStatus;

        /// <summary>
        /// Field widths in bytes, used to size frames and to check header length.
        /// </summary>
        public int SizeInByts_MICTypeCommand = 1;
        public int SizeInByts_Length = 4;
        public int SizeInByts_Command = 1;
        public int SizeInByts_TimeOut = 2;
        public int SizeInByts_RecievedStatus = 1;
        public int SizeInByts_MaxBytesToRead = 2;

        /// <summary>
        /// Puts a 2-byte timeout and a 2-byte read count, both big-endian, before the payload, then
        /// frames the result. A 4-byte payload becomes 8 bytes inside a 14-byte frame.
        /// </summary>
        internal byte[] generateWriteCommand(NanoMIC.NanoMic_Commands Command, byte[] Payload, int PayloadLength, int Timeout, int BytesToRead)
        {
            byte[] PayloadWithTimeoutAndStatus = new byte[PayloadLength + SizeInByts_TimeOut + SizeInByts_MaxBytesToRead];
            byte[] TimeoutBytes = BitConverter.GetBytes((short)Timeout);
            if (BitConverter.IsLittleEndian) Array.Reverse(TimeoutBytes);
            TimeoutBytes.CopyTo(PayloadWithTimeoutAndStatus, 0);
            byte[] BytesToReadBytes = BitConverter.GetBytes((short)BytesToRead);
            if (BitConverter.IsLittleEndian) Array.Reverse(BytesToReadBytes);
            BytesToReadBytes.CopyTo(PayloadWithTimeoutAndStatus, 2);
            System.Buffer.BlockCopy(Payload, 0, PayloadWithTimeoutAndStatus, (SizeInByts_TimeOut + SizeInByts_MaxBytesToRead), PayloadLength);
            return generateCommand(Command, PayloadWithTimeoutAndStatus, PayloadWithTimeoutAndStatus.Length);
        }

        internal byte[] generateWriteCommand(NanoMIC.NanoMic_Commands Command, byte[] Payload, int PayloadLength, int Timeout)
        {
            return generateWriteCommand(Command, Payload, PayloadLength, Timeout, 0);
        }

        /// <summary>
        /// For ReadParameters with a 4-byte payload the frame is 10 bytes: 0xB2, length 00 00 00
        /// 05, command 05, then the payload.
        /// </summary>
        internal byte[] generateCommand(NanoMIC.NanoMic_Commands Command, byte[] Payload, int PayloadLength)
        {
            int i = 0;
            byte[] FullPayload = new byte[SizeInByts_MICTypeCommand + SizeInByts_Length + SizeInByts_Command + PayloadLength];
            FullPayload[i++] = 0xB2;
            byte[] DataLength = BitConverter.GetBytes(PayloadLength + SizeInByts_Command);
            if (BitConverter.IsLittleEndian) Array.Reverse(DataLength);
            DataLength.CopyTo(FullPayload, i);
            i += DataLength.Length;
            FullPayload[i++] = (byte)(Command);
            System.Buffer.BlockCopy(Payload, 0, FullPayload, i, PayloadLength);
            return FullPayload;
        }

        /// <summary>
        /// Returns null for fewer than 7 bytes. DataLength is the length field minus the command
        /// and status bytes, so a length of 10 means 8 data bytes.
        /// </summary>
        public NanoMicCommandHeader parseHeader(byte[] Header)
        {
            if (Header.Length < (SizeInByts_MICTypeCommand + SizeInByts_Length + SizeInByts_Command + SizeInByts_RecievedStatus)) return null;
            NanoMicCommandHeader parsedHeader = new NanoMicCommandHeader();
            parsedHeader.Value_MICTypeCommand = Header[0];
            byte[] dataLen = { Header[1], Header[2], Header[3], Header[4] };
            if (BitConverter.IsLittleEndian) Array.Reverse(dataLen);
            parsedHeader.Value_Length = BitConverter.ToInt32(dataLen, 0);
            parsedHeader.Value_DataLength = parsedHeader.Value_Length - SizeInByts_Command - SizeInByts_RecievedStatus;
            parsedHeader.Value_Command = Header[5];
            parsedHeader.Value_RecievedStatus = Header[6];
            return parsedHeader;
        }

        public override string ToString()
        {
            string formatstring = "Device Command: (0x{0}) \t Response Length: {1} (0x{2}) \t CommandType: {3} (0x{4}) \t Status:{5} (0x{6})";
            return string.Format(formatstring, Value_MICTypeCommand.ToString("X"),
                                               Value_Length,
                                               Value_Length.ToString("X"),
                                               Value_CommandType.ToString(),
                                               ((int)Value_CommandType).ToString("X"),
                                               Value_Status.ToString(),
                                               (int)Value_Status);
        }
    }

    /// <summary>
    /// List of index and value pairs sent to or read from the device.
    /// </summary>
    public class NanoMicParameters : System.Collections.Generic.List<NanoMicParameter>
    {
        public NanoMicParameters() { }

        /// <summary>
        /// Sorts this list in place by Index, then starts a new group wherever the index jumps by
        /// more than one. So 7, 3, 4 gives [3,4] and [7], and duplicate indices stay in the same
        /// group. An empty list gives no groups.
        /// </summary>
        public System.Collections.Generic.List<NanoMicParameters> SplitIntoWritebleGroupsByIndex()
        {
            System.Collections.Generic.List<NanoMicParameters> groups = new System.Collections.Generic.List<NanoMicParameters>();
            if (this == null) throw new NullReferenceException();
            if (this.Count == 0) return groups;

            this.Sort();
            int prevIndex = this[0].Index;
            NanoMicParameters group = new NanoMicParameters();

            foreach (NanoMicParameter p in this)
            {
                if ((p.Index - prevIndex) > 1)
                {
                    groups.Add(group);
                    group = new NanoMicParameters();
                    group.Add(p);
                }
                else
                {
                    group.Add(p);
                }
                prevIndex = p.Index;
            }

            // The current group has not been added yet, so this always appends it.
            if (!groups.Contains(group)) groups.Add(group);
            return groups;
        }
    }

    /// <summary>
    /// One parameter: an index and a boxed value, sorted and compared by index.
    /// </summary>
    public class NanoMicParameter : System.Collections.Generic.IComparer<NanoMicParameter>, IComparable<NanoMicParameter>
    {
        private int _Index;
        private object _Value;

        public int Index { get { return _Index; } }
        /// <summary>
        /// Gives the index's NanoMic_Parameters name, or the number itself if the enum has no such
        /// member.
        /// </summary>
        public string Description => ((NanoMic_Parameters)_Index).ToString();
        /// <summary>
        /// Convert.ToInt32 rounds a stored double to the nearest integer, with halves going to
        /// even.
        /// </summary>
        public int ValueAsInt => Convert.ToInt32(_Value);

        public NanoMicParameter(int index, int Value) { _Index = index; _Value = Value; }
        /// <summary>
        /// Keeps the bit pattern, so 0xFFFFFFFF is stored as -1.
        /// </summary>
        public NanoMicParameter(int index, UInt32 Value) { _Index = index; _Value = unchecked((int)Value); }
        public NanoMicParameter(int index, double Value) { _Index = index; _Value = Value; }
        public NanoMicParameter(int index, byte Value) { _Index = index; _Value = 0 | Value; }

        public void SetValue(int val) { _Value = val; }

        /// <summary>
        /// Null sorts before any parameter; otherwise parameters are ordered by Index.
        /// </summary>
        public int Compare(NanoMicParameter x, NanoMicParameter y)
        {
            if (x == null) return (y == null) ? 0 : -1;
            if (y == null) return 1;
            return x._Index.CompareTo(y._Index);
        }

        public int CompareTo(NanoMicParameter other) => Compare(this, other);
    }
}
