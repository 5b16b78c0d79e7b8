using System;
using System.Collections.Generic;
using System.IO.Ports;

namespace Communication
{
    // Defines an interface for a serial port handle, allowing for easy management of port connections.
    public interface ISerialPortHandle : IDisposable
    {
        SerialPort Port { get; }
        bool IsOpen { get; }
    }

    // Represents a handle for a serial port connection, implementing the ISerialPortHandle interface.
    public class SerialPortHandle : ISerialPortHandle
    {
        private readonly ManagedSerialPort managedPort;
        private readonly string portName;
        private bool disposed;

        // Constructor to initialize a new serial port handle.
        public SerialPortHandle(ManagedSerialPort managedPort, string portName)
        {
            this.managedPort = managedPort;
            this.portName = portName;
        }

        // Property to access the underlying SerialPort instance.
        public SerialPort Port => managedPort.Port;
        
        // Property to check if the serial port is currently open.
        public bool IsOpen => managedPort.Port?.IsOpen ?? false;

        // Dispose method to release the serial port resources when the handle is no longer needed.
        public void Dispose()
        {
            if (!disposed)
            {
                SerialPortManager.Instance.Release(portName);
                disposed = true;
            }
        }
    }

    // Manages multiple serial port connections, allowing for centralized handling of serial communications.
    public class SerialPortManager
    {
        private static readonly Lazy<SerialPortManager> instance = new(() => new SerialPortManager());
        public static SerialPortManager Instance => instance.Value;

        private readonly Dictionary<string, ManagedSerialPort> ports = new();  // Stores active serial port connections.
        private readonly object lockObj = new();  // Lock object for thread-safe operations.
        
        // Private constructor for singleton pattern.
        private SerialPortManager() { }

        // Establishes a connection to a serial port and returns a handle.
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

        // Releases a reference to the specified serial port, disposing it if no longer in use.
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
