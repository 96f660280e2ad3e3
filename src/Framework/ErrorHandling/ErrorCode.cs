using System;
using System.Reflection;

namespace TrackIt.Framework.ErrorHandling
{
	/// <summary>
	/// Base of the error codes. Each code is a static readonly field of its class, and its message
	/// is the [DefaultErrorMessage] on that field.
	/// </summary>
	public class ErrorCode
	{
		private string _code;

		protected ErrorCode(string code)
		{
			_code = code;
		}

		public string Code
		{
			get
			{
				return _code;
			}
		}

		public string Message
		{
			get
			{
				foreach (FieldInfo codeField in GetType().GetFields(BindingFlags.Public | BindingFlags.Static))
				{
					if (object.ReferenceEquals(codeField.GetValue(null), this))
					{
						DefaultErrorMessageAttribute attribute = (DefaultErrorMessageAttribute)Attribute.GetCustomAttribute(codeField, typeof(DefaultErrorMessageAttribute));
						if (attribute != null)
						{
							return attribute.Message;
						}
					}
				}
				return _code;
			}
		}

		[DefaultErrorMessage("Invalid argument type. Expected: {0}, found: {1}")]
		public static readonly ErrorCode InvalidArgumentType = new ErrorCode("Framework.ErrorHandling.001");

		[DefaultErrorMessage("The component could not be initialized.")]
		public static readonly ErrorCode ComponentInitializationError = new ErrorCode("Framework.ErrorHandling.002");
	}
}
