/*
 * Gives the program's exceptions one message path. Each constructor that takes a code passes the
 * code and its parameters to FormatMessage before the base Exception is built, and stores the code
 * so callers can compare it by reference.
 */
using System;

namespace TrackIt.Framework.ErrorHandling
{
	/// <summary>
	/// Base of the program's exceptions. It keeps its ErrorCode, and its Message is that code's
	/// message filled with the parameters.
	/// </summary>
	[Serializable]
	public class BaseException : Exception
	{
		private ErrorCode _errorCode = null;

		/// <summary>
		/// The no-argument constructor and the one that only wraps an exception leave ErrorCode
		/// null.
		/// </summary>
		public BaseException()
			: base()
		{
		}

		public BaseException(ErrorCode code, params object[] parameters)
			: base(FormatMessage(code, parameters))
		{
			_errorCode = code;
		}

		public BaseException(Exception wrappedException, ErrorCode code, params object[] parameters)
			: base(FormatMessage(code, parameters), wrappedException)
		{
			_errorCode = code;
		}

		public BaseException(Exception wrappedException)
			: base(wrappedException.Message, wrappedException)
		{
		}

		protected BaseException(
		  System.Runtime.Serialization.SerializationInfo info,
		  System.Runtime.Serialization.StreamingContext context)
			: base(info, context)
		{
		}

		public ErrorCode ErrorCode
		{
			get
			{
				return _errorCode;
			}
		}

		private static string FormatMessage(ErrorCode code, object[] parameters)
		{
			// With no parameters, the message is returned as written and its braces stay literal.
			// With parameters, it is formatted; for example, InvalidArgumentType with "Number" and
			// "String" gives "Invalid argument type. Expected: Number, found: String".
			if (parameters == null || parameters.Length == 0)
			{
				return code.Message;
			}
			return string.Format(code.Message, parameters);
		}
	}
}
