using System;

namespace TrackIt.Framework.ErrorHandling
{
	/// <summary>
	/// The message of the ErrorCode held by the static field that carries this attribute. The
	/// message is a format string that the exception's parameters fill.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class DefaultErrorMessageAttribute : Attribute
	{
		private string _message;

		public DefaultErrorMessageAttribute(string message)
		{
			_message = message;
		}

		public string Message
		{
			get
			{
				return _message;
			}
		}
	}
}
