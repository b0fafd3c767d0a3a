/*
 * Declares the matching serializer, which opens a stream, writes a Property to it, and closes it.
 */
using System.IO;
using Polenter.Serialization.Core;

namespace Polenter.Serialization.Advanced.Serializing
{
    public interface IPropertySerializer
    {
        void Open(Stream stream);
        void Serialize(Property property);
        void Close();
    }
}
