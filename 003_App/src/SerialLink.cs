using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Runtime.Remoting.Messaging;
using System.Windows.Forms;
using Franson.BlueTools;
using App;


namespace App
{
    /// <summary>
    /// Wraps one Bluetooth serial-port connection. Once connected, reading runs on its own: each
    /// completed read hands its bytes to DataReceived and then starts the next read. Only one write
    /// may be pending at a time.
    /// </summary>
    public class SerialLink
    {
        /** Holds whether the instance has been disposed */
        bool      disposed                        = false;

        /** Holds whether the port is connected */
        bool      bPortConnected                  = false;

        /** Holds the Franson network for the bluetooth stack */
        Network   HUDNetwork        = null;

        /** Holds the stream for the bluetooth connection */
        Stream    streamBluetooth                 = null;

        /** Holds the service that is connected to via Bluetooth */
        RemoteService  HUDService = null;

        /** Holds the read stream buffer we use to receive the data */
        byte[]    StreamBuffer                    = null;

        /** Holds whether a write stream operation is in progress or not */
        bool      bWriteStreamInProgress          = false; 

        /** Takes no arguments */
        public delegate void NoArgHandler();

        /** Allows receipt of data asynchronously via .Net events */
        public delegate void DataReceivedHandler(byte[] data, int iLength);


        public event DataReceivedHandler DataReceived;


        /** Takes a block of data and returns a result */ 
        public delegate bool DataFilterHandler(byte[] data, int iLength);

        /** Provides a callback if the port is closed */
        public delegate void DisconnectHandler();


        // Constructor
        public SerialLink()
        {
            try
            {
                // Used for BlueTools Radio for Bluetooth 
                Franson.BlueTools.License license = new Franson.BlueTools.License();
                license.LicenseKey = "YOUR_BLUETOOLS_LICENSE_KEY";

                //make our local reference to the HUD network null
                HUDNetwork = null;

                //make our local reference to the Bluetooth Stream null
                streamBluetooth = null;

                //make our local reference to the HUD service null
                HUDService = null;

                //set our public flag to false indicating we are not connected
                bPortConnected = false;

                //clear our read serial buffer
                StreamBuffer = new byte[512];

                // set the write in progress to false to indicate at the current time we are not busy which indicates we can
                // write data
                bWriteStreamInProgress = false;

                //clear the data received handler
                DataReceived = null;
            }
            catch (Exception)
            {
            }

        } // Constructor



        // Destructor
        ~SerialLink()
        {
            // Finalize the destructor
            Release(false);
        }


        /* Closes everything in the destructor */
        public void Release(bool bDestroying)
        {
            // The disposed flag makes this method run only once. A second call, or the finalizer
            // after an explicit call, does nothing. Disconnect does not set this flag.
            if (disposed == false)
            {
                //close our serial port if it is open
                if (streamBluetooth != null)
                    streamBluetooth.Close();

                streamBluetooth = null;
                //release the connected service
                HUDService = null;

                //set our connected status to false
                bPortConnected = false;

                //mark the instance as disposed
                disposed = true;
            }

        } // Release



        /* Returns the address of the local Bluetooth server */
        static public String GetServerAddress()
        {
          String PairingDeviceAddress = "";

          try
          {
            // Used for BlueTools Radio for Bluetooth 
            Franson.BlueTools.License license = new Franson.BlueTools.License();
            license.LicenseKey = "YOUR_BLUETOOLS_LICENSE_KEY";

            // Networks[1] is the same network index that Connect and GetAvailableDevices use. On
            // any failure the method returns an empty string rather than throwing.
            PairingDeviceAddress = Franson.BlueTools.Manager.GetManager().Networks[1].Server.Address.ToString();
          }
          catch
          {
          }
          return PairingDeviceAddress;
        }




        /* Close Bluetooth Device */
        static public void ShutdownManager()
        {
          Franson.BlueTools.Manager managerBlueTooth = Franson.BlueTools.Manager.GetManager();
          if (managerBlueTooth != null)
          {
            // Disposing the shared manager affects every SerialLink instance, so call this only
            // after all links are finished.
            managerBlueTooth.Dispose();
            managerBlueTooth = null;
          }
        }



        /* Connects the blue tools device to the specified network on Bluetooth */
        public bool Connect(System.Windows.Forms.Form parentForm, string strServiceName, string address, string pairingKey, int iServiceToConnectTo)
        {
            bool bResult = false;


            try
            {
                //if we have an existing stream then close it
                if (streamBluetooth != null)
                {
                    streamBluetooth.Close();
                    streamBluetooth = null;
                }

                // A write left pending on a former stream does not hold up the new one.
                bWriteStreamInProgress = false;


                //if the service is not null then make it null
                if (HUDService != null)
                    HUDService = null;


                // if the network is null, then fetch it
                if (HUDNetwork == null)
                    HUDNetwork = Franson.BlueTools.Manager.GetManager().Networks[1];

                // Build the address of the device
                Franson.BlueTools.Address AddressDevice = new Franson.BlueTools.Address(address);

                // Define a remote device that we can pair with and login to
                Franson.BlueTools.RemoteDevice myRemote = this.HUDNetwork.ConnectDevice(AddressDevice, strServiceName);


                // if the length of pairing key is greater than two then pair with service
                if (pairingKey.Length > 2)
                {
                    myRemote.Bond(pairingKey);
                }


                // make sure the remote device is not null
                if (myRemote != null)
                {

                    //Try discovering the serial port services a few times until successful.
                    for (int i = 0; i < 5; i++)
                    {
                        try
                        {
                            myRemote.DiscoverServices(Franson.BlueTools.ServiceType.SerialPort);
                            break;
                        }
                        catch (Exception)
                        {
                        }
                    }


                    if (myRemote.Services.Length > 0)
                    {
                        if (iServiceToConnectTo < myRemote.Services.Length)
                        {
                            HUDService = (RemoteService)myRemote.Services[iServiceToConnectTo];
                            streamBluetooth = HUDService.Stream;

                            //set our connected flag before the first read, which may complete at once
                            bPortConnected = true;

                            // Start reading into the buffer
                            IAsyncResult ar;
                            // The stream itself is passed as the state object because ReadStream
                            // casts AsyncState to ServiceStream. Passing any other object would
                            // make every read callback fail.
                            ar = streamBluetooth.BeginRead(StreamBuffer, 0, StreamBuffer.Length, new AsyncCallback(ReadStream), streamBluetooth);

                            bResult = true;
                        }
                    }
                }
            }
            catch (Exception)
            {
                bResult = false;
                bPortConnected = false;
            }

            return bResult;

        } // Connect




        /* Check Connection is alive to computer */
        public bool IsConnected
        {
            get { return bPortConnected; }
        }





        /* Closes the serial port */
        public void Disconnect()
        {
            if (streamBluetooth != null)
                streamBluetooth.Close();

            streamBluetooth = null;
            bPortConnected = false;
        }




        /* Reads a packet from the HUD */
        private void ReadStream(IAsyncResult ar)
        {
            try
            {
                if (streamBluetooth != null && bPortConnected == true)
                {

                    if (streamBluetooth.CanRead == true)
                    {

                        byte[] buffer = null;

                        // The cast to BlueToolsAsyncResult works only for results that come from a
                        // BlueTools stream. Any other IAsyncResult throws here, and the outer
                        // catch swallows the error, which ends the read loop without any notice.
                        BlueToolsAsyncResult blueResult = (BlueToolsAsyncResult)ar;

                        Franson.BlueTools.ServiceStream serviceToReadStreamFrom = (Franson.BlueTools.ServiceStream)(blueResult.AsyncState);
                        // The buffer is the same StreamBuffer that the next BeginRead fills.
                        // Handlers must copy the first nBytes before returning, because the next
                        // read can overwrite them.
                        buffer = blueResult.Buffer;

                        try
                        {
                            int nBytes = serviceToReadStreamFrom.EndRead(ar);

                            // No bytes means the remote side closed the stream: reading stops.
                            if (nBytes == 0)
                            {
                                bPortConnected = false;
                                return;
                            }

                            if (DataReceived != null)
                                DataReceived(buffer, nBytes);

                            // Start reading another set of bytes
                            serviceToReadStreamFrom.BeginRead(StreamBuffer, 0, StreamBuffer.Length, new AsyncCallback(ReadStream), serviceToReadStreamFrom);

                            //set our connected flag and our local reference to the port
                            bPortConnected = true;
                        }
                        catch (Exception)
                        {
                            // A failed EndRead or BeginRead marks the link as down. Write and
                            // WriteStream check this flag and stop sending after it is cleared.
                            bPortConnected = false;
                        }
                    }

                }
            }
            catch (Exception)
            {
            }
        } // ReadStream




        /* Writes a packet to the Bluetooth stream */
        public bool Write(byte[] dataWrite, int iLength)
        {
            bool bResult = false;


            try
            {

                //if we have a valid serial port then write the data out
                if (streamBluetooth != null)
                {
                    if (bPortConnected == true && streamBluetooth.CanWrite == true)
                    {

                        try
                        {
                            // code below feeds data out to the bluetooth stream
                            if (dataWrite != null                &&
                                 streamBluetooth != null          &&
                                 bWriteStreamInProgress == false)
                            {
                                // set the flag indicating we are writing to the stream before
                                // the write starts, as its callback may run at once and clear it
                                bWriteStreamInProgress = true;

                                IAsyncResult ar;
                                // iLength must not be larger than dataWrite.Length. Otherwise
                                // BeginWrite throws, and the catch below marks the port as
                                // disconnected.
                                ar = streamBluetooth.BeginWrite(dataWrite, 0, iLength, new AsyncCallback(WriteStream), streamBluetooth);
                                bResult = true;
                            }
                        }
                        catch (Exception)
                        {
                            bPortConnected = false;
                        }

                    }
                }
            }
            catch (Exception)
            {
                bResult = false;
            }

            return bResult;

        } // Write




        /* Callback when the data has been sent to the stream */
        private void WriteStream(IAsyncResult ar)
        {
            if (streamBluetooth != null)
            {
                if (bPortConnected == true)
                {
                    try
                    {
                        // The in-progress flag is cleared only after EndWrite succeeds. If
                        // EndWrite throws, the flag stays set and every later Write is skipped
                        // until Connect opens a new stream.
                        if (bWriteStreamInProgress == true)
                        {
                            // End the stream
                            streamBluetooth.EndWrite(ar);

                            // Clear the flag now
                            bWriteStreamInProgress = false;

                            //set our connected flag and our local reference to the port
                            bPortConnected = true;
                        }
                    }
                    catch (Exception)
                    {
                        bPortConnected = false;
                    }
                }
            }
        } // WriteStream



      /// <summary>
      /// Both lists are cleared first and then filled in the same order, so listDevice[i] and
      /// listAddress[i] describe the same device. DiscoverDevices blocks the caller until the scan
      /// finishes.
      /// </summary>
      public void GetAvailableDevices(List<string> listDevice, List<string> listAddress)
      {
        listDevice.Clear();
        listAddress.Clear();

        if (Franson.BlueTools.Manager.GetManager() != null)
        {
          if (HUDNetwork == null)
            HUDNetwork = Franson.BlueTools.Manager.GetManager().Networks[1];

          if (HUDNetwork != null)
          {

            Franson.BlueTools.Device[] devicesDiscovered = HUDNetwork.DiscoverDevices();


            // This reads the network's Devices collection, not the array that DiscoverDevices
            // returned.
            if (HUDNetwork.Devices.Length > 0)
            {

              foreach (Franson.BlueTools.Device device in HUDNetwork.Devices)
              {
                listDevice.Add(device.Name);
                listAddress.Add(device.Address.ToString());
              }
            }
          }
        }
      } // GetAvailableDevices

    }  // end of bluetooth
} // end of name space
