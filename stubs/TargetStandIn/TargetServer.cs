// Stand-in for the engine's side of a remote target: accepts "VRES" connections and answers each
// "URES" message with a "RESU" message whose blob is a snapshot built from the file, read again
// for every answer. The framing is the one RCHostManaged's Message.cs describes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace TargetStandIn
{
  public class TargetServer
  {
    private readonly string _snapshotFile;
    private readonly TcpListener _listener;
    private readonly List<TcpClient> _clients = new List<TcpClient>();

    /// <summary>
    /// Port 0 picks a free port; Port tells which once started.
    /// </summary>
    public TargetServer(string snapshotFile, int port)
    {
      _snapshotFile = snapshotFile;
      _listener = new TcpListener(IPAddress.Loopback, port);
    }

    public int Port
    {
      get { return ((IPEndPoint)_listener.LocalEndpoint).Port; }
    }

    public void Start()
    {
      _listener.Start();
      Thread acceptThread = new Thread(AcceptConnections);
      acceptThread.IsBackground = true;
      acceptThread.Start();
    }

    public void Stop()
    {
      _listener.Stop();
      lock (_clients)
      {
        foreach (TcpClient client in _clients)
          client.Close();
        _clients.Clear();
      }
    }

    private void AcceptConnections()
    {
      try
      {
        while (true)
        {
          TcpClient client = _listener.AcceptTcpClient();
          lock (_clients)
            _clients.Add(client);
          Thread serveThread = new Thread(() => Serve(client));
          serveThread.IsBackground = true;
          serveThread.Start();
        }
      }
      catch (Exception)
      {
        // The listener was stopped.
      }
    }

    private void Serve(TcpClient client)
    {
      try
      {
        NetworkStream stream = client.GetStream();
        BinaryReader reader = new BinaryReader(stream);
        BinaryWriter writer = new BinaryWriter(stream);

        string identifier = Encoding.ASCII.GetString(reader.ReadBytes(4));
        Console.WriteLine("Connection from " + identifier);
        if (identifier != "VRES")
          return;

        while (true)
        {
          string type = Encoding.ASCII.GetString(reader.ReadBytes(4));
          if (type.Length < 4)
            break;
          reader.ReadBytes(reader.ReadInt32());
          Console.WriteLine("Message " + type);
          if (type != "URES")
            continue;

          byte[] snapshot = Snapshot.FromFile(_snapshotFile);
          writer.Write(Encoding.ASCII.GetBytes("RESU"));
          writer.Write(4 + snapshot.Length);
          writer.Write(snapshot.Length);
          writer.Write(snapshot);
          writer.Flush();
        }
      }
      catch (Exception e)
      {
        Console.WriteLine("Connection ended: " + e.Message);
      }
      finally
      {
        client.Close();
      }
    }
  }
}
