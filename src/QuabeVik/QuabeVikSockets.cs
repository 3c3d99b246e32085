/*
 * Carries the bus protocol of the QuabeVik base over a TCP connection. QuabeVikOpenPort only
 * checks and trims the host, and initConnection creates and connects the socket; it must run
 * before Write or startReceive, which use sock directly. startReceive posts one asynchronous
 * receive into the inherited cawibusRXBuffer, and selretraSocketReception feeds the received bytes
 * into the packetBuffer slots, keeping completed packets addressed to myCawibusAddress.
 * SelreTraBusClosePort and endConnection close the socket and set sock back to null.
 */
using System;
using System.Runtime.InteropServices;
using System.Net.Sockets;

namespace QuabeVik
{
    [ComVisible(true)]
    public class QuabeVikSockets : QuabeVik
    {
        private Socket sock = null;
        private string selretraSocketHost;
        private int selretraSocketPort = 30000;
        IAsyncResult asyncResult;

        /// <summary>
        /// Accepted only while no socket exists and trimIPAddress succeeds; the trimmed form is
        /// stored, and any other assignment is ignored.
        /// </summary>
        public string socketHost
        {
            get { return selretraSocketHost; }
            set
            {
                string adr;
                if (!(sock !=null || !trimIPAddress(value, out adr)))
                {
                    selretraSocketHost = adr;
                }          
            }

        }
        public int socketPort 
        {
            get { return selretraSocketPort; }
            set
            {
                // Accepts 1 to int.MaxValue - 1; zero, negative values and int.MaxValue are
                // ignored.
                if (!(value <= 0 || value >=int.MaxValue))
                {
                    selretraSocketPort = value;
                }

            }
        } 

        /// <summary>
        /// Without an explicit bus address, the instance takes packets addressed to 128.
        /// </summary>
        public QuabeVikSockets(string host, int port) : base()
        {
            selretraSocketHost = host;
            selretraSocketPort = port;
            myCawibusAddress = 128;
        }

        /// <summary>
        /// Passes the key reference on to the base; the host and port are stored unchecked until
        /// QuabeVikOpenPort trims the host.
        /// </summary>
        public QuabeVikSockets(ref byte[] aesSecretKey, string host, int port) : base(ref aesSecretKey) {
            selretraSocketHost = host;
            selretraSocketPort = port;
            myCawibusAddress = 128;
        }

        public QuabeVikSockets(string host, int port, byte cawibusAddress) : base()
        {
            selretraSocketHost = host;
            selretraSocketPort = port;
            myCawibusAddress = cawibusAddress;
        }

        public QuabeVikSockets(ref byte[] aesSecretKey, string host, int port, byte cawibusAddress) : base(ref aesSecretKey)
        {
            selretraSocketHost = host;
            selretraSocketPort = port;
            myCawibusAddress = cawibusAddress;
        }


    

        /// <summary>
        /// Runs on the socket's callback thread and copies the bytes actually received from
        /// cawibusRXBuffer, then zeroes them so the next receive starts clean. A failed receive
        /// (the socket closed, the connection reset) hands on no bytes.
        /// </summary>
        private void selretraSocketReception(IAsyncResult aSyncResult)
        {
            // Held for the whole callback, so the slot search and the feeding of bytes happen as
            // one step for any other code that locks packetBuffer.
            lock (packetBuffer)
            {
                int packetLength;
                try { packetLength = ((Socket)aSyncResult.AsyncState).EndReceive(aSyncResult); }
                catch (Exception) { packetLength = 0; }
                byte[] receivedBytes = new byte[packetLength];

                for (int i = 0; i < packetLength; i++)
                {
                    receivedBytes[i] = cawibusRXBuffer[i];
                    cawibusRXBuffer[i] = 0;
                }
                //search free, non complete packetBuffer, and set is as current..
                for (int i = 0; i < packetBuffer.Length; i++)
                {
                    // Starts at the first slot whose packet is not complete; if every slot is
                    // complete, the index keeps its previous value.
                    if (!packetBuffer[i].packetComplete)
                    {
                        packetBufferCurrentPacket = i;
                        break;
                    }
                }


                for (int i = 0; i < packetLength; i++)
                {
                    lock (packetBuffer[packetBufferCurrentPacket])
                    {
                        if (!packetBuffer[packetBufferCurrentPacket].packetComplete)
                        {
                            if (packetBuffer[packetBufferCurrentPacket].addByte(receivedBytes[i]) == SelreTraBusPacket.AddByteReturnValues.PACKETCOMPLETE)
                            {
                                // A finished packet for another address goes to packetHandled and
                                // the index stays on that slot for the next bytes. A packet for
                                // this address is kept and the index moves on, wrapping around:
                                // with four slots, completing slot 3 sets the index to 0.
                                if (packetBuffer[packetBufferCurrentPacket].destination != myCawibusAddress)
                                {
                                    packetBuffer[packetBufferCurrentPacket].packetHandled();
                                }
                                else
                                  if (++packetBufferCurrentPacket == packetBuffer.Length)
                                    packetBufferCurrentPacket = 0;
                            }
                        }
                        else
                        {
                            // The current slot already holds a complete packet, so the index moves
                            // to the next slot before the following byte.
                            if (++packetBufferCurrentPacket == packetBuffer.Length)
                                packetBufferCurrentPacket = 0;
                        }
                    }
                }

            }
        }

        public override QuabeVik.PortStatus QuabeVikOpenPort()
        {
            // An existing socket means initConnection has already run; this is reported as
            // ALREADY_OPEN and nothing changes.
            if (sock != null)
                return PortStatus.ALREADY_OPEN;
            try
            {
                string adr;
                if (!trimIPAddress(selretraSocketHost, out adr))
                {
                    return PortStatus.ERROR;
                }
                selretraSocketHost = adr;

                // OPEN here only means that the host was accepted; no connection exists until
                // initConnection runs.
                return PortStatus.OPEN;
            }
            catch (Exception exc) { return PortStatus.ERROR; }
        }

        public override int SelreTraBusClosePort()
        {
            // Setting sock to null lets socketHost accept a new value and stops QuabeVikOpenPort
            // from reporting ALREADY_OPEN.
            if (sock != null)
            {
                sock.Close();
                sock = null;
            }
            return 0;
        }


        public override bool Write(byte[] data, int length)
        {
            // Returns false without sending when there is no socket; otherwise Send blocks until
            // the data is handed to the socket.
            if (sock != null)
            {
                sock.Send(data, length, SocketFlags.None);          
                return true;
            }
            return false;
        }







        /// <summary>
        /// The timeout, length and receiveBuffer arguments are ignored. Data always lands in
        /// cawibusRXBuffer and is handed on through selretraSocketReception. This requires
        /// initConnection to have run first.
        /// </summary>
        public override void startReceive(int timeout, int length, ref byte[] receiveBuffer)
        {
            // Fills cawibusRXBuffer from offset 0 up to its full length, and passes sock as the
            // state that the callback casts back to end the receive.
            asyncResult = sock.BeginReceive(cawibusRXBuffer, 0, cawibusRXBuffer.Length, SocketFlags.None, new AsyncCallback(selretraSocketReception), sock);
        }
        public override void endReceive()
        {
        }


        public override void clearInputBuffer()
        {
        }


        public override void clearOutputBuffer() { }



        public override void initConnection()
        {   sock = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            sock.DontFragment = true;
            // NoDelay turns off Nagle's algorithm, so short bus packets are sent at once instead
            // of waiting to be combined.
            sock.NoDelay = true;
            // Blocking connect by host name or address string; connection errors propagate to the
            // caller.
            sock.Connect(selretraSocketHost, selretraSocketPort);
        }

        public override void endConnection()
        {
            // Needs an existing socket; after the close, sock is null, so QuabeVikOpenPort and
            // socketHost behave as they did before any connection.
            sock.Close();
            sock = null;
        }
    }
}
