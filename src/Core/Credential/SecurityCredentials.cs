namespace TrackIt.Core.Credential
{
	/// <summary>
	/// The credentials of the authority calling a component. The licensing component only passes
	/// them on.
	/// </summary>
	public class SecurityCredentials
	{
	}
}
