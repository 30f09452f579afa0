// The game's connection to the game server (env RACING_SERVER = host:port, default 127.0.0.1:7010), opened on the
// first Send. A frame is the request code (1 byte), the length (4 bytes, little-endian) and the FlatBuffers bytes.
using System;
using System.IO;
using System.Net.Sockets;

namespace RacingClient {
/// <summary>
/// Holds one TCP connection, opened lazily, with its reader and writer; Send and Receive share them
/// without locking.
/// </summary>
public class ClientBase {
    private TcpClient tcp;
    private BinaryReader reader;
    private BinaryWriter writer;

    public Boolean Send(byte code, FlatBuffers.ByteBuffer data) {
        try {
            // After Disconnect sets tcp to null, the next Send reconnects and reads the server
            // setting again.
            if (tcp == null) {
                string[] server = (Environment.GetEnvironmentVariable("RACING_SERVER") ?? "127.0.0.1:7010").Split(':');
                // A setting without a colon, or with a non-numeric port, throws here; the catch
                // below turns that into a false result.
                tcp = new TcpClient(server[0], int.Parse(server[1]));
                // The value is in milliseconds, so reads wait at most 10 seconds; a timeout ends
                // Receive through its catch.
                tcp.ReceiveTimeout = 10000;
                reader = new BinaryReader(tcp.GetStream());
                // Only the writer is buffered, so the frame reaches the socket only at the Flush
                // below.
                writer = new BinaryWriter(new BufferedStream(tcp.GetStream()));
            }
            byte[] bytes = data.Data;
            writer.Write(code);
            // The finished FlatBuffers data runs from Position to the end of the backing array, so
            // the length sent is the array length minus Position.
            writer.Write(bytes.Length - data.Position);
            writer.Write(bytes, data.Position, bytes.Length - data.Position);
            writer.Flush();
            return true;
        } catch (Exception) {
            Disconnect();
            return false;
        }
    }

    public FlatBuffers.ByteBuffer Receive() {
        try {
            // The code byte of the answer is read and discarded.
            reader.ReadByte();
            int length = reader.ReadInt32();
            byte[] bytes = reader.ReadBytes(length);
            // ReadBytes returns fewer bytes if the stream ends early, and a short payload is
            // treated like a broken connection.
            if (bytes.Length == length) {
                return new FlatBuffers.ByteBuffer(bytes);
            }
        } catch (Exception) {
        }
        Disconnect();
        return null;
    }

    public void Disconnect() {
        if (tcp != null) {
            tcp.Close();
        }
        tcp = null;
    }
}
}
