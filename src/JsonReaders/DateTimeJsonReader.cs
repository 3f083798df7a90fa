/*
 * Reads a full date-time: null stays null, a DateTime passes through, and anything else is parsed
 * from its string form before being converted to server local time.
 */
using System;
using System.Reflection;
using Sysato.JsonReaders;

namespace Sysato.AspNetCore.WebConsole.Themes.IView.JsonReaders
{
	public class DateTimeJsonReader : IJsonReader
	{
		private readonly MemberInfo _memberInfo;

		public DateTimeJsonReader (MemberInfo memberInfo)
		{
			_memberInfo = memberInfo;
		}


		public object GetValue (object value)
		{
			var date = GetDateTime (value);
			if (date.HasValue)
			{
				// A Utc value is shifted by the local offset, while Local and Unspecified values
				// come back unchanged.
				return TimeZoneInfo.ConvertTime (date.Value, TimeZoneInfo.Local);
			}
			return default;
		}

		private static DateTime? GetDateTime (object value)
		{
			if (value == default)
			{
				return default;
			}
			if (value is DateTime dateTime)
			{
				return dateTime;
			}
			if (value is string dateTimeString)
			{
				return DateTime.Parse(dateTimeString);
			}
			return DateTime.Parse (value.ToString ());
		}
	}
}
