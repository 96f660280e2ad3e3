namespace TrackIt.Utility.Common.Logging
{
	/// <summary>
	/// Names the part of the program that a log message comes from.
	/// </summary>
	public class LoggingCategory
	{
		private string _name;

		public LoggingCategory(string name)
		{
			_name = name;
		}

		public string Name
		{
			get
			{
				return _name;
			}
		}
	}
}
