/*
 * Tags a class with a component name string, stored exactly as given and exposed read-only.
 */
using System;

namespace TrackIt.Utility.CodeGeneration
{
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ComponentNameAttribute : Attribute
	{
		private string _componentName;

		public ComponentNameAttribute(string componentName)
		{
			_componentName = componentName;
		}

		public string ComponentName
		{
			get
			{
				return _componentName;
			}
		}
	}
}
