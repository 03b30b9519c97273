// Stand-in for the engine maker's RCHostManaged library (not served by any registry): a remote
// target and the list of known targets.
using System;
using System.Collections.Generic;

namespace RCHostManaged
{
  /// <summary>
  /// A remote engine, reached over TCP at Host:Port.
  /// </summary>
  public class Target
  {
    public Target(string host, int port)
    {
      Host = host;
      Port = port;
    }

    public string Host { get; private set; }
    public int Port { get; private set; }

    public override string ToString()
    {
      return Host + ":" + Port;
    }
  }

  /// <summary>
  /// Lists the targets named by the VRES_TARGETS environment variable, host:port entries separated
  /// by ';'. Without it, the one target is this machine at DefaultPort.
  /// </summary>
  public class TargetManager
  {
    public const int DefaultPort = 4224;

    public TargetManager()
    {
      Targets = new List<Target>();
      string setting = Environment.GetEnvironmentVariable("VRES_TARGETS");
      if (string.IsNullOrEmpty(setting))
        setting = "localhost:" + DefaultPort;

      foreach (string entry in setting.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
      {
        int colon = entry.LastIndexOf(':');
        if (colon < 0)
          Targets.Add(new Target(entry.Trim(), DefaultPort));
        else
          Targets.Add(new Target(entry.Substring(0, colon).Trim(), int.Parse(entry.Substring(colon + 1))));
      }
    }

    public List<Target> Targets { get; private set; }
  }
}
