/*
 * Declares the binary writer. Each of its Write members mirrors a Read member of IBinaryReader,
 * and Open and Close surround the writes.
 */
using System;
using System.IO;
using Polenter.Serialization.Core;

namespace Polenter.Serialization.Advanced.Binary
{
    public interface IBinaryWriter
    {
        void WriteElementId(byte id);
        void WriteType(Type type);
        void WriteName(string name);
        void WriteValue(object value);
        void WriteNumber(int number);
        void WriteNumbers(int[] numbers);
        void Open(Stream stream);
        void Close();
    }
}
