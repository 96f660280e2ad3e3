/*
 * Turns an encrypted license string into a License. It decrypts the text, reads the name and value
 * attributes of each licenseItem element, sends the header names to License properties and
 * everything else into the item dictionary, then fills defaults for certain items the file lacks.
 * For demo licenses it reads, or creates, an encrypted expiry date stored as a row in the
 * configuration table, so the demo period carries over between runs. Each failure is rethrown as a
 * LicensingException with an error code, and the license is marked valid only after every other
 * step has succeeded.
 */
using System.ComponentModel;
using System.Text;
using System.Xml;
using System.IO;
using System.Collections.ObjectModel;
using System;
using System.Data;

using TrackIt.Utility.Encryption;
using TrackIt.Utility.Common;
using TrackIt.Utility.Common.Logging;
using TrackIt.Core.Credential;
using TrackIt.Core.DataAccess;

namespace TrackIt.Core.Licensing
{
	public class LicenseBuilder
	{
		/// <summary>
		/// Refilled at the start of every parse by InitializeLicenseItems.
		/// </summary>
		Collection<string> _licenseHeaderItemNames = null;

		public License BuildLicense(string encryptedXml)
		{
			if(string.IsNullOrEmpty(encryptedXml))
			{
				Log.Error("encryptedXml data was empty.");
				throw new LicensingException(LicensingErrorCode.LicenseFileContentMissing);
			}

			string decryptedXml;
			// Any decryption error is wrapped with its original exception kept as the inner one.
			try
			{
				decryptedXml = DecryptLicenseXML(encryptedXml);
			}
			catch (Exception ex)
			{
				Log.Error("Failed to decrypt xml license data.");
				throw new LicensingException(ex, LicensingErrorCode.FailedToDecryptLicenseData);
			}

			if (string.IsNullOrEmpty(decryptedXml))
			{
				Log.Error("Decrypted xml license data was empty.");
				throw new LicensingException(LicensingErrorCode.DecryptedLicenseFileContentMissing);
			}

			try
			{
				License license = BuildLicenseItems(decryptedXml);
				// The count is only logged, together with the decrypted text; building continues
				// whatever the number is.
				if (license.LicenseItems.Count < 75)
				{
					Log.Error("Only {0} license items in license file.{1}{2}", license.LicenseItems.Count, Environment.NewLine, decryptedXml);
				}
				// IsDemo here comes from an ISDEMO header equal to "1". The demo expiry then comes
				// from the database, not from the file.
				if (license.IsDemo)
				{
					Log.Debug("License.IsDemo = true.  This means no license file was found.");
					license.ValidToDate = GetDemoExpirationDate();
					license.LicenseType = LicenseType.Perpetual;
				}
				else
				{
					Log.Debug("A license file was found.  Checking to see if this is a demo license.");
					// IsDemo is false on this branch, so this is true only when the PRODUCT header
					// itself named Demo. That license is marked demo but keeps the expiry date
					// from the file.
					if(license.ProductType == ProductType.Demo)
					{
						license.IsDemo = true;
						license.LicenseType = LicenseType.Perpetual;
					}
					else
					{
						Log.Debug("This is not a demo install.");
					}
				}
				// With no expiry defined, the license is treated as perpetual whatever the
				// LICENSETYPE header said.
				if (!license.ValidToDateDefined)
				{
					license.LicenseType = LicenseType.Perpetual;
				}
				Log.Debug("License type is: " + license.LicenseType.ToString());
				// Reached only when every step above succeeded; any exception goes to the catch
				// below instead.
				license.IsValid = true;
				return license;
			}
			catch (Exception ex)
			{
				// This also catches the LicensingException thrown by BuildHeaderItem and rewraps
				// it under UnableToCreateLicenseFile, keeping it as the inner exception.
				Log.Error(ex, "Failed building license items.");
				throw new LicensingException(ex, LicensingErrorCode.UnableToCreateLicenseFile);
			}
		}

		#region Private Functions

		private License BuildLicenseItems(string decryptedXml)
		{
			InitializeLicenseItems();
			License license = new License();

			XmlReader reader;

			// Trimmed because an XML declaration preceded by whitespace makes XmlReader fail.
			using (StringReader stringReader = new StringReader(decryptedXml.Trim()))
			{
				reader = XmlReader.Create(stringReader);
				// Positions the reader on the first item; the do-while handles that element before
				// asking for the next one.
				reader.ReadToFollowing(LicenseConstants.LicenseItemNodeName);

				do
				{
					string itemName = reader.GetAttribute(LicenseConstants.NameAttributeName);
					string itemValue = reader.GetAttribute(LicenseConstants.ValueAttributeName);
					// Header names set License properties and never enter the item dictionary.
					if (_licenseHeaderItemNames.Contains(itemName))
					{
						BuildHeaderItem(license, itemName, itemValue);
						continue;
					}
					else if (itemName == LicenseItemName.KnowledgeBaseSubscription.Name)
					{
						// ValidFromDate comes from the date parsed by the Value setter, and the
						// end is one year later. Setting ValidToDate on a date item recomputes
						// IsLicensed, so the subscription counts only until that anniversary.
						LicenseItem licenseItem = new LicenseItem(itemName, itemValue);
						licenseItem.ValidToDate = licenseItem.ValidFromDate.AddYears(1);
						license.LicenseItems.Add(licenseItem);
						continue;
					}
					else if(license.LicenseItems.ContainsKey(itemName))
					{
						string oldValue = license.LicenseItems[itemName].Value;
						Log.WarnForce("Duplicate license item key found: '" + itemName + "'. Overriding old value: '" + oldValue + "' with new value: '" + itemValue + "'");
						license.LicenseItems[itemName].Value = itemValue;
						continue;
					}
					else
					{
						LicenseItem licenseItem = new LicenseItem(itemName, itemValue);
						license.LicenseItems.Add(licenseItem);
					}
				} while (reader.ReadToFollowing(LicenseConstants.LicenseItemNodeName));
			}
			AddNonExistingLicenseItems(license);
			return license;
		}

		private static void AddNonExistingLicenseItems(License license)
		{
			// When the item is missing, it gets "0" (not licensed), or 999 for Enterprise, Demo
			// and Professional. A license flagged by ISDEMO counts as Demo here because of the
			// ProductType getter.
			if (!license.LicenseItemsNames.Contains(LicenseItemName.MaximumERMPolicyCount.Name))
			{
				LicenseItem newItem = new LicenseItem(LicenseItemName.MaximumERMPolicyCount, "0");
				if (license.ProductType == ProductType.Enterprise || license.ProductType == ProductType.Demo || license.ProductType == ProductType.Professional)
				{
					newItem.Value = LicenseConstants.MaximumERMPolicyCountDefaultForEnterpriseAndDemo;
				}
				license.LicenseItems.Add(newItem);
			}
			if (!license.LicenseItemsNames.Contains(LicenseItemName.EventPolicyLocation.Name))
			{
				LicenseItem newItem = new LicenseItem(LicenseItemName.EventPolicyLocation, "0");
				// Unlike the item above, Professional gets "0" here; only Enterprise and Demo get
				// "1".
				if (license.ProductType == ProductType.Enterprise || license.ProductType == ProductType.Demo)
				{
					newItem.Value = "1";
				}
				license.LicenseItems.Add(newItem);
			}
			if (!license.LicenseItemsNames.Contains(LicenseItemName.SkillsRouteLocation.Name))
			{
				LicenseItem newItem = new LicenseItem(LicenseItemName.SkillsRouteLocation, "0");
				if (license.ProductType == ProductType.Enterprise || license.ProductType == ProductType.Demo)
				{
					newItem.Value = "1";
				}
				license.LicenseItems.Add(newItem);
			}

			// For Enterprise and Demo, these two items are forced to "1" when present, overriding
			// the file. When absent they are not added.
			if (license.ProductType == ProductType.Enterprise || license.ProductType == ProductType.Demo)
			{
				if (license.LicenseItemsNames.Contains(LicenseItemName.EventPolicyEscalationPendingOverdue.Name))
				{
					LicenseItem licenseItem = license.LicenseItems[LicenseItemName.EventPolicyEscalationPendingOverdue];
					licenseItem.Value = "1";
				}
				if (license.LicenseItemsNames.Contains(LicenseItemName.EventPolicyPendingOverdue.Name))
				{
					LicenseItem licenseItem = license.LicenseItems[LicenseItemName.EventPolicyPendingOverdue];
					licenseItem.Value = "1";
				}
			}

			if (!license.LicenseItemsNames.Contains(LicenseItemName.PublicGridViewCount.Name))
			{
				LicenseItem newItem = new LicenseItem(LicenseItemName.PublicGridViewCount, "0");
				if (license.ProductType == ProductType.Enterprise || license.ProductType == ProductType.Demo)
				{
					newItem.Value = LicenseConstants.PublicGridViewCountForEnterpriseAndDemo;
				}
				license.LicenseItems.Add(newItem);
			}
		}

		private void BuildHeaderItem(License license, string itemName, string itemValue)
		{
			try
			{
				// Each name in the header list has its own branch here.
				if (itemName == LicenseConstants.CompanyNameName)
				{
					license.CompanyName = itemValue;
				}
				else if (itemName == LicenseConstants.SerialNumberName)
				{
					license.SerialNumber = itemValue;
				}
				else if (itemName == LicenseConstants.SupportPlanName)
				{
					// Parse errors from FromName or from date parsing in any branch are caught
					// below and reported with the item name and value.
					license.SupportPlan.PlanType = SupportPlanType.FromName(itemValue);
				}
				else if (itemName == LicenseConstants.SupportExpiresName)
				{
					license.SupportPlan.ExpirationDate = License.GetDateValueFromString(itemValue);
				}
				else if (itemName == LicenseConstants.ProductTypeName)
				{
					license.ProductType = ProductType.FromName(itemValue);
				}
				else if (itemName == LicenseConstants.ExpirationDateName)
				{
					license.ValidToDate = License.GetDateValueFromString(itemValue);
				}
				else if (itemName == LicenseConstants.IsDemoLicenseName)
				{
					// Only the exact text "1" sets demo; any other value clears it, and a later
					// ISDEMO element overrides an earlier one.
					license.IsDemo = (itemValue == LicenseConstants.OneValue);
				}
				else if (itemName == LicenseConstants.LicenseTypeName)
				{
					license.LicenseType = LicenseType.FromName(itemValue);
				}
			}
			catch (Exception ex)
			{
				throw new LicensingException(ex, LicensingErrorCode.InvalidLicenseFileValue, itemName, itemValue);
			}
		}

		private string DecryptLicenseXML(string encryptedXML)
		{
			string output;
			SymmetricCryptoData encryptedContent = Cryptography.Decrypt(encryptedXML, LicenseEncryptionKey, LicenseEncryptionKey);
			output = encryptedContent.ContentToString();
			return output;
		}

		private void InitializeLicenseItems()
		{
			// Cleared rather than replaced, so repeated builds on one instance reuse the
			// collection.
			if (_licenseHeaderItemNames == null)
			{
				_licenseHeaderItemNames = new Collection<string>();
			}
			else
			{
				_licenseHeaderItemNames.Clear();
			}

			_licenseHeaderItemNames.Add(LicenseConstants.ProductTypeName);
			_licenseHeaderItemNames.Add(LicenseConstants.SerialNumberName);
			_licenseHeaderItemNames.Add(LicenseConstants.CompanyNameName);
			_licenseHeaderItemNames.Add(LicenseConstants.SupportExpiresName);
			_licenseHeaderItemNames.Add(LicenseConstants.SupportPlanName);
			_licenseHeaderItemNames.Add(LicenseConstants.ExpirationDateName);
			_licenseHeaderItemNames.Add(LicenseConstants.IsDemoLicenseName);
			_licenseHeaderItemNames.Add(LicenseConstants.LicenseTypeName);
		}

		/// <summary>
		/// Used both for the license text and for the stored demo date.
		/// </summary>
		static readonly string LicenseEncryptionKey = "LICENSE_ENCRYPTION_KEY";
		/// <summary>
		/// Reads the stored demo date under a fixed configuration key; only the first row is used.
		/// </summary>
		static readonly string GetExpirationDateSql = "Select CONFIGURATIONVALUE From TICONFIGURATION Where CONFIGURATIONKEY = 'ApplicationDxd2'";

		private DateTime GetDemoExpirationDate()
		{
			LicensingFactory.GetInstance((SecurityCredentials)null);
			ConnectionInformation connectionInformation = TrackIt.Core.DataAccess.DataAccess.ConfigurationManager.ConnectionInformationConfiguration.Configuration;
			string encryptedDateValue = string.Empty;
			DateTime expirationDate = LicenseConstants.NoDate;

			using (TrackIt.Core.DataAccess.DataAccess dataAccess = DataAccessFactory.GetInstance())
			{
				using (IDbConnection dbConnection = dataAccess.GetConnection(connectionInformation.ConnectionString))
				{
					dbConnection.Open();
					try
					{
						encryptedDateValue = ReadEncryptedDemoDateFromDatabase(dbConnection);
						// No stored row means a first run, so a new 30-day period is written. A
						// stored value that cannot be decrypted or parsed is overwritten with a
						// fresh 30-day period.
						if (string.IsNullOrEmpty(encryptedDateValue))
						{
							expirationDate = CreateAndSaveNewDemoExpirationDate(dbConnection, 30);
						}
						else
						{
							try
							{
								expirationDate = DecryptDemoDate(encryptedDateValue);
							}
							catch
							{
								expirationDate = FixExistingDemoExpirationDate(dbConnection, 30);
							}
						}
					}
					finally
					{
						// Closed in finally so the connection is released even when reading or
						// writing throws; the using blocks then dispose it.
						dbConnection.Close();
					}
				}
			}
			return expirationDate;
		}

		private string ReadEncryptedDemoDateFromDatabase(IDbConnection connection)
		{
			string encryptedDate = string.Empty;

			using (IDbCommand command = connection.CreateCommand())
			{
				command.CommandText = GetExpirationDateSql;
				using (IDataReader reader = command.ExecuteReader())
				{
					try
					{
						// With no row the method returns the empty string, which sends the caller
						// down the create path.
						if(reader.Read())
						{
							encryptedDate = reader.GetString(0);
						}
					}
					finally
					{
						reader.Close();
					}
				}
			}

			return encryptedDate;
		}

		private DateTime DecryptDemoDate(string encryptedDateString)
		{
			SymmetricCryptoData encryptedContent = Cryptography.Decrypt(encryptedDateString, LicenseEncryptionKey, LicenseEncryptionKey);
			string dateString = encryptedContent.ContentToString();
			// The stored text is a tick count in UTC. new DateTime gives an Unspecified kind,
			// which ToLocalTime treats as UTC, so the result is converted back to local time.
			long dateTicks = long.Parse(dateString);
			DateTime utcDateTime = new DateTime(dateTicks);
			DateTime expirationDate = utcDateTime.ToLocalTime();
			return expirationDate;
		}

		private DateTime CreateAndSaveNewDemoExpirationDate(IDbConnection connection, int demoLengthInDays)
		{
			// Uses Now, so the expiry keeps the time of day. Created at 15:00, it stays valid
			// through day 30 and expires on day 31, because IsLicenseExpired compares against
			// Today.
			DateTime expirationDate = DateTime.Now.AddDays(demoLengthInDays);
			SymmetricCryptoData encryptedDate = BuildEncryptedDemoDate(expirationDate);

			// Inserts a new row holding the Base64 text of the encrypted date under the same key
			// the read query uses.
			string sql = string.Format("Insert Into TICONFIGURATION (CONFIGURATIONKEY, CONFIGURATIONVALUE, CONFIGURATIONDATATYPEID, CONFIGURATIONTYPEID) \r\n"
				+ "                                Values \r\n" + "                                ('ApplicationDxd2', '{0}', 1, 2)", encryptedDate.ContentToBase64String());

			IDbCommand command = connection.CreateCommand();
			try
			{
				command.CommandText = sql;
				command.ExecuteNonQuery();
			}
			finally
			{
				if (command != null)
				{
					command.Dispose();
				}
			}
			return expirationDate;
		}

		private DateTime FixExistingDemoExpirationDate(IDbConnection connection, int demoLengthInDays)
		{
			DateTime expirationDate = DateTime.Now.AddDays(demoLengthInDays);
			SymmetricCryptoData encryptedDate = BuildEncryptedDemoDate(expirationDate);

			// Updates the existing row rather than inserting, since the read step already found a
			// value under this key.
			string sql = string.Format("Update TICONFIGURATION Set CONFIGURATIONVALUE = '{0}' Where CONFIGURATIONKEY = 'ApplicationDxd2'", encryptedDate.ContentToBase64String());

			IDbCommand command = connection.CreateCommand();
			try
			{
				command.CommandText = sql;
				command.ExecuteNonQuery();
			}
			finally
			{
				if (command != null)
				{
					command.Dispose();
				}
			}
			return expirationDate;
		}

		private SymmetricCryptoData BuildEncryptedDemoDate(DateTime expirationDate)
		{
			// Stored as UTC ticks so the value reads back the same regardless of the machine's
			// time zone.
			DateTime UTCTime = expirationDate.ToUniversalTime();
			string dateString = UTCTime.Ticks.ToString();
			SymmetricCryptoData encryptedString = Cryptography.Encrypt(dateString, LicenseEncryptionKey, LicenseEncryptionKey);
			return encryptedString;
		}

		#endregion
	}
}
