/*
 * Holds a closed set of license types, each recorded in a static name lookup as it is built.
 * FromName maps a stored name back to the shared instance and falls back to Unknown for names it
 * does not know.
 */
using System.Collections.Generic;

namespace TrackIt.Core.Licensing
{
	public class LicenseType
	{
		private string _licenseTypeName;
        private static Dictionary<string, LicenseType> _licenseTypeNames = new Dictionary<string, LicenseType>();

        public static LicenseType FromName(string name)
        {
            // The lookup uses the default, case-sensitive string comparer: "PERPETUAL" gives
            // Perpetual, while "perpetual" gives Unknown. A null name throws
            // ArgumentNullException.
            if (_licenseTypeNames.ContainsKey(name))
                return _licenseTypeNames[name];
            else
                return Unknown;
        }

		public override string ToString()
		{
			return this._licenseTypeName;
		}

		private LicenseType(string licenseTypeName)
		{
			_licenseTypeName = licenseTypeName;
		}

		private static LicenseType BuildLicenseType(string licenseTypeName)
		{
			LicenseType licenseType = new LicenseType(licenseTypeName);
			_licenseTypeNames.Add(licenseTypeName, licenseType);
			return licenseType;
		}

		/// <summary>
		/// These initializers run after the dictionary field above because static fields initialize
		/// in the order written. Moving the dictionary below them would make BuildLicenseType fail
		/// with a null reference.
		/// </summary>
		public static readonly LicenseType Unknown		= BuildLicenseType("UNKNOWN");
		public static readonly LicenseType Perpetual	= BuildLicenseType("PERPETUAL");
		public static readonly LicenseType Subscription	= BuildLicenseType("SUBSCRIPTION");
	}
}
