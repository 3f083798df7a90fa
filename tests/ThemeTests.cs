/*
 * The jobs of the IView theme, joined as the host joins them: boot, the theme, its choice of reader
 * per model member, and each reader's values. Dates are checked by Kind and ToUniversalTime, so the
 * tests pass in any time zone.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Microsoft.Extensions.DependencyInjection;
using Moonlit.App;
using Moonlit.Formatting;
using Sysato.AspNetCore.Thematization;
using Sysato.AspNetCore.WebConsole.Themes.IView.JsonReaders;
using Sysato.JsonReaders;
using Sysato.JsonReaders.Primitives;
using Xunit;

namespace Sysato.AspNetCore.WebConsole.Themes.IView.Tests
{
	/// <summary>
	/// Tests the IView theme through the same boot path the host uses. Each test builds a fresh
	/// provider holding only a ThemeContainer singleton, boots the theme and fetches it under the
	/// name "IView". It then asks the theme for a reader for one member of the private model. The
	/// model's members differ by type, nullability and DataType attribute, so each reader choice is
	/// covered, including members that get no reader at all. The reader tests feed text, typed
	/// values, blanks and null through the chosen readers.
	/// </summary>
	public class ThemeTests
	{
		private class Model
		{
			/// <summary>
			/// Active is a field rather than a property; Reader looks members up with GetMember, so
			/// fields resolve as well.
			/// </summary>
			public bool? Active = null;
			public TimeSpan Duration { get; set; }
			public DateTime CreatedAt { get; set; }
			[DataType (DataType.Date)]
			public DateTime? Birthday { get; set; }
			[DataType (DataType.DateTime)]
			public DateTime Stamp { get; set; }
			/// <summary>
			/// The tests expect no reader for a Time-annotated DateTime, while Stamp, annotated
			/// DateTime, still gets the DateTime reader.
			/// </summary>
			[DataType (DataType.Time)]
			public DateTime Clock { get; set; }
			public DayOfWeek? Day { get; set; }
			public string Name { get; set; }
		}

		/// <summary>
		/// At 23:30 UTC, conversion to local time crosses midnight in any zone east of UTC, so the
		/// date checks also cover a change of day.
		/// </summary>
		private static readonly DateTime Utc = new DateTime (2026, 12, 17, 23, 30, 0, DateTimeKind.Utc);

		private static IServiceProvider NewProvider ()
		{
			return new ServiceCollection ().AddSingleton<ThemeContainer> ().BuildServiceProvider ();
		}

		/// <summary>
		/// The ThemeContainer is a singleton, so the theme that Up registers is the one GetTheme
		/// returns from the same provider.
		/// </summary>
		private static Theme Boot (IServiceProvider provider)
		{
			new IViewThemeBoot ().Up (new BootContext (provider));
			return provider.GetRequiredService<ThemeContainer> ().GetTheme ("IView");
		}

		private static IJsonReader Reader (string member)
		{
			// GetMember returns an empty array for an unknown name, so a misspelled member throws
			// IndexOutOfRangeException here.
			return Boot (NewProvider ()).GetJsonReader (typeof (Model).GetMember (member)[0]);
		}

		[Fact]
		public void BootRegistersTheThemeAndNeedsAContainer ()
		{
			Assert.IsType<IViewJSTheme> (Boot (NewProvider ()));
			var empty = new ServiceCollection ().BuildServiceProvider ();
			// The empty provider has no ThemeContainer, and boot is expected to fail with
			// InvalidOperationException rather than skip registration.
			Assert.Throws<InvalidOperationException> (() => new IViewThemeBoot ().Up (new BootContext (empty)));
		}

		[Fact]
		public void ThemeIsNamedIViewAndBuildsItsFormatterFactoryFromTheProvider ()
		{
			var provider = NewProvider ();
			var theme = Boot (provider);
			Assert.Equal ("IView", theme.Name);
			var factory = Assert.IsType<ValueFormatterFactory> (theme.CrateValueFormatterFactory (provider));
			Assert.Same (provider, factory.ServiceProvider);
		}

		[Fact]
		public void ReaderIsChosenByMemberType ()
		{
			Assert.IsType<BooleanJsonReader> (Reader ("Active"));
			Assert.IsType<TimeSpanJsonReader> (Reader ("Duration"));
			Assert.IsType<DateTimeJsonReader> (Reader ("CreatedAt"));
			Assert.IsType<DateJsonReader> (Reader ("Birthday"));
			Assert.IsType<DateTimeJsonReader> (Reader ("Stamp"));
			Assert.Null (Reader ("Clock"));
			Assert.IsType<EnumJsonReader> (Reader ("Day"));
			Assert.Null (Reader ("Name"));
		}

		[Fact]
		public void BooleanReaderParsesText ()
		{
			Assert.Equal (true, Reader ("Active").GetValue ("true"));
		}

		[Fact]
		public void TimeSpanReadersParseTextAndMapBlankToNull ()
		{
			foreach (var reader in new IJsonReader[] { Reader ("Duration"), new JsonReaders.TimeSpanJsonReader () })
			{
				Assert.Equal (TimeSpan.FromMinutes (90), reader.GetValue ("01:30:00"));
				Assert.Equal (TimeSpan.FromMinutes (90), reader.GetValue ("1:30"));
				Assert.Null (reader.GetValue (" "));
				Assert.Null (reader.GetValue (null));
				// A value that is neither text nor null, such as 5L, comes back unchanged.
				Assert.Equal (5L, reader.GetValue (5L));
			}
		}

		[Fact]
		public void DateReaderCutsTheLocalTimeToMidnight ()
		{
			var reader = Reader ("Birthday");
			Assert.Null (reader.GetValue (null));
			var date = (DateTime) reader.GetValue (Utc);
			Assert.Equal (DateTimeKind.Local, date.Kind);
			Assert.Equal (Utc.ToLocalTime ().Date, date);
			// Text with no offset yields the date alone: the 14:30 is dropped, leaving midnight of
			// 2026-12-17.
			Assert.Equal (new DateTime (2026, 12, 17), reader.GetValue ("2026-12-17T14:30:00"));
		}

		[Fact]
		public void DateTimeReaderShiftsUtcToLocalTime ()
		{
			var reader = Reader ("CreatedAt");
			Assert.Null (reader.GetValue (null));
			var local = (DateTime) reader.GetValue (Utc);
			Assert.Equal (DateTimeKind.Local, local.Kind);
			Assert.Equal (Utc, local.ToUniversalTime ());
			var unspecified = new DateTime (2026, 12, 18, 14, 30, 0);
			// An Unspecified value passes through unchanged; only UTC input is shifted.
			Assert.Equal (unspecified, reader.GetValue (unspecified));
			Assert.Equal (unspecified, reader.GetValue ("2026-12-18T14:30:00"));
		}

		[Fact]
		public void EnumReadersTakeIntegralNumbersOnly ()
		{
			foreach (var reader in new IJsonReader[] { Reader ("Day"), new JsonReaders.EnumJsonReader (typeof (DayOfWeek)) })
			{
				Assert.Equal (DayOfWeek.Wednesday, reader.GetValue (3L));
				Assert.Null (reader.GetValue (null));
				// 42 names no DayOfWeek yet is still accepted, whereas the non-integral 1.5
				// throws.
				Assert.Equal ((DayOfWeek) 42, reader.GetValue (42));
				Assert.Throws<ArgumentException> (() => reader.GetValue (1.5));
			}
		}
	}
}
