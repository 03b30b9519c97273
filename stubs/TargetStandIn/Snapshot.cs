// Stand-in for the engine's side of a remote target: turns a snapshot text file into the binary
// layout that the viewer's MasterPanel.ParseInformationString reads (protocol version 1).
//
// Text format, one record a line, '#' starts a comment, numbers decimal or 0x hexadecimal:
//   time <seconds>
//   memory <allocations> <frees> <bytes allocated> <bytes freed>
//   manager <name> <colour 0xBBGGRR> <memory limit>
//   resource <id> <name> <status> <ref count> <sys> <gpu> <dependent sys> <dependent gpu> <last used> [<dependency id> ...]
//   thread <cpu id> <name> <tasks executed> <workload 0..1> [<task name>=<count> ...]
// A resource belongs to the manager above it. Status: 0 unloaded, 1 loaded, 2 loading, 3 queued,
// 4 missing.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace TargetStandIn
{
  public static class Snapshot
  {
    class Section
    {
      public string Name;
      public uint Colour;
      public uint MemoryLimit;
      public MemoryStream Records = new MemoryStream();
    }

    public static byte[] FromFile(string path)
    {
      return Build(File.ReadAllLines(path));
    }

    public static byte[] Build(string[] lines)
    {
      float time = 0;
      ulong[] memory = new ulong[4];
      List<Section> sections = new List<Section>();
      Section threads = null;

      foreach (string line in lines)
      {
        string[] t = line.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
        if (t.Length == 0 || t[0].StartsWith("#"))
          continue;

        switch (t[0])
        {
          case "time":
            time = ParseFloat(t[1]);
            break;
          case "memory":
            for (int i = 0; i < 4; i++)
              memory[i] = ParseNumber(t[1 + i]);
            break;
          case "manager":
            sections.Add(new Section { Name = t[1], Colour = (uint)ParseNumber(t[2]), MemoryLimit = (uint)ParseNumber(t[3]) });
            break;
          case "resource":
            if (sections.Count == 0 || sections[sections.Count - 1] == threads)
              throw new InvalidDataException("A resource line must follow its manager line.");
            BinaryWriter r = new BinaryWriter(sections[sections.Count - 1].Records);
            WriteRecord(r, t[2], ParseNumber(t[1]), (uint)ParseNumber(t[3]), (int)ParseNumber(t[4]),
              new uint[] { (uint)ParseNumber(t[5]), (uint)ParseNumber(t[6]), (uint)ParseNumber(t[7]), (uint)ParseNumber(t[8]) },
              ParseFloat(t[9]), t.Length - 10);
            for (int i = 10; i < t.Length; i++)
              r.Write(ParseNumber(t[i]));
            break;
          case "thread":
            if (threads == null)
            {
              threads = new Section { Name = "Threads" };
              sections.Add(threads);
            }
            BinaryWriter w = new BinaryWriter(threads.Records);
            uint cpuId = (uint)ParseNumber(t[1]);
            WriteRecord(w, t[2], cpuId, cpuId, (int)ParseNumber(t[3]), new uint[4], ParseFloat(t[4]), t.Length - 5);
            for (int i = 5; i < t.Length; i++)
            {
              int equals = t[i].LastIndexOf('=');
              WriteString(w, t[i].Substring(0, equals));
              w.Write((int)ParseNumber(t[i].Substring(equals + 1)));
            }
            break;
          default:
            throw new InvalidDataException("Unknown snapshot line: " + line);
        }
      }

      MemoryStream output = new MemoryStream();
      BinaryWriter o = new BinaryWriter(output);
      o.Write(time);
      o.Write(1);     // protocol version
      o.Write(0);     // revision, skipped by the viewer
      o.Write(0);
      o.Write(0);
      o.Write((uint)memory[0]);
      o.Write((uint)memory[1]);
      o.Write(memory[2]);
      o.Write(memory[3]);
      o.Write(0);
      o.Write(0);
      foreach (Section section in sections)
      {
        WriteString(o, section.Name);
        if (section == threads)
        {
          o.Write(0);
          o.Write(0);
        }
        else
        {
          o.Write(section.Colour);
          o.Write(section.MemoryLimit);
        }
        o.Write(0);
        o.Write(0);
        o.Write((uint)section.Records.Length);
        section.Records.WriteTo(output);
      }
      return output.ToArray();
    }

    /// <summary>
    /// One ResourceInfo record up to its dependency (or task) count, with no additional info.
    /// </summary>
    static void WriteRecord(BinaryWriter w, string name, ulong id, uint status, int refCount, uint[] sizes, float lastUsed, int dependentCount)
    {
      WriteString(w, name);
      w.Write(id);
      w.Write(status);
      w.Write(refCount);
      foreach (uint size in sizes)
        w.Write(size);
      w.Write(lastUsed);
      w.Write(0);
      w.Write(dependentCount);
    }

    static void WriteString(BinaryWriter w, string text)
    {
      w.Write(Encoding.ASCII.GetBytes(text));
      w.Write((byte)0);
    }

    static ulong ParseNumber(string text)
    {
      if (text.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
        return ulong.Parse(text.Substring(2), NumberStyles.HexNumber, CultureInfo.InvariantCulture);
      return ulong.Parse(text, CultureInfo.InvariantCulture);
    }

    static float ParseFloat(string text)
    {
      return float.Parse(text, CultureInfo.InvariantCulture);
    }
  }
}
