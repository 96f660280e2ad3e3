/*
 * Contract that LicensingInterceptor forwards license, instance-information and lifecycle calls
 * to; the interceptor's Dispose reaches the delegator through OnDispose, not IDisposable.Dispose.
 */
using System;
using TrackIt.Core.Credential;
using TrackIt.Framework.Component;

namespace TrackIt.Core.Licensing
{
   /// <summary>
   /// Licensing Secure Delegator
   /// </summary>
    public interface ILicensingSecureDelegator : IDisposable
    {
        InstanceInformation GetInstanceInformation();
        /// <summary>
        /// LicensingInterceptor passes the credentials it stored in its own OnInit, which it does
        /// not forward here.
        /// </summary>
        License GetLicense(SecurityCredentials credentials);
        void OnInit(object initData);
        void OnReinit(object initData);
        void OnRegister();
        void OnDispose();
        void OnRelease();
    }
}
