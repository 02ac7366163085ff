using System;
using System.Data;

using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;
using Welririx.Resources;

namespace Welririx.Billing
{
	/// <summary>
	/// Why no builder account was made for an address.
	/// </summary>
	public enum BuilderAccountExclusionReason
	{
		OwnerAccountExists,
		BuilderAccountExists,
		BuilderDoesNotHaveServices,
		NoServicesAttachedToAddress
	}

	public interface IAccount
	{
		DateTime OpenDate { get; set; }
		Result CreateBuilderAccounts(IContact p_objContact, ref DataTable p_dtBuilderAccounts);
	}

	/// <summary>
	/// Billing accounts: creates a builder's accounts at the addresses it is given.
	/// </summary>
	public class Account : BusinessComponent, IAccount
	{
		private const string m_OWNERAccountType = "Owner";
		private const string m_BUILDERAccountType = "Builder";

		/// <summary>
		/// The day the created accounts open.
		/// </summary>
		public DateTime OpenDate { get; set; } = DateTime.Today;

		/// <summary>
		/// This method stores the builder's contact (and identity) if new, then creates one builder
		/// account for each row's gcAddressKey, taking the services a builder may take there. A
		/// created row gets gcAccountKey and gcAccountNumber; an excluded row keeps the default key
		/// and gets the reason's name in gcExclusionReason.
		/// </summary>
		/// <param name="p_objContact">Builder contact</param>
		/// <param name="p_dtBuilderAccounts">Addresses, filled with the outcome</param>
		/// <returns>Result</returns>
		public Result CreateBuilderAccounts(IContact p_objContact, ref DataTable p_dtBuilderAccounts)
		{
			Result result = Result.Success;

			DataProvider objProvider = CurrentUser.GetProvider();

			result += p_objContact.Save();

			foreach(DataRow drAddress in p_dtBuilderAccounts.Rows)
			{
				if(!result.IsSuccess)
				{ break; }

				int iAddressKey = Converter.CastToInt(drAddress["gcAddressKey"]);
				DataTable dtAccounts = objProvider.Select("SELECT ACCOUNTTYPE FROM BILLING.ACCOUNT WHERE ADDRKEY = @p0", iAddressKey);
				DataTable dtServices = objProvider.Select("SELECT BUILDERALLOWED FROM BILLING.SERVICE WHERE ADDRKEY = @p0", iAddressKey);

				if(dtAccounts.Select("ACCOUNTTYPE = '" + m_OWNERAccountType + "'").Length > 0)
				{ drAddress["gcExclusionReason"] = BuilderAccountExclusionReason.OwnerAccountExists.ToString(); }
				else if(dtAccounts.Select("ACCOUNTTYPE = '" + m_BUILDERAccountType + "'").Length > 0)
				{ drAddress["gcExclusionReason"] = BuilderAccountExclusionReason.BuilderAccountExists.ToString(); }
				else if(dtServices.Rows.Count == 0)
				{ drAddress["gcExclusionReason"] = BuilderAccountExclusionReason.NoServicesAttachedToAddress.ToString(); }
				else if(dtServices.Select("BUILDERALLOWED = 1").Length == 0)
				{ drAddress["gcExclusionReason"] = BuilderAccountExclusionReason.BuilderDoesNotHaveServices.ToString(); }
				else
				{
					int iAccountKey = objProvider.Execute("INSERT INTO BILLING.ACCOUNT (ACCOUNTTYPE, ADDRKEY, CONTACTKEY, OPENDATE) VALUES (@p0, @p1, @p2, @p3)",
						m_BUILDERAccountType, iAddressKey, p_objContact.ContactKey, OpenDate.ToString("yyyy-MM-dd"));
					string sAccountNumber = "B" + iAccountKey.ToString("D6");

					objProvider.Execute("UPDATE BILLING.ACCOUNT SET ACCOUNTNUMBER = @p0 WHERE ACCOUNTKEY = @p1", sAccountNumber, iAccountKey);
					objProvider.Execute("INSERT INTO BILLING.ACCOUNTSERVICE (ACCOUNTKEY, SERVICEKEY) SELECT @p0, SERVICEKEY FROM BILLING.SERVICE WHERE ADDRKEY = @p1 AND BUILDERALLOWED = 1",
						iAccountKey, iAddressKey);

					drAddress["gcAccountKey"] = iAccountKey;
					drAddress["gcAccountNumber"] = sAccountNumber;
				}
			}

			return result;
		}
	}
}
