using TrackIt.Framework.ErrorHandling;

namespace TrackIt.Core.Licensing
{
   /// <summary>
   /// Errors for the Core Licensing Component
   /// </summary>
   /// <remarks>
   /// <blockquote>
   ///    codeRanges
   ///    000-100           TrackIt Core Licensing Component  
   /// </blockquote>
   /// </remarks>
   /// <version>5.0.0</version>
    public sealed class LicensingErrorCode : ErrorCode
    {
        /// <summary>
        /// Constructors are private to force instantiation as static members
        /// </summary>
        /// <param name="code">Code portion of the error code.</param>
        private LicensingErrorCode(string code)
            : base(code)
        {
        }

       /// <summary>
       /// The license code FILE is not correct representation
       /// </summary>
        [DefaultErrorMessage("Invalid license file parameter: {0}, {1}")]
        public static readonly LicensingErrorCode InvalidLicenseFileValue = new LicensingErrorCode("Core.Licensing.001");

       /// <summary>
       /// License creation failed
       /// </summary>
        [DefaultErrorMessage("Unable to create license file")]
        public static readonly LicensingErrorCode UnableToCreateLicenseFile = new LicensingErrorCode("Core.Licensing.002");

       /// <summary>
       /// Licensing is empty
       /// </summary>
        [DefaultErrorMessage("No data found in the license. The license was empty.")]
        public static readonly LicensingErrorCode LicenseFileContentMissing = new LicensingErrorCode("Core.Licensing.003");

        /// <summary>
        /// Decrypted license content is missing
        /// </summary>
        [DefaultErrorMessage("Decrypted license file content missing")]
        public static readonly LicensingErrorCode DecryptedLicenseFileContentMissing = new LicensingErrorCode("Core.Licensing.004");

        /// <summary>
        /// License wasn't properly decrypted
        /// </summary>
        [DefaultErrorMessage("Failed to decrypt license file data")]
        public static readonly LicensingErrorCode FailedToDecryptLicenseData = new LicensingErrorCode("Core.Licensing.005");

        /// <summary>
        /// License failed to be available
        /// </summary>
        [DefaultErrorMessage("Failed to get license file.")]
        public static readonly LicensingErrorCode FailedToGetLicenseFile = new LicensingErrorCode("Core.Licensing.006");

        /// <summary>
        /// Licensing file has problems
        /// </summary>
        [DefaultErrorMessage("Invalid license file.")]
        public static readonly LicensingErrorCode InvalidLicense = new LicensingErrorCode("Core.Licensing.007");

        /// <summary>
        /// Licensing file failed to open
        /// </summary>
        [DefaultErrorMessage("Configuration data missing.  Configuration section returned null.  License file may be missing.")]
        public static readonly LicensingErrorCode ConfigurationDataMissing = new LicensingErrorCode("Core.Licensing.008");
        
        /// <summary>
        /// License has already expired
        /// </summary>
        [DefaultErrorMessage("License is expired.\n\tCompany Name: {0}\n\tExpiration date: {1}\n\tSerial Number: {2}")]
        public static readonly LicensingErrorCode LicenseIsExpired = new LicensingErrorCode("Core.Licensing.009");

        /// <summary>
        /// Demo license has no expiration date
        /// </summary>
        [DefaultErrorMessage("No expiration date was defined in the license file.  A demo install may only use licenses with expiration dates defined.")]
        public static readonly LicensingErrorCode NoExpirationDateInDemoLicenseFile = new LicensingErrorCode("Core.Licensing.010");
    }
}
