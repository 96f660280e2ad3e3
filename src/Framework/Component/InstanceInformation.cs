namespace TrackIt.Framework.Component
{
	/// <summary>
	/// Describes a component instance: its type and the host and port it serves from.
	/// </summary>
	public class InstanceInformation
	{
		private ComponentInstanceType _instanceType;
		private string _host;
		private int _port;

		public InstanceInformation(ComponentInstanceType instanceType, string host, int port)
		{
			_instanceType = instanceType;
			_host = host;
			_port = port;
		}

		public ComponentInstanceType InstanceType
		{
			get
			{
				return _instanceType;
			}
		}

		public string Host
		{
			get
			{
				return _host;
			}
		}

		public int Port
		{
			get
			{
				return _port;
			}
		}
	}
}
