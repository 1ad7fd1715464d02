/*
 * Bundles a socket with a 10,240-byte buffer, a 10 MiB array and an int, datass_tail, that starts
 * at 0.
 */
using System.Net.Sockets;

public class SocketStateObject
{
	public const int BufferSize = 10240;

	public byte[] buffer = new byte[10240];

	public byte[] datass = new byte[10485760];

	public int datass_tail = 0;

	public Socket workSocket = null;
}
