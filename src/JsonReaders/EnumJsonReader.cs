/*
 * Turns a raw numeric value into the enum type the theme chose, so 2 becomes the value 2 even if
 * no member is named for it.
 */
using System;
using Sysato.JsonReaders;

namespace Sysato.AspNetCore.WebConsole.Themes.IView.JsonReaders
{
	public class EnumJsonReader : IJsonReader
	{
		private readonly Type _memberType;

		public EnumJsonReader (Type memberType)
		{
			_memberType = memberType;
		}

		public object GetValue (object value)
		{
			return value == default ? default : Enum.ToObject (_memberType, value);
		}
	}
}
