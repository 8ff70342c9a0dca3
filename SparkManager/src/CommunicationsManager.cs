using System;
using System.Net;
using System.Net.Sockets;
using System.Timers;
using System.IO;

namespace SparkManager
{
    /// <summary>
    /// Owns one TCP socket at a time, reads null-terminated UTF-8 messages from it, and raises each
    /// message on the dispatcher of the thread that created it (the UI thread in the program).
    /// </summary>
    public class CommunicationsManager
    {
        public Socket m_Client = null;
        private readonly System.Windows.Threading.Dispatcher dispatcher = System.Windows.Threading.Dispatcher.CurrentDispatcher;
        private const string LOGTAG = "COMM_MAN";

        // Args for msgReceived event
        public class MsgReceivedEventArgs : EventArgs
        {
            public readonly string msg;
            public MsgReceivedEventArgs(string msg) { this.msg = msg; }
        }

        // msgReceived event handler declaration
        public delegate void MsgReceivedEventManager(object sender, MsgReceivedEventArgs args);

        // connectionClosed event handler declaration
        public delegate void ConnectionClosedEventManager(object sender, EventArgs args);

        public event CommunicationsManager.MsgReceivedEventManager MsgReceivedEvent;
        public event CommunicationsManager.ConnectionClosedEventManager ConnectionClosedEvent;
    
        public bool IsConnected
        {
            get
            {
                // Connected reflects the last I/O on the socket, so this can read true after the
                // peer has gone until a receive or send notices.
                if (m_Client == null || ! m_Client.Connected)
                    return false;
                return true;
            }
        }

        /// <summary>
        /// The body is empty, so every log call made through this does nothing.
        /// </summary>
        public static void WriteLineTimeStamp(string format, params Object[] values)
        {
        }

        // Methods
        public void Connect(IPEndPoint ipEnd)
        {
            try
            {
                // Create the socket instance
                //   There is never a need to create a socket twice from the guidlines found here:
                //   http://msdn2.microsoft.com/en-us/library/system.net.sockets.socket.connect.aspx
                if (m_Client == null) {
                    // The socket is made once and reused by later calls, because Close sets the
                    // field to null and the next Connect then builds a fresh one.
                    m_Client = new Socket(AddressFamily.InterNetwork,SocketType.Stream, ProtocolType.Tcp);
                }

                // Connect to the remote host
                m_Client.Connect(ipEnd);
                WriteLineTimeStamp("COMM_MAN: Connect: socket[{0}]", m_Client.Handle);
                // Starts the receive loop right after connecting, so incoming data is only read
                // once Connect has succeeded.
                WaitForData();
            }
            catch (SocketException se)
            {
                WriteLineTimeStamp("COMM_MAN: Connect: ERROR: {0}[{1}]: {2}", se.SocketErrorCode, se.ErrorCode, se.Message);
                // The socket is left open after a connect error so the caller can retry on it.
                throw;
            }
            catch (ObjectDisposedException ode)
            {
                WriteLineTimeStamp("COMM_MAN: Connect: ERROR: {0}", ode.Message);
                Close();
                throw;
            }
            catch (Exception e)
            {
                WriteLineTimeStamp("COMM_MAN: Connect: ERROR: {0}", e.Message);
                Close();
                throw;
            }
        }

        public void Close()
        {
            if (m_Client == null) { 
                return; 
            }
            try
            {
                // To prevent ObjectDispose (--after close) exceptions, we follow MSDN guidelines
                m_Client.Shutdown(SocketShutdown.Both);
                m_Client.Close ();
                m_Client = null;
            }
            catch (SocketException se)
            {
                // ignore socket exception, but log it
                // the socket could of already been closed so this would throw errors
                WriteLineTimeStamp("COMM_MAN: Close: ERROR: {0}[{1}]: {2}", se.SocketErrorCode, se.ErrorCode, se.Message);
                m_Client.Close ();
                m_Client = null;
            }
            catch (ObjectDisposedException ode)
            {
                // ignore object disposed exceptions, but log it
                WriteLineTimeStamp("COMM_MAN: Close: ERROR: {0}", ode.Message);
                // The socket is already unusable here, so dropping the reference lets the next
                // Connect make a new one.
                m_Client = null;
            }
            catch (Exception e)
            {
                // ignore exceptions, but log it
                WriteLineTimeStamp("COMM_MAN: Close: ERROR: {0}", e.Message);
            }
        }
 
        public void WaitForData()
        {
            if (m_Client == null) { 
                return; 
            }
            if (!m_Client.Connected) { 
                return; 
            }

            try
            {
                // One callback delegate is made and reused for every receive rather than built
                // again on each call.
                if (pfnCallBack == null) 
                {
                    pfnCallBack = new AsyncCallback (OnDataReceived);
                }
                // Each new packet starts with an empty xmlData, so a partial message is carried
                // over only by the re-receive in OnDataReceived, never by this method.
                CSocketPacket theSocPkt = new CSocketPacket ();
                theSocPkt.thisSocket = m_Client;

                // Start listening to the data asynchronously
                IAsyncResult asyncResult = m_Client.BeginReceive (theSocPkt.dataBuffer,
                                                                  0, theSocPkt.dataBuffer.Length,
                                                                  SocketFlags.None,
                                                                  pfnCallBack,
                                                                  theSocPkt);
            }
            catch (SocketException se)
            {
                WriteLineTimeStamp("COMM_MAN: WaitForData: ERROR: {0}[{1}]: {2}", se.SocketErrorCode, se.ErrorCode, se.Message);
                // a reset counts as the connection being closed
                if (se.SocketErrorCode == SocketError.ConnectionReset) 
                {
                   // Only a reset is treated as a close here; other socket errors are logged and
                   // the receive loop just stops.
                   OnConnectionClosedEvent(); 
                }
            }
            catch (Exception e)
            {
                WriteLineTimeStamp("COMM_MAN: WaitForData: ERROR: {0}", e.Message);
            }        
        }

        // lets keep the processing of these messages as lightweight as possible?
        //  - we dont want to hold up the dispatcher thread
        public void OnDataReceived(IAsyncResult asyn)
        {
            // This runs on a thread-pool thread, and the socket may already have been closed and
            // set to null by the time it arrives.
            Socket client = m_Client;
            if ( client == null ) {
                return;
            }
            if (!client.Connected) {
                return;
            }

            try
            {
                // Get the object out from the parameter.
                CSocketPacket socketPacket = (CSocketPacket)asyn.AsyncState ;

                // Complete the BeginReceive() asynchronous call by EndReceive() method
                // which will return the number of characters written to the stream 
                // by the remote client
                int iRx = socketPacket.thisSocket.EndReceive (asyn);
            
                // If no bytes returned, then it should be assumed the connection has closed
                if (iRx <= 0)
                {
                    // Zero bytes from EndReceive means the peer closed the connection in an
                    // orderly way.
                    OnConnectionClosedEvent();
                    return;
                }

                // The packet's decoder keeps bytes of a character split across reads, so the
                // room needed is asked of it before decoding.
                // Extract the characters as a buffer
                System.Text.Decoder d = socketPacket.decoder;
                char[] chars = new char[d.GetCharCount(socketPacket.dataBuffer, 0, iRx)];
                int charLen = d.GetChars(socketPacket.dataBuffer, 0, iRx, chars, 0);

                // This is the string we recieved from our server
                socketPacket.xmlData += new System.String(chars, 0, charLen);

                // This is the code to correct a "valid" end of message and raise the event
                if (socketPacket.xmlData[socketPacket.xmlData.Length-1] == '\0')
                {
                    // Multiple messages may be part of this rx buffer
                    foreach (String rawMsg in socketPacket.xmlData.Split('\0'))
                    {
                        // Make sure the string does not have any whitespace
                        String msg = rawMsg.Trim();
                        // Empty pieces come from the trailing terminator, for example "a\0b\0"
                        // splits into "a", "b" and "".
                        if (msg.CompareTo("") == 0)
                        {
                            continue;
                        }
                        // Raise the MsgReceived event
                        MsgReceivedEventArgs e = new MsgReceivedEventArgs(msg);
                        // Handlers run on the creating thread's dispatcher, so they can touch WPF
                        // objects, and they run after this callback has already gone on.
                        dispatcher.BeginInvoke(
                            System.Windows.Threading.DispatcherPriority.Normal,
                            new Action( delegate() { OnMsgReceivedEvent(e); })
                        );
                    }
                    // All complete messages have been sent off, so the accumulator is cleared
                    // before the next receive.
                    socketPacket.xmlData = "";

                    // wait for more data
                    WaitForData();
                }
                else 
                {
                    // Continue to listen for all of the data until the message end character is received
                    socketPacket.thisSocket.BeginReceive( socketPacket.dataBuffer,
                        0, socketPacket.dataBuffer.Length,
                        SocketFlags.None,
                        pfnCallBack,
                        socketPacket);
                }
            }
            catch (ObjectDisposedException ode)
            {   
                // happens when application closes
                WriteLineTimeStamp("COMM_MAN: OnDataReceived: ERROR: {0}", ode.Message);
                OnConnectionClosedEvent();
            }
            catch (SocketException se)
            {
                WriteLineTimeStamp("COMM_MAN: OnDataReceived: ERROR: {0}[{1}]: {2}", se.SocketErrorCode, se.ErrorCode, se.Message);
                OnConnectionClosedEvent();
            }
        } // OnDataReceived

        public void SendMessage(byte[] message)
        {
            try
            {
                // A null message throws NullReferenceException here, which is not caught by this
                // method.
                if (message.Length < 1)
                    return;
                // something bad happened and communications was closed
                // dont bother sending any messages and lets move to preventative actions.
                if (m_Client == null)
                    return;
                
                // append a the message end character to the end of the buffer
                if (message[message.Length-1] != (byte) '\0' ) {
                    byte[] messageWithSeparator = new byte[message.Length+1];
                    Array.Copy(message, messageWithSeparator, message.Length);
                    messageWithSeparator[message.Length] = (byte) '\0';
                    // Send on a blocking socket returns once the data is queued, so this blocks
                    // the calling thread.
                    m_Client.Send(messageWithSeparator);
                } else {
                    m_Client.Send(message);
                }
            }
            catch (SocketException se)
            {
                WriteLineTimeStamp("COMM_MAN: SendMessage: ERROR: {0}[{1}]: {2}", se.SocketErrorCode, se.ErrorCode, se.Message);
            }

        } // SendMessage

        protected virtual void OnMsgReceivedEvent (MsgReceivedEventArgs e)
        {
            if (MsgReceivedEvent != null)
            {
                MsgReceivedEvent(this, e);
            }
        }

        /// <summary>
        /// Close sets m_Client to null, so this check makes the event fire at most once per
        /// connection.
        /// </summary>
        protected virtual void OnConnectionClosedEvent()
        {
            if (m_Client == null) { 
                return; 
            }

            // should clean up disposed sockets
            Close();

            if (ConnectionClosedEvent != null)
            {
                ConnectionClosedEvent(this, new EventArgs());
            }
        }
        
        public class CSocketPacket
        {
            public System.Net.Sockets.Socket thisSocket;
            /// <summary>
            /// Each read takes at most 1000 bytes; longer messages arrive over several callbacks.
            /// </summary>
            public byte[] dataBuffer = new byte[1000];

            // Keeps partial multibyte characters between reads of this packet
            public System.Text.Decoder decoder = System.Text.Encoding.UTF8.GetDecoder();

            // This accumulates all data that has ben recieved from
            // the client in one context
            public string xmlData = "";
        }

        public System.AsyncCallback pfnCallBack;
    } 
}
