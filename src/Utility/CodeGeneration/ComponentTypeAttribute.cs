/*
 * Marks a class with a component type string, kept unchanged and readable through ComponentType.
 */
using System;

namespace TrackIt.Utility.CodeGeneration
{
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ComponentTypeAttribute : Attribute
	{
		private string _componentType;

		public ComponentTypeAttribute(string componentType)
		{
			_componentType = componentType;
		}

		public string ComponentType
		{
			get
			{
				return _componentType;
			}
		}
	}
}
