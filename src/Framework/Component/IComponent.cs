namespace TrackIt.Framework.Component
{
	/// <summary>
	/// Marks a class that a component factory hands out, such as Licensing.
	/// </summary>
	public interface IComponent
	{
	}
}
