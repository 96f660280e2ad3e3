using TrackIt.Core.Configuration;

namespace TrackIt.Core.DataAccess
{
	public class DataAccessConfigurationManager
	{
		private ConnectionInformationConfiguration _connectionInformationConfiguration = new ConnectionInformationConfiguration();

		public ConnectionInformationConfiguration ConnectionInformationConfiguration
		{
			get
			{
				return _connectionInformationConfiguration;
			}
		}
	}

	/// <summary>
	/// The connection settings of the data-access component, read each time they are asked for.
	/// </summary>
	public class ConnectionInformationConfiguration : OtherComponentConfiguration
	{
		public ConnectionInformationConfiguration()
			: base("TrackIt.Core.DataAccess")
		{
		}

		public ConnectionInformation Configuration
		{
			get
			{
				return new ConnectionInformation(GetSetting("ConnectionString"));
			}
		}
	}
}
