/*
 * Supplies the "IView" theme, with a value formatter factory built from the service provider and a
 * per-member choice of reader that turns incoming form values into typed values. GetJsonReader
 * takes the field or property type, unwraps Nullable, then checks for bool, TimeSpan, DateTime and
 * enum in that order; any other type gets null.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Reflection;
using Sysato.AspNetCore.Thematization;
using Sysato.JsonReaders.Primitives;
using Moonlit.Formatting;
using Sysato.AspNetCore.WebConsole.Themes.IView.JsonReaders;
using Sysato.JsonReaders;
using Sysato.AspNetCore;

namespace Sysato.AspNetCore.WebConsole.Themes.IView
{
	public class IViewJSTheme : Theme
	{
		public override IValueFormatterFactory CrateValueFormatterFactory (IServiceProvider serviceProvider)
		{
			return new ValueFormatterFactory (serviceProvider);
		}

		public override string Name => "IView";

		public override IJsonReader GetJsonReader (MemberInfo member)
		{
			var memberInfoType = GetMemberInfoType (member);
			// Unwrapping means a DateTime? member picks the same reader as a plain DateTime.
			memberInfoType = Nullable.GetUnderlyingType (memberInfoType) ?? memberInfoType;
			var dataType = member.GetCustomAttributes().OfType<DataTypeAttribute>().FirstOrDefault();
			if (memberInfoType == typeof (bool))
			{
				return new BooleanJsonReader ();
			}
			if (memberInfoType == typeof (TimeSpan))
			{
				return new TimeSpanJsonReader ();
			}
			if (memberInfoType == typeof (DateTime))
			{
				// Without a DataType attribute, a DateTime member keeps its time of day.
				if (dataType == null)
				{
					return new DateTimeJsonReader (member);
				}
				// Names are lower-cased, so DataType.Date ("Date") matches "date". Any other name
				// leaves the switch, and because DateTime is not an enum, the method ends at null.
				switch (dataType.GetDataTypeName ().ToLowerInvariant ())
				{
					case "date":
					return new DateJsonReader (member);
					case "datetime":
					return new DateTimeJsonReader (member);
				}
			}
			if (memberInfoType.IsEnum)
			{
				return new EnumJsonReader (memberInfoType);
			}
			return null;
		}

		/// <summary>
		/// Only fields and properties yield a type here.
		/// </summary>
		private Type GetMemberInfoType (MemberInfo member)
		{
			switch (member.MemberType)
			{
				case MemberTypes.Field:
					return ((FieldInfo) member).FieldType;
				case MemberTypes.Property:
					return ((PropertyInfo) member).PropertyType;
			}
			return null;
		}
	}
}
