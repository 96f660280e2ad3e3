using System;

namespace TrackIt.Framework.Component
{
	/// <summary>
	/// The life cycle that every component handed out by a factory goes through.
	/// </summary>
	public interface IComponent : IDisposable
	{
		void OnInit(object initData);
		void OnReinit(object initData);
		void OnRegister();
		void OnRelease();
		void OnDispose();
		InstanceInformation GetInstanceInformation();
	}
}
