/*
 * Defines the configuration component's error codes; the single code's message format is only its
 * first parameter.
 */
using TrackIt.Framework.ErrorHandling;

namespace TrackIt.Core.Configuration
{
	public sealed class ConfigurationErrorCode : ErrorCode
	{
		private ConfigurationErrorCode(string code)
			: base(code)
		{
		}

		[DefaultErrorMessage("{0}")]
		public static readonly ConfigurationErrorCode ConfigurationBoostrapError = new ConfigurationErrorCode("Core.Configuration.001");
	}
}
