/*
 * Process-wide registry that opens each port name once and shares it among callers. It counts
 * references so the port closes when the last handle is disposed.
 */
using Communication;
using System;
using System.Collections.Generic;
using System.IO.Ports;

namespace SerialPortUSB
{
    public class SerialPortManager
    {
        private static readonly Lazy<SerialPortManager> instance =
            new Lazy<SerialPortManager>(() => new SerialPortManager());

        public static SerialPortManager Instance => instance.Value;

        private readonly Dictionary<string, ManagedSerialPort> ports = new();
        private readonly object lockObj = new();

        private SerialPortManager() { }

        /// <summary>
        /// The first connection's baud rate and parity are the ones used; later callers get the
        /// existing port unchanged. If opening throws, nothing is stored. Two connects on one name
        /// give a count of 2.
        /// </summary>
        public ISerialPortHandle Connect(string portName, int baudRate = 115200, Parity parity = Parity.None)
        {
            lock (lockObj)
            {
                if (!ports.TryGetValue(portName, out var managedPort))
                {
                    managedPort = new ManagedSerialPort(portName, baudRate, parity);
                    ports[portName] = managedPort;
                }

                managedPort.IncrementReference();
                return new SerialPortHandle(managedPort, portName);
            }
        }

        /// <summary>
        /// Unknown names are ignored. At zero the port is closed and its entry removed, so the next
        /// Connect opens it fresh.
        /// </summary>
        public void Release(string portName)
        {
            lock (lockObj)
            {
                if (ports.TryGetValue(portName, out var managedPort))
                {
                    managedPort.DecrementReference();
                    if (managedPort.ReferenceCount <= 0)
                    {
                        managedPort.Dispose();
                        ports.Remove(portName);
                    }
                }
            }
        }
    }
}
