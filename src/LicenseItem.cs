/*
 * Represents one named license entry. Its string value is classified on assignment as a number, a
 * date or other text, and its licensed flag follows from that: positive numbers, future dates and
 * any other non-blank text count as licensed. Setting ValidToDate on a date item recomputes the
 * flag. Constructors are internal, so items are made only inside the assembly.
 */
using System;
using System.ComponentModel;
using System.Globalization;

using TrackIt.Framework.ErrorHandling;
using TrackIt.Utility.Common;

namespace TrackIt.Core.Licensing
{
	[Serializable()]
	public class LicenseItem : ICloneable
	{
		#region Private Variables

		protected string _name;
		protected string _value;

		protected DateTime _validFromDate = LicenseConstants.NoDate;
		protected DateTime _validToDate = LicenseConstants.NoDate;

		/// <summary>
		/// Stays -1 until a numeric value is assigned; the Quantity getter throws for non-number
		/// items, so -1 is not returned through it.
		/// </summary>
		protected int _quantity = -1;

		private LicenseItemValueType _itemValueType = LicenseItemValueType.String;
		protected bool _isLicensed = false;
		
		#endregion
		#region Public Properties

		public string Name
		{
			get
			{
				return _name;
			}
			private set
			{
				_name = value;
			}
		}

		public DateTime ValidFromDate
		{
			get
			{
				return _validFromDate;
			}
			internal set
			{
				_validFromDate = value;
			}
		}

		public DateTime ValidToDate
		{
			get
			{
				return _validToDate;
			}
			internal set
			{
				_validToDate = value;
				// For date items, licensed means the end date is after today; for other types the
				// flag is left unchanged.
				if (ItemValueType == LicenseItemValueType.Date)
				{
					if(_validToDate > DateTime.Today)
					{
						IsLicensed = true;
					}
					else
					{
						IsLicensed = false;
					}
				}
			}
		}

		public int Quantity
		{
			get
			{
				// Reading the quantity of a non-number item throws, naming the expected and actual
				// type.
				if (ItemValueType != LicenseItemValueType.Number)
				{
					throw new LicensingException(ErrorCode.InvalidArgumentType, LicenseItemValueType.Number.ToString(), ItemValueType.ToString());
				}
				return _quantity;
			}
			internal set
			{
				_quantity = value;
			}
		}

		public string Value
		{
			get
			{
				return _value;
			}
			internal set
			{
				_value = value;
				// The flag and type are reset first so a reassigned value does not keep the
				// classification of the previous one; the dates and quantity are not reset.
				IsLicensed = false;
				ItemValueType = LicenseItemValueType.String;
				if (License.IsBlankValue(value))
				{
					_value = string.Empty;
					IsLicensed = false;
					return;
				}
				DateTime dateValue = LicenseConstants.NoDate;
				int quantity = 0;
				// Integers are checked before dates. "5" becomes a licensed number, while "0" or
				// "-3" become numbers that are not licensed.
				if(int.TryParse(value, out quantity))
				{
					ItemValueType = LicenseItemValueType.Number;
					Quantity = quantity;
					if (quantity > 0)
					{
						IsLicensed = true;
					}
				}
				else if(DateTime.TryParse(value, LicenseConstants.LicenseFormatCultureInfo, DateTimeStyles.None, out dateValue))
				{
					ItemValueType = LicenseItemValueType.Date;
					ValidFromDate = dateValue;
					if (dateValue > DateTime.Today)
					{
						IsLicensed = true;
					}
				}
				else
				{
					// Non-blank text that is neither a number nor a date counts as licensed.
					IsLicensed = true;
				}
			}
		}

		public bool IsLicensed
		{
			get
			{
				return _isLicensed;
			}
			private set
			{
				_isLicensed = value;
			}
		}

		#endregion
		#region Internal Properties

		internal LicenseItemValueType ItemValueType
		{
			get
			{
				return _itemValueType;
			}
			private set
			{
				_itemValueType = value;
			}
		}

		#endregion
		#region Constructor :LicenseItem

		internal LicenseItem(string name)
			: base()
		{
			Name = name;
		}
		internal LicenseItem(string name, string value)
			: this(name)
		{
			Value = value;
		}
		internal LicenseItem(LicenseItemName itemName, string value)
			: this(itemName.Name, value)
		{
		}

		#endregion
		#region Public Methods

		public override string ToString()
		{
			string output = Name + LicenseConstants.LicenseValueSeparator + Value;
			if(ItemValueType == LicenseItemValueType.Date)
			{
				output += "   From: " + ValidFromDate.ToShortDateString() + "   To: " + ValidToDate.ToShortDateString();
			}
			return output;
		}

		#endregion

		#region ICloneable Members

		public object Clone()
		{
			// Rebuilding from Value reruns the classification, then the dates and flag are copied.
			// The last assignment overrides the flag that the ValidToDate setter recomputed, so
			// the copy matches the original.
			LicenseItem item = new LicenseItem(Name, Value);
			item.ValidFromDate = new DateTime(ValidFromDate.Ticks);
			item.ValidToDate = new DateTime(ValidToDate.Ticks);
			item.IsLicensed = IsLicensed;
			return item;
		}

		#endregion
	}
}
