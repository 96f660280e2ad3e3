/*
 * Checks how a demo license keeps its trial end in the database. Each test makes a fresh SQLite
 * file from the shipped schema script and points the data-access configuration at it. It then
 * builds a demo license and inspects the encrypted value stored under a fixed configuration key.
 * The xUnit collection keeps these tests from running in parallel with others in the same
 * collection, which share the configuration files.
 */
using System;
using System.IO;
using Microsoft.Data.Sqlite;
using TrackIt.Core.Configuration;
using TrackIt.Utility.Encryption;
using Xunit;

namespace TrackIt.Core.Licensing.Tests
{
	/// <summary>
	/// Runs the demo trial against a database made from the shipped schema in a temporary folder.
	/// </summary>
	[Collection(LicensingConfigurationFixture.Name)]
	public class DemoTrialTests : IDisposable
	{
		/// <summary>
		/// xUnit makes a new instance for each test, so this unique folder gives every test an
		/// empty database.
		/// </summary>
		private string _folder = Path.Combine(Path.GetTempPath(), "security-tests-" + Guid.NewGuid().ToString("N"));
		private string _connectionString;

		public DemoTrialTests()
		{
			Directory.CreateDirectory(_folder);
			_connectionString = "Data Source=" + Path.Combine(_folder, "security.db");
			// The schema script must sit in the test output folder.
			Execute(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "TICONFIGURATION.sql")), null);
			ConfigurationSection dataAccess = new ConfigurationSection();
			dataAccess["ConnectionString"] = _connectionString;
			// Writes the data-access .config file, which GetSetting reads before the default, so
			// the license code reaches this test's database.
			RampComponentConfiguration.SaveComponentConfiguration("TrackIt.Core.DataAccess", dataAccess);
		}

		public void Dispose()
		{
			File.Delete(LicensingConfigurationFixture.ConfigurationFile("TrackIt.Core.DataAccess"));
			// Pooled connections must be closed before the database file can be deleted.
			SqliteConnection.ClearAllPools();
			Directory.Delete(_folder, true);
		}

		private string Execute(string sql, string value)
		{
			using (SqliteConnection connection = new SqliteConnection(_connectionString))
			{
				connection.Open();
				SqliteCommand command = connection.CreateCommand();
				command.CommandText = sql;
				command.Parameters.AddWithValue("$value", (object)value ?? DBNull.Value);
				// Convert.ToString turns a missing row, or a NULL, into an empty string.
				return Convert.ToString(command.ExecuteScalar());
			}
		}

		private string StoredDate()
		{
			return Execute("Select CONFIGURATIONVALUE From TICONFIGURATION Where CONFIGURATIONKEY = 'ApplicationDxd2'", null);
		}

		private void StoreDate(DateTime date)
		{
			// Stores the date as its UTC tick count, encrypted with the test key as both key and
			// IV, which is the form the first test decrypts and compares.
			string encrypted = Cryptography.Encrypt(date.ToUniversalTime().Ticks.ToString(), TestLicense.EncryptionKey, TestLicense.EncryptionKey).ContentToBase64String();
			Execute("Insert Into TICONFIGURATION Values ('ApplicationDxd2', $value, 1, 2)", encrypted);
		}

		private static License BuildDemo()
		{
			return TestLicense.Build("COMPANYNAME", "Acme", "ISDEMO", "1", "PRODUCT", "S");
		}

		private static void AssertThirtyDaysAhead(DateTime expiration, DateTime before)
		{
			// The lower bound is taken before the build and the upper bound after it, which allows
			// for time passing while the license is built.
			Assert.InRange(expiration, before.AddDays(30), DateTime.Now.AddDays(30));
		}

		[Fact]
		public void FirstDemoBuild_StoresADateThirtyDaysAhead_AndLaterBuildsReadItBack()
		{
			DateTime before = DateTime.Now;
			License first = BuildDemo();

			AssertThirtyDaysAhead(first.ValidToDate, before);
			Assert.True(first.IsDemo);
			Assert.Same(ProductType.Demo, first.ProductType);
			Assert.True(first.IsValid);
			Assert.Equal(first.ValidToDate.ToUniversalTime().Ticks.ToString(),
				Cryptography.Decrypt(StoredDate(), TestLicense.EncryptionKey, TestLicense.EncryptionKey).ContentToString());

			// A second build must read the stored date back rather than start a new trial.
			Assert.Equal(first.ValidToDate, BuildDemo().ValidToDate);
		}

		[Fact]
		public void StoredDateThatDoesNotDecrypt_IsReplacedByANewTrial()
		{
			// A value that does not decrypt must be replaced by a newly encrypted date thirty days
			// ahead.
			Execute("Insert Into TICONFIGURATION Values ('ApplicationDxd2', $value, 1, 2)", "not a date");
			DateTime before = DateTime.Now;

			License license = BuildDemo();

			AssertThirtyDaysAhead(license.ValidToDate, before);
			Assert.NotEqual("not a date", StoredDate());
			Assert.Equal(license.ValidToDate, BuildDemo().ValidToDate);
		}

		[Fact]
		public void StoredDateInThePast_LeavesTheDemoExpired()
		{
			// A stored date from yesterday must be kept rather than renewed, so the demo stays
			// expired and Validate throws InvalidLicense.
			StoreDate(DateTime.Today.AddDays(-1));

			License license = BuildDemo();

			Assert.Equal(DateTime.Today.AddDays(-1), license.ValidToDate);
			Assert.True(license.IsLicenseExpired());
			LicensingException exception = Assert.Throws<LicensingException>(() => license.Validate());
			Assert.Same(LicensingErrorCode.InvalidLicense, exception.ErrorCode);
		}
	}
}
