/*
 * Carries a connection string exactly as given; a null or empty string is kept unchecked.
 */
namespace TrackIt.Core.DataAccess
{
	public class ConnectionInformation
	{
		private string _connectionString;

		public ConnectionInformation(string connectionString)
		{
			_connectionString = connectionString;
		}

		public string ConnectionString
		{
			get
			{
				return _connectionString;
			}
		}
	}
}
