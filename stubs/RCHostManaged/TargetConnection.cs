// Stand-in for the engine maker's RCHostManaged library (not served by any registry): a TCP
// connection to a remote target. After connecting it sends its four-letter identifier, then
// exchanges messages framed as Message.cs describes.
using System;
using System.IO;
using System.Net.Sockets;
using System.Text;

namespace RCHostManaged
{
  public class TargetConnection
  {
    const int TimeoutMilliseconds = 3000;

    private TcpClient _client;
    private NetworkStream _stream;

    /// <summary>
    /// Raised once when an open connection is lost or closed.
    /// </summary>
    public event Action ConnectionStateChanged;

    /// <summary>
    /// Connects at once. When the target cannot be reached, Connected is false and nothing is
    /// thrown.
    /// </summary>
    public TargetConnection(Target target, string identifier)
    {
      try
      {
        _client = new TcpClient();
        IAsyncResult pending = _client.BeginConnect(target.Host, target.Port, null, null);
        if (!pending.AsyncWaitHandle.WaitOne(TimeoutMilliseconds))
          throw new IOException("Connection timed out.");
        _client.EndConnect(pending);
        _client.ReceiveTimeout = TimeoutMilliseconds;
        _client.SendTimeout = TimeoutMilliseconds;
        _stream = _client.GetStream();
        byte[] id = Encoding.ASCII.GetBytes(identifier);
        _stream.Write(id, 0, id.Length);
      }
      catch (Exception)
      {
        _client.Close();
        _client = null;
        _stream = null;
      }
    }

    public bool Connected
    {
      get { return _stream != null; }
    }

    public void Send(Message message)
    {
      if (!Connected)
        return;
      try
      {
        BinaryWriter writer = new BinaryWriter(_stream);
        writer.Write(Encoding.ASCII.GetBytes(message.Type));
        writer.Write(message.Content.Length);
        writer.Write(message.Content);
        writer.Flush();
      }
      catch (Exception)
      {
        Close();
      }
    }

    /// <summary>
    /// Waits for the next message. Returns null, and closes the connection, when it fails or
    /// takes too long.
    /// </summary>
    public Message Receive()
    {
      if (!Connected)
        return null;
      try
      {
        string type = Encoding.ASCII.GetString(ReadExactly(4));
        int length = BitConverter.ToInt32(ReadExactly(4), 0);
        Message message = new Message(new MessageType(type));
        message.Content = ReadExactly(length);
        return message;
      }
      catch (Exception)
      {
        Close();
        return null;
      }
    }

    public void Close()
    {
      if (!Connected)
        return;
      _client.Close();
      _client = null;
      _stream = null;
      if (ConnectionStateChanged != null)
        ConnectionStateChanged();
    }

    private byte[] ReadExactly(int count)
    {
      byte[] buffer = new byte[count];
      int done = 0;
      while (done < count)
      {
        int read = _stream.Read(buffer, done, count - done);
        if (read == 0)
          throw new EndOfStreamException("The target closed the connection.");
        done += read;
      }
      return buffer;
    }
  }
}
