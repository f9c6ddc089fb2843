/*
 * Supplies a configuration engine over the static TempSettings value, for connection string
 * settings only.
 */
using System.Configuration;
using Ralralor.Sri.Mapping.Api.Engine;
using Ralralor.Sri.Mapping.Api.Factory;

namespace org.ralralor.ma.Factory
{
	public class TempConnectionStringFactory : IConfigurationStoreFactory
	{
		public static ConnectionStringSettings TempSettings { get; set; }

		public IConfigurationStoreEngine<TSettings> GetEngine<TSettings>()
		{
			var tempSettings = TempSettings;
			if (tempSettings != null && typeof (TSettings) == typeof (ConnectionStringSettings))
			{
				return (IConfigurationStoreEngine<TSettings>)(object) new TempConnectionStringEngine(tempSettings);
			}
			// Returns null when no temporary setting is set or another settings type is requested.
			return null;
		}
	}
}
