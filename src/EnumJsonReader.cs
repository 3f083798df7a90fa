/*
 * Converts a raw JSON number into a member of the enumeration type fixed at construction.
 */
using System;
using Sysato.JsonReaders;

namespace Sysato.AspNetCore.WebConsole.Themes.IView
{
    public class EnumJsonReader : IJsonReader
    {
        private readonly Type _memberType;

        public EnumJsonReader(Type memberType)
        {
            _memberType = memberType;
        }

        public object GetValue(object value)
        {
            // Null yields null; Enum.ToObject throws unless the value is integral.
            return value == null ? null : Enum.ToObject(_memberType, value);
        }
    }
}
