/*
 * Stand-in for the web console host's Moonlit types: the boot contract and the value formatter
 * factory. Only the members that src/ and the example call.
 */
using System;

namespace Moonlit.App
{
	public interface IBoot
	{
		void Up (BootContext bootContext);

		int Priority { get; }
	}

	public class BootContext
	{
		public BootContext (IServiceProvider serviceProvider)
		{
			ServiceProvider = serviceProvider;
		}

		public IServiceProvider ServiceProvider { get; }
	}
}

namespace Moonlit.Formatting
{
	public interface IValueFormatterFactory
	{
	}

	public class ValueFormatterFactory : IValueFormatterFactory
	{
		public ValueFormatterFactory (IServiceProvider serviceProvider)
		{
			ServiceProvider = serviceProvider;
		}

		public IServiceProvider ServiceProvider { get; }
	}
}
