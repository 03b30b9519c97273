/*
 * Each test runs a TargetServer on loopback and points MasterPanel.Connect at it; the server
 * answers update requests with snapshots from sample.txt beside the test binaries, which must
 * define managers named Textures and Meshes.
 */
using System.IO;
using System.Net;
using System.Net.Sockets;
using RCHostManaged;
using TargetStandIn;
using Xunit;

namespace vResourceViewer.Tests
{
  /// <summary>A remote target played by the target stand-in, serving its sample snapshot.</summary>
  public class RemoteTargetTests
  {
    [Fact]
    public void TargetsManagersComeWithTheConnectionAndGoWithIt()
    {
      string sample = Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "sample.txt");
      // Port 0 lets the system pick a free port, read back through server.Port.
      TargetServer server = new TargetServer(sample, 0);
      server.Start();
      try
      {
        using (Viewer viewer = new Viewer())
        {
          viewer.Panel.Connect(new Target("localhost", server.Port));
          Assert.True(viewer.Panel.TargetConnection.Connected);
          viewer.Tick();
          viewer.Tick();
          Assert.NotNull(viewer.Tab("Textures"));
          Assert.NotNull(viewer.Tab("Meshes"));

          // Once the target is gone, one tick drops the connection, every manager tab and the
          // system-memory overview graphs, leaving three tabs.
          server.Stop();
          viewer.Tick();
          Assert.False(viewer.Panel.TargetConnection.Connected);
          Assert.Null(viewer.Tab("Textures"));
          Assert.Null(viewer.Tab("Meshes"));
          Assert.Equal(3, viewer.Panel.tabControl.TabCount);
          Assert.Empty(Viewer.Get<System.Collections.ArrayList>(viewer.Control<vResourceViewer.Controls.GraphView>("graphView_OverviewSys"), "Graphs"));
        }
      }
      finally
      {
        // Stopping again here closes the listener even when an assertion fails.
        server.Stop();
      }
    }

    [Fact]
    public void UnreachableTargetLeavesTheViewerDisconnected()
    {
      // Binding port 0 and then stopping yields a port with no listener behind it.
      TcpListener unused = new TcpListener(IPAddress.Loopback, 0);
      unused.Start();
      int port = ((IPEndPoint)unused.LocalEndpoint).Port;
      unused.Stop();

      using (Viewer viewer = new Viewer())
      {
        viewer.Panel.Connect(new Target("localhost", port));
        Assert.False(viewer.Panel.TargetConnection.Connected);
        viewer.Tick();
        Assert.Equal(3, viewer.Panel.tabControl.TabCount);
      }
    }
  }
}
