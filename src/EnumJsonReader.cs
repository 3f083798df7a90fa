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
            // Enum.ToObject throws unless the value is integral.
            return Enum.ToObject(_memberType, value);
        }
    }
}
