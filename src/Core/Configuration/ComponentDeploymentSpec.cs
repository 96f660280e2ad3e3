namespace TrackIt.Core.Configuration
{
	/// <summary>
	/// Which classes a component's factory loads: the implementation and the optional observer.
	/// </summary>
	public class ComponentDeploymentSpec : OtherComponentConfiguration
	{
		public ComponentDeploymentSpec(string component)
			: base(component)
		{
		}

		public string ImplementationClass
		{
			get
			{
				return GetSetting("ImplementationClass");
			}
		}

		public string ObserverClass
		{
			get
			{
				return GetSetting("ObserverClass");
			}
		}
	}
}
