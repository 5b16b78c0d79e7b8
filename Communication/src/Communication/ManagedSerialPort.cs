/*
 * Owns one open SerialPort and a reference count that SerialPortManager reads to decide when to
 * close it. Dispose itself closes the port whatever the count is.
 */
using System;
using System.IO.Ports;

namespace Communication
{
    public class ManagedSerialPort : IDisposable
    {
        public SerialPort Port { get; private set; }
        public int ReferenceCount { get; private set; } = 0;
        private readonly object refLock = new();

        /// <summary>
        /// Opens the port at once with 8 data bits and one stop bit, so a missing or busy port
        /// throws from the constructor.
        /// </summary>
        public ManagedSerialPort(string portName, int baudRate = 115200, Parity parity = Parity.None)
        {
            Port = new SerialPort(portName, baudRate, parity, 8, StopBits.One)
            {
                WriteTimeout = 200
            };
            Port.Open();
        }

        public void IncrementReference()
        {
            lock (refLock) ReferenceCount++;
        }

        public void DecrementReference()
        {
            lock (refLock) ReferenceCount--;
        }

        public void Dispose()
        {
            Port?.Close();
            Port?.Dispose();
        }
    }
}
