/*
 * Moves Parameter objects over TCP, in frames of a type byte, a big-endian payload length, the
 * serialized payload and a tail that repeats the length. Writers pick a 3-byte header and 2-byte
 * tail, or a 5-byte header and 4-byte tail when the payload exceeds 65535 bytes. HandleReceiveComm
 * runs one blocking receive loop per connection and rebuilds frames from partial and combined
 * reads. For each frame that checks out, it calls the handleClientInformationChange hook and then
 * the abstract ParameterReceived. Read failures, write failures and framing errors are reported
 * through the CommErrorException event instead of being thrown.
 */
using System;
using System.Net.Sockets;
using System.Collections.Concurrent;

namespace VsComLibPort
{
    public abstract partial class NetworkBase : IDisposable, INetworkBase
    {
        protected const int tailSize_normal = 2;   // Header + tail big enouth to handel header size
        protected const int tailSize_large = 4;   // Header + tail big enouth to handel header size
        protected const int initBufferSize = 64;
        protected const int headerSize_normal = 3;
        protected const int headerSize_large = 5;
        protected ServerNetworkMessages serverNetworkMessages;
        protected bool _disposed = false;

        public delegate void CommErrorExceptionHandler(object sender, CommErrorParameterEventArgs e);
        public delegate void NewParameterReceivedHandler(object sender, EventArgs e);

        /// <summary>
        /// Passed as the thread start argument to HandleReceiveComm, which reads from tcpClient and
        /// tags every parameter it receives with clientId.
        /// </summary>
        public class ClientData
        {
            public int clientId;
            public TcpClient tcpClient;
            public NetworkBase networkHandler;
            public ClientData(int a_id, TcpClient a_client, NetworkBase a_networkHandler)
            {
                clientId = a_id;
                tcpClient = a_client;
                networkHandler = a_networkHandler;
            }
        }

        public class NewParameterChange
        {
            public int clientId;
            public Parameter changedParameter;
            public NewParameterChange(int a_id, Parameter a_parameter)
            {
                clientId = a_id;
                changedParameter = a_parameter;
            }
        }

        /// <summary>
        /// The explicit layout places the 12-byte array over three 32-bit fields at offsets 0, 4
        /// and 8. The same memory can therefore be filled field by field and handed on as raw
        /// bytes.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Explicit)]
        private unsafe struct TcpKeepAlive
        {
            [System.Runtime.InteropServices.FieldOffset(0)]
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 12)]
            public fixed byte Bytes[12];

            [System.Runtime.InteropServices.FieldOffset(0)]
            public UInt32 On_Off;

            [System.Runtime.InteropServices.FieldOffset(4)]
            public UInt32 KeepaLiveTime;
            [System.Runtime.InteropServices.FieldOffset(8)]
            public UInt32 KeepaLiveInterval;

        }
        /// <summary>
        /// Raised on the thread where the failure happened, which for reads is the receive thread.
        /// </summary>
        public event CommErrorExceptionHandler CommErrorException;

        /// <summary>
        /// Loops until the peer closes, a read throws or a frame is rejected. usedRecivedBuffer
        /// counts the bytes kept from earlier reads that are not yet consumed. stateIsHeader
        /// records whether the current frame's header has been decoded yet.
        /// </summary>
        protected void HandleReceiveComm(object client)
        {
            ClientData myClient = (ClientData)client;
            NetworkStream clientStream = myClient.tcpClient.GetStream();

            byte[] message = new byte[initBufferSize];
            int localBufferSize = initBufferSize;
            bool largeHeader = false;
            int readLength;
            int headerSize = headerSize_normal;
            int tailSize = tailSize_normal;
            bool stateIsHeader = true;
            int messageCount = 0;
            int messageType = 0;
            int datalength = 0;
            int usedRecivedBuffer = 0;
            bool loopAgain = true;
            while (true)
            {
                try
                {
                    // Reads only into the free space behind the bytes already kept, so a partial
                    // frame is never overwritten.
                    readLength = clientStream.Read(message, usedRecivedBuffer, localBufferSize - usedRecivedBuffer);
                }
                catch (Exception e)
                {
                    NetworkBase.CommErrorExceptionHandler exceptionHandler;

                    CommErrorParameterEventArgs commErrorParameterEventArgs =
                        new CommErrorParameterEventArgs("Error reading from Network", e.Message);

                    exceptionHandler = CommErrorException;
                    if (exceptionHandler != null)
                    {
                        exceptionHandler(this, commErrorParameterEventArgs);
                    }
                    break;
                }

                // A zero-byte read means the peer closed the stream, so the loop ends without
                // raising any error.
                if (readLength == 0) // The server has disconnected
                    break;
                do
                {
                    loopAgain = false;

                    if (stateIsHeader)
                    {
                        // Five bytes are enough to decode either header form. The shortest frame,
                        // a 3-byte header with an empty payload and a 2-byte tail, is also five
                        // bytes, so waiting for five bytes never holds back a complete frame.
                        if (readLength + usedRecivedBuffer >= headerSize_large)
                        {
                            // The low seven bits carry the message type, and the top bit selects
                            // the large header and tail.
                            messageType = message[0] & 0x7F;
                            if ((message[0] & 0x80) != 0)
                            {
                                largeHeader = true;
                                headerSize = headerSize_large;
                                tailSize = tailSize_large;
                                // When the first length byte is 0x80 or higher, the shift gives a
                                // negative int, which the check below rejects.
                                datalength = (message[1] << 24) + (message[2] << 16) + (message[3] << 8) + (message[4]);
                            }
                            else
                            {
                                largeHeader = false;
                                headerSize = headerSize_normal;
                                tailSize = tailSize_normal;
                                datalength = (message[1] << 8) + (message[2]);
                            }

                            // A length outside these bounds ends this receive thread after the
                            // error is reported.
                            if (datalength < 0 || datalength > int.MaxValue - headerSize - tailSize)
                            {
                                NetworkBase.CommErrorExceptionHandler lengthErrorHandler;

                                CommErrorParameterEventArgs lengthErrorArgs =
                                    new CommErrorParameterEventArgs("Error reading from Network", "Invalid message length:" + datalength.ToString());

                                lengthErrorHandler = CommErrorException;
                                if (lengthErrorHandler != null)
                                {
                                    lengthErrorHandler(this, lengthErrorArgs);
                                }
                                return;
                            }

                            // Expand buffer if needed; it grows further as the data arrives
                            if ((datalength + headerSize + tailSize) > localBufferSize)
                            {
                                // The buffer at most doubles per step. For example, a 64-byte
                                // buffer and a 200-byte payload with the normal 5 bytes of framing
                                // need 205 bytes. The buffer first grows to 128 and later to 205,
                                // when it fills up.
                                localBufferSize = NextBufferSize(localBufferSize, datalength + headerSize + tailSize);
                                Array.Resize(ref message, localBufferSize);
                            }

                            // The header stays in the buffer, and later offsets count from its
                            // first byte.
                            stateIsHeader = false;
                        }
                        else
                        {
                            // Too few bytes to decode a header, so they are kept and the next read
                            // appends to them.
                            usedRecivedBuffer += readLength;
                        }
                    }

                    if (!stateIsHeader)
                    {
                        // Compares the bytes available after the header with the payload plus
                        // tail. readLength is added because bytes from the current read are not
                        // yet counted in usedRecivedBuffer.
                        if (readLength + usedRecivedBuffer - headerSize >= datalength + tailSize)  // data received
                        {
                            int length;
                            if (largeHeader)
                            {
                                // The tail holds the payload length a second time, and the two
                                // copies must match before the payload is used.
                                length = (message[headerSize + datalength] << 24) +
                                    (message[headerSize + datalength + 1] << 16) +
                                    (message[headerSize + datalength + 2] << 8) +
                                    (message[headerSize + datalength + 3]);
                            }
                            else
                            {
                                length = message[headerSize + datalength] * 256 + message[headerSize + datalength + 1];
                            }

                            if (datalength == length)
                            {
                                Parameter parameter = new Parameter();
                                byte[] bytesForParameter = new byte[datalength];
                                // Only the payload is copied and parsed. The hook runs before
                                // ParameterReceived, so a server can update its client bookkeeping
                                // first.
                                Array.Copy(message, headerSize, bytesForParameter, 0, datalength);
                                parameter.parseFromByteArray(bytesForParameter);
                                this.handleClientInformationChange(myClient.clientId, parameter);
                                ParameterReceived(parameter, (NetworkMessageType_t)messageType, myClient.clientId);
                            }
                            else
                            {
                                // A mismatched tail reports an error and ends this receive thread.
                                ReportCommError("Error reading from Network", "Message length did not verify. Expected:" + datalength.ToString() + " but got:" + length.ToString());
                                return;
                            }

                            int offset;
                            // Moves any bytes past the end of this frame to the front of the
                            // buffer. For example, with 70 bytes held and a 25-byte frame, 45
                            // bytes are moved and offset ends at 45.
                            for (offset = 0; offset < usedRecivedBuffer + readLength - (headerSize + datalength + tailSize); offset++)
                            {
                                message[offset] = message[(headerSize + datalength + tailSize) + offset];
                            }

                            usedRecivedBuffer = offset;
                            // Loops again without reading, since the moved bytes may already hold
                            // another whole frame. readLength is zeroed because those bytes are
                            // now counted in usedRecivedBuffer.
                            loopAgain = true;

                            readLength = 0;
                            stateIsHeader = true; ;
                        }
                        else     // Not all data received
                        {
                            usedRecivedBuffer += readLength;

                            // Grows the buffer only when it is full and still smaller than the
                            // frame, so the next Read has room.
                            if (usedRecivedBuffer >= localBufferSize && localBufferSize < datalength + headerSize + tailSize)
                            {
                                localBufferSize = NextBufferSize(localBufferSize, datalength + headerSize + tailSize);
                                Array.Resize(ref message, localBufferSize);
                            }
                        }
                    }

                } while (loopAgain);

            }
        }

        /// <summary>
        /// Does nothing when no handler is subscribed.
        /// </summary>
        protected void ReportCommError(string header, string message)
        {
            CommErrorException?.Invoke(this, new CommErrorParameterEventArgs(header, message));
        }

        /// <summary>
        /// The doubling is done in long, so a size near int.MaxValue cannot overflow. The result
        /// never exceeds requiredSize.
        /// </summary>
        private static int NextBufferSize(int currentSize, int requiredSize)
        {
            long doubled = (long)currentSize * 2;
            return (int)Math.Min((long)requiredSize, doubled);
        }


        protected abstract void ParameterReceived(Parameter parameter, NetworkMessageType_t messageType, int clientID);

        /// <summary>
        /// Handler for the server and client specific stuff enclosed in a method to avoid modifing the 
        /// common server client code. 
        /// Only specific server logic overrdies this method.
        /// </summary>
        /// <param name="clientId"></param>
        /// <param name="parameter"></param>
        protected virtual void handleClientInformationChange(int clientId, Parameter parameter)
        {
        }

        /// <summary>
        /// Simple wrapper for putting a parameter onto the network. 
        /// Does not handle n-1 
        /// </summary>
        /// <param name="client"></param>
        /// <param name="parameter"></param>
        /// <param name="messageType"></param>
        protected void SendParameter(TcpClient client, Parameter parameter, NetworkMessageType_t messageType)
        {
            // When the client is not connected, the parameter is dropped without any error.
            if (client.Connected == true)
            {
                NetworkStream clientStream = client.GetStream();

                SerializeWriteToStream(clientStream, parameter, messageType);
                clientStream.Flush();
            }
        }

        /// <summary>
        /// Builds the whole frame in one array and writes it with a single Write call.
        /// </summary>
        protected void SerializeWriteToStream(NetworkStream clientStream, Parameter parameter, NetworkMessageType_t messageType)
        {

            byte[] bytes = new byte[0];
            parameter.serializeToByteArray(ref bytes);

            // A length that does not fit in 16 bits takes the large header and tail.
            bool largeHeader = bytes.Length > 0xFFFF;
            int headerSize = largeHeader ? headerSize_large : headerSize_normal;
            int tailSize = largeHeader ? tailSize_large : tailSize_normal;
            byte[] sendbytes = new byte[headerSize + bytes.Length + tailSize];
            // Large frames have LARGE_MESSAGE combined into the type byte.
            sendbytes[0] = (byte)(largeHeader ? messageType | NetworkMessageType_t.LARGE_MESSAGE : messageType);
            // The length, high byte first, follows the type byte and is repeated in the tail.
            for (int i = 0; i < tailSize; i++)
            {
                // Example: a 300-byte payload (0x012C) gives header bytes type, 0x01, 0x2C and
                // tail 0x01, 0x2C. A 70000-byte payload gives length bytes 00 01 11 70 in both
                // places.
                sendbytes[1 + i] = (byte)(bytes.Length >> (8 * (tailSize - 1 - i)));
                sendbytes[headerSize + bytes.Length + i] = sendbytes[1 + i];
            }
            for (int i = 0; i < bytes.Length; i++)
            {
                sendbytes[headerSize + i] = bytes[i];
            }

            // A failed write is reported through CommErrorException, and the caller is not told.
            try
            {
                clientStream.Write(sendbytes, 0, sendbytes.Length);
            }
            catch (Exception e)
            {
                NetworkBase.CommErrorExceptionHandler exceptionHandler;

                CommErrorParameterEventArgs commErrorParameterEventArgs =
                    new CommErrorParameterEventArgs("Error writing to Link Box", e.Message);

                exceptionHandler = CommErrorException;
                if (exceptionHandler != null)
                {
                    exceptionHandler(this, commErrorParameterEventArgs);
                }
            }
        }

        public abstract void DistributeParameter(Parameter parameter, NetworkMessageType_t messageType, int clientId = -1);

        public abstract void OnAcceptClient(int clientId);
        public abstract void OnDenyClient(int clientId);
        public abstract void OnClientSwapId(int oldId, int newId);

        protected abstract void Dispose(bool disposing);
        /// <summary>
        /// Calls the subclass cleanup, then stops the runtime from finalizing this object.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
