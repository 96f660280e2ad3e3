namespace TrackIt.Framework.Component
{
	/// <summary>
	/// Kinds of component instances. The name of each forms the class name that a factory loads,
	/// such as "Licensing" + "LocalInstance".
	/// </summary>
	public enum ComponentInstanceType
	{
		SynchInstance,
		LocalInstance
	}
}
