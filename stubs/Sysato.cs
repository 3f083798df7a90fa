/*
 * Stand-in for the web console host's Sysato types: the reader contract, its bool reader and the
 * theme base and container. Only the members that src/ and the example call.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Moonlit.Formatting;
using Sysato.JsonReaders;

namespace Sysato.JsonReaders
{
	public interface IJsonReader
	{
		object GetValue (object value);
	}
}

namespace Sysato.JsonReaders.Primitives
{
	public class BooleanJsonReader : IJsonReader
	{
		public object GetValue (object value)
		{
			if (value is string text)
			{
				return string.IsNullOrWhiteSpace (text) ? null : bool.Parse (text);
			}
			return value == null ? null : Convert.ToBoolean (value);
		}
	}
}

namespace Sysato.AspNetCore.Thematization
{
	public abstract class Theme
	{
		public abstract string Name { get; }

		public abstract IValueFormatterFactory CrateValueFormatterFactory (IServiceProvider serviceProvider);

		public abstract IJsonReader GetJsonReader (MemberInfo member);
	}

	public class ThemeContainer
	{
		private readonly Dictionary<string, Theme> _themes = new Dictionary<string, Theme> ();

		public void Register (Theme theme)
		{
			_themes[theme.Name] = theme;
		}

		public Theme GetTheme (string name)
		{
			return _themes[name];
		}
	}
}
