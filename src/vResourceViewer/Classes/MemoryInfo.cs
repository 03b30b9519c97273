/*
 * Holds cumulative allocation counts and byte totals read from a binary stream. A caller can keep
 * an earlier snapshot with CopyFrom, and ValidatePrevious zeroes that snapshot when it is ahead of
 * the current values.
 */
using System.IO;

namespace vResourceViewer.Classes
{
  public class MemoryInfo
  {
    public uint iTotalNumAllocations;
    public uint iTotalNumFree;
    public ulong iTotalByteAlloc;
    public ulong iTotalByteFree;

    /// <summary>
    /// Reads exactly 40 bytes in a fixed order: two skipped Int32 values, the two UInt32 counts,
    /// the two UInt64 byte totals, then two more skipped Int32 values.
    /// </summary>
    public void ReadFromStream(BinaryReader r)
    {
      // this is 64-bit on an x64 system
      r.ReadInt32();
      r.ReadInt32();

      iTotalNumAllocations = r.ReadUInt32();
      iTotalNumFree = r.ReadUInt32();
      iTotalByteAlloc = r.ReadUInt64();
      iTotalByteFree = r.ReadUInt64();

      // extended stats not used for now
      r.ReadInt32();
      r.ReadInt32();
    }
    public void Reset()
    {
      iTotalNumAllocations = 0;
      iTotalNumFree = 0;
      iTotalByteAlloc = 0;
      iTotalByteFree = 0;
    }

    public void CopyFrom(MemoryInfo other)
    {
      this.iTotalNumAllocations = other.iTotalNumAllocations;
      this.iTotalNumFree = other.iTotalNumFree;
      this.iTotalByteAlloc = other.iTotalByteAlloc;
      this.iTotalByteFree = other.iTotalByteFree;
    }

    /// <summary>
    /// Zeroes previous, not this, when any one of its counters is larger than the current one, for
    /// example 500 bytes allocated before against 300 now. After the reset every previous counter
    /// is zero, so none exceeds the current values.
    /// </summary>
    public void ValidatePrevious(MemoryInfo previous)
    {
      if (previous.iTotalByteAlloc > iTotalByteAlloc ||
          previous.iTotalByteFree > iTotalByteFree ||
          previous.iTotalNumAllocations > iTotalNumAllocations ||
          previous.iTotalNumFree > iTotalNumFree)
      {
        // our previous values are more recent than what we had saved!
        previous.Reset();
      }
    }
  }
}
