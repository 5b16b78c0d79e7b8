/*
 * Disposable handle exposing a serial port and whether it is open.
 */
using System;
using System.IO.Ports;

namespace SerialPortUSB
{
    public interface ISerialPortHandle : IDisposable
    {
        SerialPort Port { get; }
        bool IsOpen { get; }
    }
}
