/*
 * Declares a two-way mapping between Type objects and type-name strings.
 */
using System;

namespace Polenter.Serialization.Advanced.Serializing
{
    public interface ITypeNameConverter
    {
        string ConvertToTypeName(Type type);
        Type ConvertToType(string typeName);
    }
}
