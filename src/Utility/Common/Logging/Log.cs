/*
 * Routes every level through one Write method. Write formats the text, prefixes the category name
 * and passes the level as Trace's category, so the output goes to whichever Trace listeners are
 * configured.
 */
using System;

namespace TrackIt.Utility.Common.Logging
{
	/// <summary>
	/// Writes the program's log through System.Diagnostics.Trace. A message with no arguments is
	/// written as it is, so braces in it need no escaping.
	/// </summary>
	public static class Log
	{
		public static void Debug(string format, params object[] args)
		{
			Write("Debug", null, format, args);
		}

		public static void Error(string format, params object[] args)
		{
			Write("Error", null, format, args);
		}

		public static void Error(Exception exception, string message)
		{
			// The message and exception are concatenated rather than formatted, so their braces
			// never reach string.Format.
			Write("Error", null, message + Environment.NewLine + exception, null);
		}

		public static void Error(LoggingCategory category, Exception exception)
		{
			Write("Error", category, exception.ToString(), null);
		}

		public static void Warn(LoggingCategory category, string message)
		{
			Write("Warn", category, message, null);
		}

		public static void WarnForce(string message)
		{
			Write("Warn", null, message, null);
		}

		/// <summary>
		/// The category is not used here. The stopwatch is already running, so TraceOut reports the
		/// time from this call until it reads the stopwatch.
		/// </summary>
		public static Stopwatch TraceIn(LoggingCategory category)
		{
			return new Stopwatch();
		}

		public static void TraceOut(LoggingCategory category, Stopwatch stopwatch)
		{
			Write("Trace", category, "Elapsed: " + stopwatch.ElapsedMilliseconds + " ms", null);
		}

		private static void Write(string level, LoggingCategory category, string format, object[] args)
		{
			string message = format;
			// With arguments, any literal brace in the format must be doubled or string.Format
			// throws; for example, Debug("{0} ms", 5) writes "5 ms".
			if (args != null && args.Length > 0)
			{
				message = string.Format(format, args);
			}
			if (category != null)
			{
				// A category becomes a prefix; for example, a category named Db turns "ready" into
				// "Db: ready".
				message = category.Name + ": " + message;
			}
			System.Diagnostics.Trace.WriteLine(message, level);
		}
	}
}
