// Message bodies of the classes generated from vsnetwork.Messages.proto (proto2): fields,
// accessors, builders and wire format. Extensions and their registration are in
// vsnetwork.Messages.cs; the encoding is done by Google.Protobuf's coded streams.
namespace Proto {

  /// <summary>
  /// Serializes any message: it runs that message's WriteTo against a CodedOutputStream over a
  /// MemoryStream and returns the bytes, which is how every ToByteArray below gets its result.
  /// </summary>
  internal static class MessageWire {
    public static byte[] ToByteArray(global::System.Action<global::Google.Protobuf.CodedOutputStream> writeTo) {
      var stream = new global::System.IO.MemoryStream();
      // The true argument keeps the MemoryStream open, and leaving the using block disposes the
      // coded stream, which flushes its buffer into the MemoryStream; ToArray must come after
      // that, or buffered bytes would be missing from the result.
      using (var output = new global::Google.Protobuf.CodedOutputStream(stream, true)) {
        writeTo(output);
      }
      return stream.ToArray();
    }
  }

  #region Messages

  // message BaseMessage { optional string valueName = 1; optional int32 lastModifier = 2;
  //   optional bool active = 3; optional bool force = 4; extensions 100 to max; }
  public sealed partial class BaseMessage {
    /// <summary>
    /// The shared empty message has no field marked present, so its WriteTo writes nothing and its
    /// ToByteArray is an empty array; the class itself has no setter, so only a Builder's own
    /// instance is ever filled.
    /// </summary>
    private static readonly BaseMessage defaultInstance = new BaseMessage();
    public static BaseMessage DefaultInstance { get { return defaultInstance; } }

    /// <summary>
    /// Each field pairs a value with a has flag, and the flag alone decides whether WriteTo emits
    /// it, so a field set to "" or 0 is still written once set, while an unset one is left out.
    /// </summary>
    private bool hasValueName;
    private string valueName_ = "";
    public string ValueName { get { return valueName_; } }

    private bool hasLastModifier;
    private int lastModifier_;
    public int LastModifier { get { return lastModifier_; } }

    private bool hasActive;
    private bool active_;
    /// <summary>
    /// Active returns false both when false was received and when the field was absent; only
    /// HasActive tells these apart.
    /// </summary>
    public bool HasActive { get { return hasActive; } }
    public bool Active { get { return active_; } }

    private bool hasForce;
    private bool force_;
    public bool HasForce { get { return hasForce; } }
    public bool Force { get { return force_; } }

    // Extension values by field number, written in number order.
    private readonly global::System.Collections.Generic.SortedDictionary<int, global::System.Collections.Generic.KeyValuePair<global::Google.ProtocolBuffers.IGeneratedExtensionLite, object>> extensions_ =
        new global::System.Collections.Generic.SortedDictionary<int, global::System.Collections.Generic.KeyValuePair<global::Google.ProtocolBuffers.IGeneratedExtensionLite, object>>();

    /// <summary>
    /// Matches on the extension's field number alone, so any extension object with the same number
    /// finds the stored entry.
    /// </summary>
    public bool HasExtension<TExtension>(global::Google.ProtocolBuffers.GeneratedExtensionLite<BaseMessage, TExtension> extension) {
      return extensions_.ContainsKey(extension.Number);
    }

    /// <summary>
    /// An absent extension yields default(TExtension), e.g. 0, false or null; a present one has its
    /// stored object cast back to TExtension.
    /// </summary>
    public TExtension GetExtension<TExtension>(global::Google.ProtocolBuffers.GeneratedExtensionLite<BaseMessage, TExtension> extension) {
      global::System.Collections.Generic.KeyValuePair<global::Google.ProtocolBuffers.IGeneratedExtensionLite, object> entry;
      return extensions_.TryGetValue(extension.Number, out entry) ? (TExtension)entry.Value : default(TExtension);
    }

    /// <summary>
    /// Fields go out in number order 1 to 4, then the extensions; e.g. SetValueName("ab") and
    /// SetActive(true) give the six bytes 0x0A 0x02 0x61 0x62 0x18 0x01.
    /// </summary>
    public void WriteTo(global::Google.Protobuf.CodedOutputStream output) {
      // A tag is field number times 8 plus wire type: 10 is field 1 length-delimited, 16, 24 and
      // 32 are fields 2, 3 and 4 as varints.
      if (hasValueName) { output.WriteTag(10); output.WriteString(valueName_); }
      // WriteInt32 sign-extends negative values, so LastModifier of -1 takes ten bytes after its
      // tag.
      if (hasLastModifier) { output.WriteTag(16); output.WriteInt32(lastModifier_); }
      if (hasActive) { output.WriteTag(24); output.WriteBool(active_); }
      if (hasForce) { output.WriteTag(32); output.WriteBool(force_); }
      // SortedDictionary enumerates by key, so extensions are written in ascending field number
      // whatever order they were set in.
      foreach (var entry in extensions_.Values) {
        entry.Key.WriteTo(output, entry.Value);
      }
    }

    public byte[] ToByteArray() { return MessageWire.ToByteArray(WriteTo); }

    public static Builder CreateBuilder() { return new Builder(); }

    /// <summary>
    /// Setters write into one result instance and Build hands back that same instance without a
    /// copy, so a setter called after Build changes the message already returned.
    /// </summary>
    public sealed class Builder {
      private BaseMessage result = new BaseMessage();

      /// <summary>
      /// Each setter marks its field present, so SetValueName("") still makes WriteTo emit tag 10
      /// with an empty string.
      /// </summary>
      public Builder SetValueName(string value) { result.valueName_ = value; result.hasValueName = true; return this; }
      public Builder SetLastModifier(int value) { result.lastModifier_ = value; result.hasLastModifier = true; return this; }
      public Builder SetActive(bool value) { result.active_ = value; result.hasActive = true; return this; }
      public Builder SetForce(bool value) { result.force_ = value; result.hasForce = true; return this; }

      /// <summary>
      /// Keyed by field number, so setting an extension with the same number again replaces the
      /// earlier value.
      /// </summary>
      public Builder SetExtension<TExtension>(global::Google.ProtocolBuffers.GeneratedExtensionLite<BaseMessage, TExtension> extension, TExtension value) {
        result.extensions_[extension.Number] = new global::System.Collections.Generic.KeyValuePair<global::Google.ProtocolBuffers.IGeneratedExtensionLite, object>(extension, value);
        return this;
      }

      /// <summary>
      /// Extensions not found in the registry are skipped.
      /// </summary>
      public Builder MergeFrom(byte[] data, global::Google.ProtocolBuffers.ExtensionRegistry extensionRegistry) {
        // Fields read here overwrite what the builder already holds, the last occurrence winning,
        // and fields absent from data keep their earlier values.
        var input = new global::Google.Protobuf.CodedInputStream(data);
        uint tag;
        // ReadTag returns 0 at the end of data, which ends the loop; an empty array therefore
        // leaves the builder unchanged.
        while ((tag = input.ReadTag()) != 0) {
          switch (tag) {
            case 10: SetValueName(input.ReadString()); break;
            case 16: SetLastModifier(input.ReadInt32()); break;
            case 24: SetActive(input.ReadBool()); break;
            case 32: SetForce(input.ReadBool()); break;
            // Any other tag, including fields 1 to 4 arriving with a different wire type, is
            // looked up by field number alone: e.g. tag 802 is field 100 (802 >> 3) with wire type
            // 2.
            default: {
              // The registry is used only on this path, so a null extensionRegistry goes unnoticed
              // until an unrecognized tag appears, where calling Find throws
              // NullReferenceException.
              global::Google.ProtocolBuffers.IGeneratedExtensionLite extension =
                  extensionRegistry.Find(typeof(BaseMessage), global::Google.Protobuf.WireFormat.GetTagFieldNumber(tag));
              if (extension != null) {
                result.extensions_[extension.Number] = new global::System.Collections.Generic.KeyValuePair<global::Google.ProtocolBuffers.IGeneratedExtensionLite, object>(extension, extension.ReadFrom(input));
              } else {
                // SkipLastField consumes the unknown field's payload according to its wire type so
                // the next ReadTag lands on the following tag; the skipped data is not kept, so
                // writing the message again drops it.
                input.SkipLastField();
              }
              break;
            }
          }
        }
        return this;
      }

      public BaseMessage Build() { return result; }
    }
  }

  // message StringMessage { optional string data = 1; optional string default = 2; }
  public sealed partial class StringMessage : global::Google.ProtocolBuffers.IMessageLite {
    private static readonly StringMessage defaultInstance = new StringMessage();
    public static StringMessage DefaultInstance { get { return defaultInstance; } }

    private bool hasData;
    private string data_ = "";
    public string Data { get { return data_; } }

    private bool hasDefault;
    private string default_ = "";
    public bool HasDefault { get { return hasDefault; } }
    public string Default { get { return default_; } }

    /// <summary>
    /// Tags 10 and 18 are fields 1 and 2, both length-delimited strings.
    /// </summary>
    public void WriteTo(global::Google.Protobuf.CodedOutputStream output) {
      if (hasData) { output.WriteTag(10); output.WriteString(data_); }
      if (hasDefault) { output.WriteTag(18); output.WriteString(default_); }
    }

    public byte[] ToByteArray() { return MessageWire.ToByteArray(WriteTo); }

    /// <summary>
    /// Lets code that holds the message only as IMessageLite parse bytes into a new StringMessage;
    /// the instance it is called on is not read or changed.
    /// </summary>
    global::Google.ProtocolBuffers.IMessageLite global::Google.ProtocolBuffers.IMessageLite.ParseNew(byte[] data) { return ParseFrom(data); }

    /// <summary>
    /// Always starts from a fresh message; a repeated field keeps its last value, unknown tags are
    /// skipped, and an empty array gives a message with no field present.
    /// </summary>
    public static StringMessage ParseFrom(byte[] data) {
      var result = new StringMessage();
      var input = new global::Google.Protobuf.CodedInputStream(data);
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch (tag) {
          case 10: result.data_ = input.ReadString(); result.hasData = true; break;
          case 18: result.default_ = input.ReadString(); result.hasDefault = true; break;
          default: input.SkipLastField(); break;
        }
      }
      return result;
    }

    public static Builder CreateBuilder() { return new Builder(); }

    /// <summary>
    /// The builder offers only SetData, so Default is ever set only by ParseFrom reading tag 18.
    /// </summary>
    public sealed class Builder {
      private StringMessage result = new StringMessage();
      public Builder SetData(string value) { result.data_ = value; result.hasData = true; return this; }
      public StringMessage Build() { return result; }
    }
  }

  // message Int32Message { optional int32 data = 1; optional int32 default = 2; }
  public sealed partial class Int32Message : global::Google.ProtocolBuffers.IMessageLite {
    private static readonly Int32Message defaultInstance = new Int32Message();
    public static Int32Message DefaultInstance { get { return defaultInstance; } }

    private bool hasData;
    private int data_;
    public int Data { get { return data_; } }

    private bool hasDefault;
    private int default_;
    public bool HasDefault { get { return hasDefault; } }
    public int Default { get { return default_; } }

    public void WriteTo(global::Google.Protobuf.CodedOutputStream output) {
      // Tags 8 and 16 are fields 1 and 2 as varints.
      if (hasData) { output.WriteTag(8); output.WriteInt32(data_); }
      if (hasDefault) { output.WriteTag(16); output.WriteInt32(default_); }
    }

    public byte[] ToByteArray() { return MessageWire.ToByteArray(WriteTo); }

    global::Google.ProtocolBuffers.IMessageLite global::Google.ProtocolBuffers.IMessageLite.ParseNew(byte[] data) { return ParseFrom(data); }

    public static Int32Message ParseFrom(byte[] data) {
      var result = new Int32Message();
      var input = new global::Google.Protobuf.CodedInputStream(data);
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch (tag) {
          case 8: result.data_ = input.ReadInt32(); result.hasData = true; break;
          case 16: result.default_ = input.ReadInt32(); result.hasDefault = true; break;
          default: input.SkipLastField(); break;
        }
      }
      return result;
    }

    public static Builder CreateBuilder() { return new Builder(); }

    public sealed class Builder {
      private Int32Message result = new Int32Message();
      public Builder SetData(int value) { result.data_ = value; result.hasData = true; return this; }
      public Int32Message Build() { return result; }
    }
  }

  // message BoolMessage { optional bool data = 1; optional bool default = 2; }
  public sealed partial class BoolMessage : global::Google.ProtocolBuffers.IMessageLite {
    private static readonly BoolMessage defaultInstance = new BoolMessage();
    public static BoolMessage DefaultInstance { get { return defaultInstance; } }

    private bool hasData;
    private bool data_;
    public bool Data { get { return data_; } }

    private bool hasDefault;
    private bool default_;
    public bool HasDefault { get { return hasDefault; } }
    public bool Default { get { return default_; } }

    public void WriteTo(global::Google.Protobuf.CodedOutputStream output) {
      // A bool is a one-byte varint, so SetData(true) writes 0x08 0x01.
      if (hasData) { output.WriteTag(8); output.WriteBool(data_); }
      if (hasDefault) { output.WriteTag(16); output.WriteBool(default_); }
    }

    public byte[] ToByteArray() { return MessageWire.ToByteArray(WriteTo); }

    global::Google.ProtocolBuffers.IMessageLite global::Google.ProtocolBuffers.IMessageLite.ParseNew(byte[] data) { return ParseFrom(data); }

    public static BoolMessage ParseFrom(byte[] data) {
      var result = new BoolMessage();
      var input = new global::Google.Protobuf.CodedInputStream(data);
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch (tag) {
          case 8: result.data_ = input.ReadBool(); result.hasData = true; break;
          case 16: result.default_ = input.ReadBool(); result.hasDefault = true; break;
          default: input.SkipLastField(); break;
        }
      }
      return result;
    }

    public static Builder CreateBuilder() { return new Builder(); }

    public sealed class Builder {
      private BoolMessage result = new BoolMessage();
      public Builder SetData(bool value) { result.data_ = value; result.hasData = true; return this; }
      public BoolMessage Build() { return result; }
    }
  }

  // message DoubleMessage { optional double data = 1; optional double default = 2; }
  public sealed partial class DoubleMessage : global::Google.ProtocolBuffers.IMessageLite {
    private static readonly DoubleMessage defaultInstance = new DoubleMessage();
    public static DoubleMessage DefaultInstance { get { return defaultInstance; } }

    private bool hasData;
    private double data_;
    public double Data { get { return data_; } }

    private bool hasDefault;
    private double default_;
    public bool HasDefault { get { return hasDefault; } }
    public double Default { get { return default_; } }

    public void WriteTo(global::Google.Protobuf.CodedOutputStream output) {
      // Tags 9 and 17 are fields 1 and 2 with wire type 1; WriteDouble emits eight little-endian
      // bytes, so each present field takes nine bytes.
      if (hasData) { output.WriteTag(9); output.WriteDouble(data_); }
      if (hasDefault) { output.WriteTag(17); output.WriteDouble(default_); }
    }

    public byte[] ToByteArray() { return MessageWire.ToByteArray(WriteTo); }

    global::Google.ProtocolBuffers.IMessageLite global::Google.ProtocolBuffers.IMessageLite.ParseNew(byte[] data) { return ParseFrom(data); }

    public static DoubleMessage ParseFrom(byte[] data) {
      var result = new DoubleMessage();
      var input = new global::Google.Protobuf.CodedInputStream(data);
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch (tag) {
          case 9: result.data_ = input.ReadDouble(); result.hasData = true; break;
          case 17: result.default_ = input.ReadDouble(); result.hasDefault = true; break;
          default: input.SkipLastField(); break;
        }
      }
      return result;
    }

    public static Builder CreateBuilder() { return new Builder(); }

    public sealed class Builder {
      private DoubleMessage result = new DoubleMessage();
      public Builder SetData(double value) { result.data_ = value; result.hasData = true; return this; }
      public DoubleMessage Build() { return result; }
    }
  }

  // message EventMessage { optional bool data = 1; }
  public sealed partial class EventMessage : global::Google.ProtocolBuffers.IMessageLite {
    private static readonly EventMessage defaultInstance = new EventMessage();
    public static EventMessage DefaultInstance { get { return defaultInstance; } }

    private bool hasData;
    private bool data_;
    public bool Data { get { return data_; } }

    public void WriteTo(global::Google.Protobuf.CodedOutputStream output) {
      if (hasData) { output.WriteTag(8); output.WriteBool(data_); }
    }

    public byte[] ToByteArray() { return MessageWire.ToByteArray(WriteTo); }

    global::Google.ProtocolBuffers.IMessageLite global::Google.ProtocolBuffers.IMessageLite.ParseNew(byte[] data) { return ParseFrom(data); }

    public static EventMessage ParseFrom(byte[] data) {
      var result = new EventMessage();
      var input = new global::Google.Protobuf.CodedInputStream(data);
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch (tag) {
          // Only field 1 is known here, so a tag 16 from a peer that sends a second field falls to
          // the default case and is skipped.
          case 8: result.data_ = input.ReadBool(); result.hasData = true; break;
          default: input.SkipLastField(); break;
        }
      }
      return result;
    }

    public static Builder CreateBuilder() { return new Builder(); }

    public sealed class Builder {
      private EventMessage result = new EventMessage();
      public Builder SetData(bool value) { result.data_ = value; result.hasData = true; return this; }
      public EventMessage Build() { return result; }
    }
  }

  // message ValueData { optional string name = 1; oneof value { int32 int32Data = 2;
  //   bool boolData = 3; double doubleData = 4; string stringData = 5; } }
  public sealed partial class ValueData {
    private string name_ = "";
    public string Name { get { return name_; } }

    private bool hasInt32Data;
    private int int32Data_;
    public bool HasInt32Data { get { return hasInt32Data; } }
    public int Int32Data { get { return int32Data_; } }

    private bool hasBoolData;
    private bool boolData_;
    public bool HasBoolData { get { return hasBoolData; } }
    public bool BoolData { get { return boolData_; } }

    private bool hasDoubleData;
    private double doubleData_;
    public bool HasDoubleData { get { return hasDoubleData; } }
    public double DoubleData { get { return doubleData_; } }

    private bool hasStringData;
    private string stringData_ = "";
    public bool HasStringData { get { return hasStringData; } }
    public string StringData { get { return stringData_; } }

    public void WriteTo(global::Google.Protobuf.CodedOutputStream output) {
      // Name has no has flag and is always written, even when empty, so the smallest ValueData is
      // the two bytes 0x0A 0x00.
      output.WriteTag(10); output.WriteString(name_);
      if (hasInt32Data) { output.WriteTag(16); output.WriteInt32(int32Data_); }
      if (hasBoolData) { output.WriteTag(24); output.WriteBool(boolData_); }
      // Tag 33 is field 4 with wire type 1 (eight bytes), tag 42 is field 5 length-delimited.
      if (hasDoubleData) { output.WriteTag(33); output.WriteDouble(doubleData_); }
      if (hasStringData) { output.WriteTag(42); output.WriteString(stringData_); }
    }

    public byte[] ToByteArray() { return MessageWire.ToByteArray(WriteTo); }

    /// <summary>
    /// A later value field replaces an earlier one, as in a oneof.
    /// </summary>
    public static ValueData ParseFrom(byte[] data) {
      // Parsing goes through the builder so that ClearValue applies: data holding field 2 then
      // field 4 ends with only the double marked present.
      var builder = CreateBuilder();
      var input = new global::Google.Protobuf.CodedInputStream(data);
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch (tag) {
          case 10: builder.SetName(input.ReadString()); break;
          case 16: builder.SetInt32Data(input.ReadInt32()); break;
          case 24: builder.SetBoolData(input.ReadBool()); break;
          case 33: builder.SetDoubleData(input.ReadDouble()); break;
          case 42: builder.SetStringData(input.ReadString()); break;
          default: input.SkipLastField(); break;
        }
      }
      return builder.Build();
    }

    public static Builder CreateBuilder() { return new Builder(); }

    public sealed class Builder {
      private ValueData result = new ValueData();
      public Builder SetName(string value) { result.name_ = value; return this; }
      public Builder SetInt32Data(int value) { ClearValue(); result.int32Data_ = value; result.hasInt32Data = true; return this; }
      public Builder SetBoolData(bool value) { ClearValue(); result.boolData_ = value; result.hasBoolData = true; return this; }
      public Builder SetDoubleData(double value) { ClearValue(); result.doubleData_ = value; result.hasDoubleData = true; return this; }
      public Builder SetStringData(string value) { ClearValue(); result.stringData_ = value; result.hasStringData = true; return this; }
      /// <summary>
      /// Only the has flags are cleared; the earlier value stays in its field, so after
      /// SetInt32Data(5) then SetBoolData(true) Int32Data still returns 5 while HasInt32Data is
      /// false.
      /// </summary>
      private void ClearValue() { result.hasInt32Data = result.hasBoolData = result.hasDoubleData = result.hasStringData = false; }
      public ValueData Build() { return result; }
    }
  }

  // message ListMessage { repeated ValueData data = 1; }
  public sealed partial class ListMessage : global::Google.ProtocolBuffers.IMessageLite {
    private static readonly ListMessage defaultInstance = new ListMessage();
    public static ListMessage DefaultInstance { get { return defaultInstance; } }

    /// <summary>
    /// Elements keep the order they were added or parsed in, and that order is written back out.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ValueData> data_ = new global::System.Collections.Generic.List<ValueData>();
    public int DataCount { get { return data_.Count; } }
    /// <summary>
    /// Out-of-range index throws ArgumentOutOfRangeException from the list; check DataCount first.
    /// </summary>
    public ValueData GetData(int index) { return data_[index]; }

    public void WriteTo(global::Google.Protobuf.CodedOutputStream output) {
      foreach (ValueData element in data_) {
        // Each element is serialized on its own and written as length-delimited field 1,
        // WriteBytes prefixing its length: an element with only an empty name becomes 0x0A 0x02
        // 0x0A 0x00. An empty list writes nothing.
        output.WriteTag(10); output.WriteBytes(global::Google.Protobuf.ByteString.CopyFrom(element.ToByteArray()));
      }
    }

    public byte[] ToByteArray() { return MessageWire.ToByteArray(WriteTo); }

    global::Google.ProtocolBuffers.IMessageLite global::Google.ProtocolBuffers.IMessageLite.ParseNew(byte[] data) { return ParseFrom(data); }

    public static ListMessage ParseFrom(byte[] data) {
      var result = new ListMessage();
      var input = new global::Google.Protobuf.CodedInputStream(data);
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch (tag) {
          // ReadBytes takes the length-prefixed payload, which ValueData.ParseFrom turns into a
          // new element appended at the end.
          case 10: result.data_.Add(ValueData.ParseFrom(input.ReadBytes().ToByteArray())); break;
          default: input.SkipLastField(); break;
        }
      }
      return result;
    }

    public static Builder CreateBuilder() { return new Builder(); }

    public sealed class Builder {
      private ListMessage result = new ListMessage();
      /// <summary>
      /// Stores the given instance itself, so changing that ValueData through its builder
      /// afterwards also changes the list's element.
      /// </summary>
      public Builder AddData(ValueData value) { result.data_.Add(value); return this; }
      public ListMessage Build() { return result; }
    }
  }
  #endregion

}
