using System;
using System.IO;
using TrackIt.Core.Configuration;
using TrackIt.Core.Licensing;

namespace Example
{
	/// <summary>
	/// Installs the license file named on the command line into the Licensing configuration, gets
	/// the license through LicensingFactory and prints its report.
	/// </summary>
	public static class Program
	{
		public static int Main(string[] args)
		{
			if (args.Length != 1)
			{
				Console.Error.WriteLine("Usage: dotnet run --project example -- LICENSE-FILE");
				return 2;
			}
			ConfigurationSection configuration = Licensing.Configuration;
			if (configuration == null)
			{
				configuration = new ConfigurationSection();
			}
			configuration[LicenseConstants.LicenseLocatorId] = File.ReadAllText(args[0]);
			Licensing.SaveConfiguration(configuration);
			try
			{
				License license = LicensingFactory.GetInstance(null).GetLicense();
				Console.Write(license.ToString());
				return 0;
			}
			catch (LicensingException exception)
			{
				Console.WriteLine(exception.Message);
				return 1;
			}
		}
	}
}
