// Stands in for the Google.ProtocolBuffers runtime (the older protobuf C# port), which NuGet does
// not serve. It holds only the members that 002_VsComLibPort's generated messages call: extension
// registration and lookup. The wire encoding is handed on to the Google.Protobuf package.
using System;
using System.Collections.Generic;
using Google.Protobuf;

namespace Google.ProtocolBuffers
{
    /// <summary>A message that can be written out and can read a new message of its own type.</summary>
    public interface IMessageLite
    {
        byte[] ToByteArray();
        IMessageLite ParseNew(byte[] data);
    }

    /// <summary>An extension field as the registry and the extended message see it.</summary>
    public interface IGeneratedExtensionLite
    {
        int Number { get; }
        void WriteTo(CodedOutputStream output, object value);
        object ReadFrom(CodedInputStream input);
    }

    /// <summary>An extension field of TContainer numbered <c>number</c> that holds a TExtension message.</summary>
    public class GeneratedExtensionLite<TContainer, TExtension> : IGeneratedExtensionLite
    {
        private readonly IMessageLite messageDefaultInstance;

        public GeneratedExtensionLite(string fullName, TContainer containingTypeDefaultInstance, TExtension defaultValue,
            IMessageLite messageDefaultInstance, object enumTypeMap, int number, Descriptors.FieldType type)
        {
            this.messageDefaultInstance = messageDefaultInstance;
            Number = number;
        }

        public int Number { get; }

        public void WriteTo(CodedOutputStream output, object value)
        {
            output.WriteTag(Number, WireFormat.WireType.LengthDelimited);
            output.WriteBytes(ByteString.CopyFrom(((IMessageLite)value).ToByteArray()));
        }

        public object ReadFrom(CodedInputStream input)
        {
            return messageDefaultInstance.ParseNew(input.ReadBytes().ToByteArray());
        }
    }

    /// <summary>The extensions a parser may meet, found by extended type and field number.</summary>
    public sealed class ExtensionRegistry
    {
        private readonly Dictionary<(Type, int), IGeneratedExtensionLite> extensions = new Dictionary<(Type, int), IGeneratedExtensionLite>();

        private ExtensionRegistry() { }

        public static ExtensionRegistry CreateInstance()
        {
            return new ExtensionRegistry();
        }

        public void Add<TContainer, TExtension>(GeneratedExtensionLite<TContainer, TExtension> extension)
        {
            extensions[(typeof(TContainer), extension.Number)] = extension;
        }

        /// <summary>Returns null when no extension of that number is registered for the type.</summary>
        public IGeneratedExtensionLite Find(Type containingType, int number)
        {
            extensions.TryGetValue((containingType, number), out IGeneratedExtensionLite extension);
            return extension;
        }
    }
}

namespace Google.ProtocolBuffers.Descriptors
{
    public enum FieldType
    {
        Message
    }
}
