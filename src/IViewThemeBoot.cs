/*
 * Registers one IViewJSTheme in the ThemeContainer taken from the boot context's service provider
 * when Up runs.
 */
using Sysato.AspNetCore.Thematization;
using Microsoft.Extensions.DependencyInjection;

namespace Sysato.AspNetCore.WebConsole.Themes.IView
{
    public class IViewThemeBoot : Moonlit.App.IBoot
    {
        public void Up(Moonlit.App.BootContext bootContext)
        {
            // Throws if no ThemeContainer is registered.
            var themes = bootContext.ServiceProvider.GetRequiredService<ThemeContainer>();
            themes.Register(new IViewJSTheme());
        }

        public int Priority { get; }
    }
}
