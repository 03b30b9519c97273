// Stand-in for the engine maker's RCHostManaged library (not served by any registry): messages
// exchanged with a remote target. On the wire a message is its four-letter type in ASCII, an
// Int32 content length and the content; a binary blob in the content is an Int32 length and the
// bytes.
using System;
using System.IO;

namespace RCHostManaged
{
  public class MessageType
  {
    public MessageType(string name)
    {
      if (name == null || name.Length != 4)
        throw new ArgumentException("A message type has four letters.", "name");
      Name = name;
    }

    public string Name { get; private set; }
  }

  public class Message
  {
    public Message(MessageType type)
    {
      Type = type.Name;
      Content = new byte[0];
    }

    public string Type { get; private set; }

    internal byte[] Content { get; set; }
  }

  public class MessageContentReader
  {
    private readonly BinaryReader _reader;

    public MessageContentReader(Message message)
    {
      _reader = new BinaryReader(new MemoryStream(message.Content));
    }

    /// <summary>
    /// Reads the next blob. Returns false, leaving blob as it was, when the content holds no
    /// complete blob.
    /// </summary>
    public bool ReadBinaryBlob(ref byte[] blob)
    {
      Stream stream = _reader.BaseStream;
      if (stream.Length - stream.Position < 4)
        return false;
      int length = _reader.ReadInt32();
      if (length < 0 || length > stream.Length - stream.Position)
        return false;
      blob = _reader.ReadBytes(length);
      return true;
    }
  }
}
