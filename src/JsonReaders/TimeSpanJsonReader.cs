/*
 * Parses strings such as "01:30:00" into a TimeSpan, maps null and blank strings to null, and
 * returns any other value unchanged.
 */
using System;
using Sysato.JsonReaders;

namespace Sysato.AspNetCore.WebConsole.Themes.IView.JsonReaders
{
	public class TimeSpanJsonReader : IJsonReader
	{
		public object GetValue (object value)
		{
			if (value == default)
			{
				return default;
			}
			if (value is string timeSpanString)
			{
				if (string.IsNullOrWhiteSpace (timeSpanString))
				{
					return default;
				}
				return TimeSpan.Parse (timeSpanString);
			}
			return value;
		}


	}
}
