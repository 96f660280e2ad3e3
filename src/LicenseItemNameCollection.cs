/*
 * A serializable list of strings that adds no members of its own.
 */
using System;
using System.Collections.Generic;

namespace TrackIt.Core.Licensing
{
	[Serializable]
	public class LicenseItemNameCollection : List<string>
	{
	}
}
