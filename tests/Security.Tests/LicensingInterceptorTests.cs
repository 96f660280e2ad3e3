/*
 * Drive LicensingInterceptor with a delegator that records what reaches it, checking which calls
 * are forwarded, that OnInit's credentials reach GetLicense, and that release failures are traced
 * as warnings only once until a release succeeds. It touches no configuration files, so it stays
 * outside the shared collection.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;
using TrackIt.Core.Credential;
using TrackIt.Framework.Component;
using Xunit;

namespace TrackIt.Core.Licensing.Tests
{
	public class LicensingInterceptorTests
	{
		/// <summary>
		/// The caller's delegator: records what reaches it.
		/// </summary>
		private class RecordingDelegator : ILicensingSecureDelegator
		{
			/// <summary>
			/// Logs each forwarded lifecycle call; GetLicense is instead checked through the
			/// credentials it keeps.
			/// </summary>
			public List<string> Calls = new List<string>();
			public License License = new License();
			public InstanceInformation Information = new InstanceInformation(ComponentInstanceType.SynchInstance, "licensing.local", 4100);
			public SecurityCredentials Credentials;
			/// <summary>
			/// When set, OnRelease throws so the interceptor's failure handling runs.
			/// </summary>
			public bool FailRelease;

			public InstanceInformation GetInstanceInformation() { Calls.Add("GetInstanceInformation"); return Information; }
			public License GetLicense(SecurityCredentials credentials) { Credentials = credentials; return License; }
			public void OnInit(object initData) { Calls.Add("OnInit"); }
			public void OnReinit(object initData) { Calls.Add("OnReinit"); }
			public void OnRegister() { Calls.Add("OnRegister"); }
			public void OnDispose() { Calls.Add("OnDispose"); }
			public void OnRelease() { Calls.Add("OnRelease"); if (FailRelease) throw new InvalidOperationException("gone"); }
			public void Dispose() { }
		}

		private class CollectingListener : TraceListener
		{
			public StringBuilder Text = new StringBuilder();
			/// <summary>
			/// Trace listeners are process-wide, so output from other threads may arrive while the
			/// test writes; the lock keeps appends whole.
			/// </summary>
			public override void Write(string message) { lock (Text) { Text.Append(message); } }
			public override void WriteLine(string message) { lock (Text) { Text.AppendLine(message); } }
		}

		[Fact]
		public void Interceptor_PassesItsCallsToTheDelegator()
		{
			RecordingDelegator delegator = new RecordingDelegator();
			SecurityCredentials credentials = new SecurityCredentials();
			LicensingInterceptor interceptor = new LicensingInterceptor();
			interceptor.SecureDelegator = delegator;
			interceptor.Host = "elsewhere";
			// OnInit is expected to keep the credentials, not forward the call; they reach the
			// delegator only through GetLicense.
			interceptor.OnInit(credentials);

			Assert.Same(delegator.License, interceptor.GetLicense());
			Assert.Same(credentials, delegator.Credentials);
			Assert.Same(delegator.Information, interceptor.GetInstanceInformation());
			// The Host set above reads back as "N/A".
			Assert.Equal("N/A", interceptor.Host);
			interceptor.OnReinit(credentials);
			interceptor.OnRegister();
			interceptor.OnRelease();
			interceptor.OnDispose();

			// OnInit is absent and the remaining calls arrive in the order made.
			Assert.Equal(new string[] { "GetInstanceInformation", "OnReinit", "OnRegister", "OnRelease", "OnDispose" }, delegator.Calls.ToArray());
			// After OnDispose the interceptor drops its delegator.
			Assert.Null(interceptor.SecureDelegator);
		}

		[Fact]
		public void OnRelease_WarnsOnceUntilAReleaseSucceeds()
		{
			RecordingDelegator delegator = new RecordingDelegator();
			LicensingInterceptor interceptor = new LicensingInterceptor();
			interceptor.SecureDelegator = delegator;
			CollectingListener listener = new CollectingListener();
			Trace.Listeners.Add(listener);
			try
			{
				// Sequence is success, fail, fail, success, fail: the first failure warns, the
				// second stays silent, the success resets, and the last failure warns again,
				// giving two warnings.
				interceptor.OnRelease();
				delegator.FailRelease = true;
				interceptor.OnRelease();
				interceptor.OnRelease();
				delegator.FailRelease = false;
				interceptor.OnRelease();
				delegator.FailRelease = true;
				interceptor.OnRelease();
			}
			finally
			{
				Trace.Listeners.Remove(listener);
			}

			// Splitting on the full message gives one more piece than it occurs, so three pieces
			// means exactly two warnings.
			string[] warnings = listener.Text.ToString().Split("Problems releasing Secure Delegator. Details: gone");
			Assert.Equal(3, warnings.Length);
		}
	}
}
