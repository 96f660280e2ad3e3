/*
 * Holds one decoded license: header facts such as company, serial number, product type, support
 * plan and validity dates, plus a case-insensitive dictionary of named items whose values decide
 * what is licensed. Setters are internal, so the values are filled in from inside the assembly,
 * where the builder sets IsValid as its last step. IsValid then also checks expiry on every read.
 * The lookup methods take either a LicenseItemName or a plain string, and both routes end in the
 * same dictionary checks. ToString builds a readable report once and caches it, and the static
 * helpers parse license date text with a fixed culture and fall back to a month/day/year pattern.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Globalization;
using System.ComponentModel;

using TrackIt.Utility.Common;
using TrackIt.Utility.Common.Logging;

namespace TrackIt.Core.Licensing
{
	#region License

	[Serializable]
	public class License : System.ComponentModel.License
	{
		#region Private Variables

		string _companyName = null;
		string _serialNumber = null;
		DateTime _validFromDate = LicenseConstants.NoDate;
		DateTime _validToDate = LicenseConstants.NoDate;
		/// <summary>
		/// Stays false until ValidToDate is assigned, even though the default NoDate is not the
		/// DoesNotExpire marker.
		/// </summary>
		bool _validToDateDefined = false;
		bool _isDemo = false;
		LicenseItemDictionary _licenseItems = new LicenseItemDictionary();
		/// <summary>
		/// Sorted snapshot of the dictionary keys, rebuilt by LicenseItemsNames when the counts
		/// differ.
		/// </summary>
		LicenseItemNameCollection _licenseItemsNames = null;
		ProductType _productType = ProductType.Unknown;
		SupportPlan _supportPlan = null;
		bool _isValid = false;
		/// <summary>
		/// Caches the report built by ToString; nothing in this class resets it.
		/// </summary>
		string _licenseContent = null;
		LicenseType _licenseType = LicenseType.Perpetual;

		#endregion
		#region Public Properties

		public string CompanyName
		{
			get
			{
				return _companyName;
			}
			internal set
			{
				_companyName = value;
			}
		}

		public string SerialNumber
		{
			get
			{
				// Demo licenses report an empty serial number even when one was read from the
				// file.
				if (IsDemo) return string.Empty;
				return _serialNumber;
			}
			internal set
			{
				_serialNumber = value;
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

		public string ValidFromDateAsString
		{
			get
			{
				if (ValidFromDate == LicenseConstants.NoDate) return string.Empty;
				return ValidFromDate.ToShortDateString();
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
				// Only the DoesNotExpire marker counts as undefined, so assigning NoDate still
				// gives true.
				_validToDateDefined = !_validToDate.Equals(LicenseConstants.DoesNotExpire);
			}
		}

		public string ValidToDateAsString
		{
			get
			{
				// Both sentinel dates display as empty text rather than as a formatted date.
				if(ValidToDate == LicenseConstants.NoDate || ValidToDate == LicenseConstants.DoesNotExpire) return string.Empty;
				return ValidToDate.ToShortDateString();
			}
		}

		public bool ValidToDateDefined
		{
			get
			{
				return _validToDateDefined;
			}
		}

		public bool IsDemo
		{
			get
			{
				return _isDemo;
			}
			internal set
			{
				_isDemo = value;
			}
		}

		internal LicenseItemDictionary LicenseItems
		{
			get
			{
				return _licenseItems;
			}
		}

		public LicenseItemNameCollection LicenseItemsNames
		{
			get
			{
				// The snapshot is rebuilt only when the item count no longer matches the cached
				// count, so adding an item refreshes it.
				if (_licenseItemsNames == null || _licenseItemsNames.Count != LicenseItems.Count)
				{
					_licenseItemsNames = new LicenseItemNameCollection();
					_licenseItemsNames.AddRange(LicenseItems.Keys);
					_licenseItemsNames.Sort();
				}
				return _licenseItemsNames;
			}
		}

		public override string LicenseKey
		{
			get
			{
				// Required by the base class but not supported here; callers read the individual
				// properties instead.
				throw new NotSupportedException();
			}
		}

		public SupportPlan SupportPlan
		{
			get
			{
				return _supportPlan;
			}
		}

		public ProductType ProductType
		{
			get
			{
				// A demo flag overrides the stored type, so ProductType reports Demo whenever
				// IsDemo is true, whatever the PRODUCT header said.
				if (IsDemo)
				{
					return ProductType.Demo;
				}
				return _productType;
			}
			internal set
			{
				_productType = value;
			}
		}

		#endregion
		#region Public Properties

		public LicenseType LicenseType
		{
			get
			{
				return _licenseType;
			}
			internal set
			{
				_licenseType = value;
			}
		}

		#endregion
		#region Constructor: License

		public License()
			:base()
		{
			_licenseItems = new LicenseItemDictionary();
			_supportPlan = new SupportPlan();
		}

		#endregion

		#region Public Methods

		public bool IsValid
		{
			get
			{
				// Both the flag set by the builder and a fresh expiry check must pass. Because the
				// expiry check runs on each read, a license can turn invalid as days pass without
				// being rebuilt.
				if (!_isValid)
				{
					Log.Debug("_isValid=false");
					return false;
				}
				if (IsLicenseExpired())
				{
					Log.Debug("License is expired");
					return false;
				}
				return true;
			}
			internal set
			{
				_isValid = value;
				Log.Debug("_isValid was set to {0}", value);
			}
		}

		public void Validate()
		{
			// Turns a false IsValid into an exception, for callers that need the license to be
			// usable before going on.
			if (!IsValid)
			{
				Log.Debug("License is not valid.");
				throw new LicensingException(LicensingErrorCode.InvalidLicense);
			}
		}

		public bool IsItemLicensed(LicenseItemName licenseItemName)
		{
			if (licenseItemName == null) return false;
			return IsItemLicensed(licenseItemName.Name);
		}

		public bool IsItemLicensed(string licenseItemName)
		{
			if (ValueUtility.IsEmptyOrNullString(licenseItemName)) return false;

			// Missing names count as not licensed. A present item also needs its own IsLicensed
			// flag, which depends on how its value was classified.
			return LicenseItems.ContainsKey(licenseItemName) && LicenseItems[licenseItemName].IsLicensed;
		}

		public LicenseItem GetLicenseItem(LicenseItemName licenseItemName)
		{
			if (licenseItemName == null) return null;
			return GetLicenseItem(licenseItemName.Name);
		}

		public LicenseItem GetLicenseItem(string licenseItemName)
		{
			if (ValueUtility.IsEmptyOrNullString(licenseItemName)) return null;
			if (LicenseItems.ContainsKey(licenseItemName))
			{
				// Returns a copy, so changes made by the caller do not reach the stored item.
				return (LicenseItem)LicenseItems[licenseItemName].Clone();
			}
			return null;
		}

		public int GetLicenseItemQuantity(LicenseItemName licenseItemName)
		{
			if (licenseItemName == null) return LicenseConstants.NoQuantity;
			return GetLicenseItemQuantity(licenseItemName.Name);
		}

		public int GetLicenseItemQuantity(string licenseItemName)
		{
			if (ValueUtility.IsEmptyOrNullString(licenseItemName)) return LicenseConstants.NoQuantity;
			if (LicenseItems.ContainsKey(licenseItemName))
			{
				// Quantity throws when the item's value is not a number, and this method does not
				// guard against that. A missing or blank name gives NoQuantity, which is 0.
				return LicenseItems[licenseItemName].Quantity;
			}
			return LicenseConstants.NoQuantity;
		}

		/// <summary>
		/// Empty on purpose: the license holds nothing that needs releasing.
		/// </summary>
		public sealed override void Dispose()
		{
		}

		public override string ToString()
		{
			// The report is built on the first call only, so the validity warning reflects the
			// state at that moment.
			if (_licenseContent == null)
			{
				List<string> orderedKeys = new List<string>();
				orderedKeys.AddRange(LicenseItems.Keys);
				orderedKeys.Sort();

				StringBuilder output = new StringBuilder();

				if(!IsValid)
				{
					output.AppendLine();
					output.AppendLine("*** WARNING: Invalid license!");
					output.AppendLine();
				}
				output.Append(GetLicenseSummaryInfo());
				output.AppendLine("Support Plan: " + SupportPlan.PlanType + "    " + "Expires: " + SupportPlan.ExpirationDateAsString);
				output.AppendLine("");
				output.AppendLine("LICENSED ITEMS: Items prefixed with '*' are not licensed.");
				output.AppendLine("");
				// Items are listed in sorted key order, each on a tabbed line, with "* " before
				// those not licensed.
				foreach (string itemName in orderedKeys)
				{
					string itemString = "\t";
					LicenseItem item = LicenseItems[itemName];
					if (!item.IsLicensed)
					{
						itemString += "* ";
					}
					output.AppendLine(itemString + item.ToString());
				}
				_licenseContent = output.ToString();
			}
			return _licenseContent;
		}

		public string GetLicenseSummaryInfo()
		{
			StringBuilder output = new StringBuilder();
			output.Append("Company: ");
			output.AppendLine(CompanyName);
			output.Append("Serial Number: ");
			output.AppendLine(SerialNumber);
			output.Append("License Type: ");
			output.AppendLine(ProductType.Name);
			output.Append("Expiration: ");
			output.AppendLine(ValidToDateAsString);
			return output.ToString();
		}

		public bool IsLicenseExpired()
		{
			Log.Debug("Checking _validToDate ({0}) equals DoesNotExpireDate ({1})", _validToDate, LicenseConstants.DoesNotExpire);
			// The DoesNotExpire marker means the license never expires.
			if (_validToDate == LicenseConstants.DoesNotExpire)
			{
				Log.Debug("Dates are equal.  License is not exipired.");
				return false;
			}

			bool isExpired;
			Log.Debug("Checking _validToDate ({0}) < Today ({1})", _validToDate, DateTime.Today);
			// Compares against today at midnight. With ValidToDate at 15:00 on a given day, the
			// license is still valid all that day and expired from the next day. A date left at
			// NoDate is earlier than any real today, so it counts as expired.
			isExpired = (_validToDate < DateTime.Today);
			Log.Debug("Returning {0} from IsLicenseExpired", isExpired);
			return isExpired;
		}

		#endregion

		#region Static Functions


		/// <summary>
		/// Built lazily by DefaultDateTimeFormatInfo and shared by all instances.
		/// </summary>
		static DateTimeFormatInfo _defaultDateTimeFormatInfo = null;

		public static DateTimeFormatInfo DefaultDateTimeFormatInfo
		{
			get
			{
				if (_defaultDateTimeFormatInfo == null)
				{
					CultureInfo cultureInfo = LicenseConstants.LicenseFormatCultureInfo;
					// Cloned because a culture returned by GetCultureInfo is read-only; setting
					// ShortDatePattern on its own format object would throw.
					_defaultDateTimeFormatInfo = (DateTimeFormatInfo)cultureInfo.DateTimeFormat.Clone();
					_defaultDateTimeFormatInfo.ShortDatePattern = LicenseConstants.DefaultShortDateFormat;
				}
				return _defaultDateTimeFormatInfo;
			}
		}

		public static DateTime GetDateValueFromString(string dateString)
		{
			// Empty text, "0" and the blank-date text all map to NoDate, not to DoesNotExpire.
			if (ValueUtility.IsEmptyOrNullString(dateString) || dateString.Equals(LicenseConstants.ZeroValue) || dateString == LicenseConstants.DefaultBlankDateValue)
			{
				return LicenseConstants.NoDate;
			}
			DateTime output = LicenseConstants.NoDate;
			// Tries en-US parsing first. The fallback uses the MM/dd/yyyy pattern and throws a
			// FormatException when that also fails; BuildHeaderItem wraps that exception with the
			// item name and value.
			if (!DateTime.TryParse(dateString, LicenseConstants.LicenseFormatCultureInfo, DateTimeStyles.None, out output))
			{
				output = Convert.ToDateTime(dateString, DefaultDateTimeFormatInfo);
			}
			return output;
		}

		public static bool IsBlankValue(string value)
		{
			// The slash-and-spaces EmptyDate text counts as blank just like null or empty input.
			if (ValueUtility.IsEmptyOrNullString(value) || value == LicenseConstants.EmptyDate) return true;
			return false;
		}

		#endregion
	}

	#endregion
}
