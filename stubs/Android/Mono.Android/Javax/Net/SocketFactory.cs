// Stand-in for Javax.Net.SocketFactory (Mono.Android): the factory an HTTP client opens its sockets
// with; Default makes plain TCP sockets.
using System.Net.Sockets;

namespace Javax.Net
{
    public abstract class SocketFactory : Java.Lang.Object
    {
        public static SocketFactory Default { get; } = new PlainSocketFactory();

        public abstract Socket CreateSocket();

        sealed class PlainSocketFactory : SocketFactory
        {
            public override Socket CreateSocket() => new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
        }
    }
}
