namespace TrackIt.Utility.Common
{
	/// <summary>
	/// A timer that runs from the moment it is made, as Log.TraceIn hands it out.
	/// </summary>
	public class Stopwatch
	{
		private System.Diagnostics.Stopwatch _watch = System.Diagnostics.Stopwatch.StartNew();

		public long ElapsedMilliseconds
		{
			get
			{
				return _watch.ElapsedMilliseconds;
			}
		}
	}
}
