/*
 * Hands out a new DataAccess on every call; nothing is cached or shared.
 */
namespace TrackIt.Core.DataAccess
{
	public static class DataAccessFactory
	{
		public static DataAccess GetInstance()
		{
			return new DataAccess();
		}
	}
}
