using TrackIt.Core.Configuration;

namespace TrackIt.Core.Licensing
{
   /// <summary>
   /// OtherLicensingConfiguration represents an OtherComponentConfiguration for 
   /// the Licensing.  
   /// </summary>
   /// <remarks>
   /// See the description for the OtherComponentConfiguration to see how this class
   /// is put to use.
   /// </remarks>
   [System.Diagnostics.DebuggerNonUserCode]
    public class OtherLicensingConfiguration : OtherComponentConfiguration
    {
        /// <summary>
        /// Creates an instance of the configuration 'TrackIt.Core.Licensing'.
        /// </summary>
        internal OtherLicensingConfiguration()
            : base("TrackIt.Core.Licensing")
        {
        }
    }
}
