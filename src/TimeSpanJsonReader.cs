/*
 * Converts JSON text into a TimeSpan; null or blank text yields null, and other values pass
 * through unchanged.
 */
using System;
using Sysato.JsonReaders;

namespace Sysato.AspNetCore.WebConsole.Themes.IView
{
    public class TimeSpanJsonReader : IJsonReader
    {
        public object GetValue(object value)
        {
            if (value == null)
            {
                return null;
            }

            if (value is string timeString)
            {
                if (string.IsNullOrWhiteSpace(timeString))
                {
                    return null;
                }
                
                // Malformed text throws; "1:30" parses as one hour thirty minutes.
                return TimeSpan.Parse(timeString);
            }

            return value;
        }
    }
}
