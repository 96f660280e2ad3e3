/*
 * Tags a method with a free-form component method type string, stored exactly as given and exposed
 * read-only.
 */
using System;

namespace TrackIt.Utility.CodeGeneration
{
	[AttributeUsage(AttributeTargets.Method)]
	public sealed class ComponentMethodTypeAttribute : Attribute
	{
		private string _componentMethodType;

		public ComponentMethodTypeAttribute(string componentMethodType)
		{
			_componentMethodType = componentMethodType;
		}

		public string ComponentMethodType
		{
			get
			{
				return _componentMethodType;
			}
		}
	}
}
