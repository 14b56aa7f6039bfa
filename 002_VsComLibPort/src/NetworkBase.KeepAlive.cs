using System;
using System.Net.Sockets;

namespace VsComLibPort
{
    public abstract partial class NetworkBase
    {
        /// <summary>
        /// Sets the TCP keep-alive time and interval (in milliseconds) of a socket through the
        /// TcpKeepAlive layout. Where IOControl(KeepAliveValues) is not supported (Linux), the
        /// TcpKeepAliveTime and TcpKeepAliveInterval options are set instead, in whole seconds.
        /// </summary>
        protected static unsafe void SetKeepAliveValues(Socket socket, bool on, uint keepAliveTime, uint keepAliveInterval)
        {
            TcpKeepAlive keepAlive = new TcpKeepAlive();
            keepAlive.On_Off = on ? 1u : 0u;
            keepAlive.KeepaLiveTime = keepAliveTime;
            keepAlive.KeepaLiveInterval = keepAliveInterval;

            byte[] values = new byte[12];
            for (int i = 0; i < values.Length; i++)
                values[i] = keepAlive.Bytes[i];

            try
            {
                socket.IOControl(IOControlCode.KeepAliveValues, values, null);
            }
            catch (PlatformNotSupportedException)
            {
                socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.KeepAlive, on);
                socket.SetSocketOption(SocketOptionLevel.Tcp, SocketOptionName.TcpKeepAliveTime, (int)Math.Max(1, (keepAliveTime + 999) / 1000));
                socket.SetSocketOption(SocketOptionLevel.Tcp, SocketOptionName.TcpKeepAliveInterval, (int)Math.Max(1, (keepAliveInterval + 999) / 1000));
            }
        }
    }
}
