// Stand-in for Franson BlueTools' network, device and service types (a Bluetooth radio): not served here.
// Only the manager makes them, and it does not start without a licence, so they only give the shape.
using System;
using System.IO;
using System.Threading;

namespace Franson.BlueTools
{
    public enum ServiceType
    {
        SerialPort
    }

    public class Address
    {
        private readonly string text;

        public Address(string text)
        {
            this.text = text;
        }

        public override string ToString()
        {
            return text;
        }
    }

    public class Device
    {
        public string Name { get; protected set; }

        public Address Address { get; protected set; }
    }

    public abstract class Network
    {
        public Device Server { get; protected set; }

        public abstract Device[] Devices { get; }

        public abstract Device[] DiscoverDevices();

        public abstract RemoteDevice ConnectDevice(Address address, string serviceName);
    }

    public abstract class RemoteDevice : Device
    {
        public abstract object[] Services { get; }

        public abstract void Bond(string pairingKey);

        public abstract object[] DiscoverServices(ServiceType type);
    }

    public abstract class RemoteService
    {
        public abstract ServiceStream Stream { get; }
    }

    /// <summary>
    /// The stream of a connected service; its BeginRead gives a BlueToolsAsyncResult.
    /// </summary>
    public abstract class ServiceStream : Stream
    {
    }

    public class BlueToolsAsyncResult : IAsyncResult
    {
        public object AsyncState { get; protected set; }

        public byte[] Buffer { get; protected set; }

        public WaitHandle AsyncWaitHandle { get; protected set; }

        public bool CompletedSynchronously { get; protected set; }

        public bool IsCompleted { get; protected set; }
    }
}
