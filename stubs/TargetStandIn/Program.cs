// Stand-in for the engine's side of a remote target: listens on this machine at the port of the
// first VRES_TARGETS entry (see RCHostManaged.TargetManager) and answers the viewer's updates with
// snapshots built from a text file.
using System;
using System.Threading;
using RCHostManaged;

namespace TargetStandIn
{
  static class Program
  {
    static void Main(string[] args)
    {
      if (args.Length != 1)
      {
        Console.WriteLine("usage: TargetStandIn.exe <snapshot file>");
        return;
      }
      TargetServer server = new TargetServer(args[0], new TargetManager().Targets[0].Port);
      server.Start();
      Console.WriteLine("Serving " + args[0] + " on port " + server.Port + "; Ctrl+C stops.");
      Thread.Sleep(Timeout.Infinite);
    }
  }
}
