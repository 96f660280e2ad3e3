/*
 * An exception for configuration errors, whose message comes from an ErrorCode filled with the
 * given parameters.
 */
using System;
using TrackIt.Framework.ErrorHandling;

namespace TrackIt.Core.Configuration
{
	[Serializable]
	public class ConfigurationException : BaseException
	{
		public ConfigurationException(ErrorCode code, params object[] parameters)
			: base(code, parameters)
		{
		}
	}
}
