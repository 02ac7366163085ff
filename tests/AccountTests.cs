/*
 * A storage-level test of CreateBuilderAccounts. It points the data folder at a fresh temporary
 * directory and builds a new builder contact and a table of six address keys. One call then must
 * fill each row with either a new account key or an exclusion reason, and must store the contact,
 * its identity and the created account with one service. A second call on an address that now has
 * a builder account must exclude it.
 */
using System;
using System.Data;
using System.IO;
using Welririx.Billing;
using Welririx.Common;
using Welririx.Resources;
using Xunit;

namespace Welririx.Tests
{
	public class AccountTests
	{
		[Fact]
		public void BuilderAccountsFollowTheExclusionRules()
		{
			// User.GetProvider reads WELRIRIX_DATA before the app setting, so each run gets its
			// own database, made from schema.sql and seed.sql on first open.
			string sData = Path.Combine(Path.GetTempPath(), "welririx-" + Guid.NewGuid());
			Environment.SetEnvironmentVariable("WELRIRIX_DATA", sData);
			User objUser = new User();
			Account objAccount = new Account { CurrentUser = objUser, OpenDate = new DateTime(2027, 1, 15) };
			// ContactKey and IdentityKey start at 0, so Contact.Save treats both as new and
			// inserts them; the later key check relies on this.
			Contact objContact = new Contact { CurrentUser = objUser, AddressLine1 = "1 New St", City = "Springfield", State = "IL", PostalCode = "62701" };
			objContact.Identity.LastName = "New Builder";

			DataTable dtAccounts = new DataTable();
			dtAccounts.Columns.Add("gcAddressKey", typeof(int));
			// Rows that get no account keep the default key 1, which is what the excluded second
			// row is checked against.
			dtAccounts.Columns.Add("gcAccountKey", typeof(int)).DefaultValue = 1;
			dtAccounts.Columns.Add("gcAccountNumber", typeof(string));
			dtAccounts.Columns.Add("gcExclusionReason", typeof(string));
			// Each row fills only the first column, gcAddressKey, giving addresses 301 to 306; the
			// expected outcomes come from the seed data.
			for(int i = 301; i <= 306; i++) { dtAccounts.Rows.Add(i); }

			Assert.True(objAccount.CreateBuilderAccounts(objContact, ref dtAccounts).IsSuccess);

			Assert.True(objContact.ContactKey > 1 && objContact.Identity.IdentityKey > 1);
			// These rows are addresses 302 to 305, and index 3 is gcExclusionReason.
			Assert.Equal(new object[] { "OwnerAccountExists", "BuilderAccountExists", "NoServicesAttachedToAddress", "BuilderDoesNotHaveServices" },
				new[] { dtAccounts.Rows[1][3], dtAccounts.Rows[2][3], dtAccounts.Rows[3][3], dtAccounts.Rows[4][3] });
			Assert.Equal(1, dtAccounts.Rows[1]["gcAccountKey"]);
			int iAccountKey = (int)dtAccounts.Rows[0]["gcAccountKey"];
			Assert.True(iAccountKey > 1);
			Assert.Equal(DBNull.Value, dtAccounts.Rows[0]["gcExclusionReason"]);

			DataTable dtStored = objUser.GetProvider().Select("SELECT A.ACCOUNTNUMBER, A.ACCOUNTTYPE, A.CONTACTKEY, A.OPENDATE, S.SERVICEKEY FROM BILLING.ACCOUNT A "
				+ "JOIN BILLING.ACCOUNTSERVICE S ON S.ACCOUNTKEY = A.ACCOUNTKEY WHERE A.ACCOUNTKEY = @p0", iAccountKey);
			// SQLite hands back integers as Int64, hence the long casts; the open date comes back
			// as text.
			Assert.Equal(new object[] { dtAccounts.Rows[0]["gcAccountNumber"], "Builder", (long)objContact.ContactKey, "2027-01-15", 601L }, dtStored.Rows[0].ItemArray);
			Assert.Equal(1, dtStored.Rows.Count);

			// Clone copies the columns and their defaults but no rows.
			DataTable dtAgain = dtAccounts.Clone();
			dtAgain.Rows.Add(306);
			objAccount.CreateBuilderAccounts(objContact, ref dtAgain);
			Assert.Equal("BuilderAccountExists", dtAgain.Rows[0]["gcExclusionReason"]);
			Directory.Delete(sData, true);
		}
	}
}
