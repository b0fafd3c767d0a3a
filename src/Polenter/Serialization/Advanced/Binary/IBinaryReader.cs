/*
 * Declares the reader for binary serialization. Open and Close surround reads of element IDs,
 * types, numbers, names and typed values.
 */
using System;
using System.IO;
using Polenter.Serialization.Core;

namespace Polenter.Serialization.Advanced.Binary
{
    public interface IBinaryReader
    {
        byte ReadElementId();
        Type ReadType();
        int ReadNumber();
        int[] ReadNumbers();
        string ReadName();
        object ReadValue(Type expectedType);
        void Open(Stream stream);
        void Close();
    }
}
