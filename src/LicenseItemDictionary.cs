/*
 * Dictionary of license items keyed by item name with case ignored, with helpers to index by
 * LicenseItemName, to add an item under its own name, and to make a deep copy by cloning each
 * item.
 */
using System;
using System.Collections.Generic;

namespace TrackIt.Core.Licensing
{
	[Serializable()]
	internal class LicenseItemDictionary : Dictionary<string, LicenseItem>, ICloneable
	{
		#region Constructor: LicenseItemDictionary

		/// <summary>
		/// Case is ignored, so "Name" and "NAME" are the same key, and the builder's duplicate
		/// check follows the same rule.
		/// </summary>
		public LicenseItemDictionary()
			: base(StringComparer.OrdinalIgnoreCase)
		{ }

		#endregion

		#region Public Methods

		public LicenseItem this[LicenseItemName itemName]
		{
			get
			{
				return base[itemName.Name];
			}
		}
		#endregion

		#region Internal Functions

		internal void Add(LicenseItem licenseItem)
		{
			// Null is ignored; a duplicate name throws from the base Add.
			if (licenseItem == null) return;
			Add(licenseItem.Name, licenseItem);
		}
		#endregion

		#region ICloneable Members

		public object Clone()
		{
			LicenseItemDictionary copy = new LicenseItemDictionary();
			foreach (LicenseItem item in this.Values)
			{
				copy.Add(item.Name, (LicenseItem)item.Clone());
			}
			return copy;
		}
		#endregion
	}
}
