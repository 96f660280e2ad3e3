using System;
using System.Data;
using Microsoft.Data.Sqlite;

namespace TrackIt.Core.DataAccess
{
	/// <summary>
	/// Opens the program's database connections. Microsoft.Data.Sqlite stands in for the
	/// program's database server.
	/// </summary>
	public class DataAccess : IDisposable
	{
		private static DataAccessConfigurationManager _configurationManager = null;

		public static DataAccessConfigurationManager ConfigurationManager
		{
			get
			{
				if (_configurationManager == null)
				{
					_configurationManager = new DataAccessConfigurationManager();
				}
				return _configurationManager;
			}
		}

		/// <summary>
		/// The connection is handed out closed; the caller opens and disposes it.
		/// </summary>
		public IDbConnection GetConnection(string connectionString)
		{
			return new SqliteConnection(connectionString);
		}

		public void Dispose()
		{
		}
	}
}
