using System;

namespace TrackIt.Core.Licensing
{
   /// <summary>
   /// Allowable value types of licensing
   /// </summary>
    internal enum LicenseItemValueType
    {
        /// <summary>
        /// Internal, so it stays within this assembly.
        /// </summary>
        Number,
        Date,
        String
    }
}
