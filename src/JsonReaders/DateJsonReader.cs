/*
 * Reads a date-only value: null stays null, a DateTime passes through, and anything else is parsed
 * from its string form; the result is then cut to midnight, so 14:30 becomes 00:00 the same day.
 */
using System;
using System.Reflection;
using Sysato.JsonReaders;

namespace Sysato.AspNetCore.WebConsole.Themes.IView.JsonReaders
{
	
	public class DateJsonReader : IJsonReader
	{
		private readonly MemberInfo _memberInfo;

		public DateJsonReader (MemberInfo memberInfo)
		{
			_memberInfo = memberInfo;
		}


		public object GetValue (object value)
		{
			var date = GetDateTime (value);
			if (date.HasValue)
			{
				// A Utc value is shifted to local time before the time is dropped, so its day can
				// change.
				return TimeZoneInfo.ConvertTime (date.Value, TimeZoneInfo.Local).Date;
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
				return DateTime.Parse (dateTimeString);
			}
			return DateTime.Parse (value.ToString ());
		}
	}
}
