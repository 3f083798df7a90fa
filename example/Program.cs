/*
 * Stands in for the web console host: boots the IView theme plug-in, then reads one form post, a
 * JSON object on standard input, into a model through the theme's readers and prints each value.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Microsoft.Extensions.DependencyInjection;
using Moonlit.App;
using Newtonsoft.Json.Linq;
using Sysato.AspNetCore.Thematization;
using Sysato.AspNetCore.WebConsole.Themes.IView;

var provider = new ServiceCollection ().AddSingleton<ThemeContainer> ().BuildServiceProvider ();
new IViewThemeBoot ().Up (new BootContext (provider));
var theme = provider.GetRequiredService<ThemeContainer> ().GetTheme ("IView");
Console.WriteLine ($"{theme.Name}: {theme.CrateValueFormatterFactory (provider).GetType ()}");
var model = new Model ();
foreach (var property in JObject.Parse (Console.In.ReadToEnd ()).Properties ())
{
	var member = typeof (Model).GetProperty (property.Name);
	var raw = ((JValue) property.Value).Value;
	var reader = theme.GetJsonReader (member);
	var value = reader == null ? raw : reader.GetValue (raw);
	member.SetValue (model, value);
	Console.WriteLine ($"{property.Name} = {value ?? "null"} ({value?.GetType ().Name ?? "null"})");
}

class Model
{
	public bool Active { get; set; }
	public TimeSpan? Duration { get; set; }
	[DataType (DataType.Date)]
	public DateTime Birthday { get; set; }
	public DateTime CreatedAt { get; set; }
	public DayOfWeek? Day { get; set; }
	public string Name { get; set; }
}
