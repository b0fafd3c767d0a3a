/*
 * Declares a deserializer that opens a stream, reads a Property from it, and closes it.
 */
using System.IO;
using Polenter.Serialization.Core;

namespace Polenter.Serialization.Advanced.Deserializing
{
    public interface IPropertyDeserializer
    {
        void Open(Stream stream);
        Property Deserialize();
        void Close();
    }
}
