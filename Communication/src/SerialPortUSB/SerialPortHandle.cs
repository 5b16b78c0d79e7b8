/*
 * One caller's lease on a shared port. Port exposes the SerialPort that SerialPortManager owns,
 * and Dispose returns the lease.
 */
using Communication;
using System.IO.Ports;

namespace SerialPortUSB
{
    public class SerialPortHandle : ISerialPortHandle
    {
        private readonly ManagedSerialPort managedPort;
        private readonly string portName;
        private bool disposed = false;

        public SerialPortHandle(ManagedSerialPort managedPort, string portName)
        {
            this.managedPort = managedPort;
            this.portName = portName;
        }

        public SerialPort Port => managedPort.Port;

        public bool IsOpen => managedPort.Port?.IsOpen ?? false;

        /// <summary>
        /// The flag makes repeated Dispose calls release the reference only once.
        /// </summary>
        public void Dispose()
        {
            if (!disposed)
            {
                SerialPortManager.Instance.Release(portName);
                disposed = true;
            }
        }
    }
}
