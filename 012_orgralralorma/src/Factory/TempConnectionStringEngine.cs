/*
 * Keeps one connection string setting in memory as a configuration store. Reads yield that
 * setting, and deletes or saves take effect only when the given name matches the held one.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using Ralralor.Sri.Mapping.Api.Engine;

namespace org.ralralor.ma.Factory
{
	//Class that holds and saves a temp connection string
	internal class TempConnectionStringEngine : IConfigurationStoreEngine<ConnectionStringSettings>
	{
		private ConnectionStringSettings settings;

		public TempConnectionStringEngine(ConnectionStringSettings settings)
		{
			this.settings = settings;
		}

		public void DeleteSettings(string name)
		{
			if (this.settings.Name.Equals(name))
			{
				this.settings = null;
			}
		}

		public IEnumerable<ConnectionStringSettings> GetSettings()
		{
			yield return this.settings;
		}

		public void SaveSettings(ConnectionStringSettings save)
		{
			if (save == null)
			{
				throw new ArgumentNullException("save");
			}
			// A setting with a different name is ignored, and nothing is added.
			if (this.settings.Name.Equals(save.Name))
			{
				this.settings = save;
			}
			
		}
	}
}
