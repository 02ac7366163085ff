// Stand-in for the missing Resources module (Welririx.Resources): builder identities and their
// contacts, read from and stored in the RESOURCES schema.
using System;
using System.Collections;
using System.Data;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;

namespace Welririx.Resources
{
	public interface IContactIdentity
	{
		int IdentityKey { get; set; }
		string LastName { get; set; }
		string FirstName { get; set; }
		string RequestedName { get; set; }
		string FederalTaxID { get; set; }
		string IDLast4 { get; set; }
		string FullName { get; }
		IContactCollection Contacts { get; }
		Result Clear();
		Result LoadByKey();
		Result CopyFrom(IContactIdentity p_objIdentity);
		Result Save();
	}

	public interface IContact
	{
		int ContactKey { get; set; }
		IContactIdentity Identity { get; }
		string AddressLine1 { get; set; }
		string AddressLine2 { get; set; }
		string City { get; set; }
		string State { get; set; }
		string PostalCode { get; set; }
		Result Clear();
		Result LoadByKey();
		Result Save();
	}

	public interface IContactIdentityCollection : IEnumerable
	{
		Result FindIdentity(DataProvider p_objProvider, DBOperativeCollection p_objWhere);
	}

	public interface IContactCollection : IEnumerable
	{
		Result FindContactIdentity(DataProvider p_objProvider, DBOperativeCollection p_objWhere);
	}

	/// <summary>
	/// A builder's identity: a company (its name in LastName) or a person.
	/// </summary>
	public class ContactIdentity : BusinessComponent, IContactIdentity
	{
		public int IdentityKey { get; set; }
		public string LastName { get; set; } = "";
		public string FirstName { get; set; } = "";
		public string RequestedName { get; set; } = "";
		public string FederalTaxID { get; set; } = "";
		public string IDLast4 { get; set; } = "";

		public string FullName { get { return (FirstName + " " + LastName).Trim(); } }

		public IContactCollection Contacts
		{
			get
			{
				ContactCollection objContacts = new ContactCollection { CurrentUser = CurrentUser };
				objContacts.FindContactIdentity(CurrentUser.GetProvider(), ComponentQuery.Where("Resources", "Contact.IdentityKey", IdentityKey));
				return objContacts;
			}
		}

		internal void Fill(DataRow p_drRow)
		{
			IdentityKey = Convert.ToInt32(p_drRow["IdentityKey"]);
			LastName = Convert.ToString(p_drRow["LastName"]);
			FirstName = Convert.ToString(p_drRow["FirstName"]);
			RequestedName = Convert.ToString(p_drRow["RequestedName"]);
			FederalTaxID = Convert.ToString(p_drRow["FederalTaxID"]);
			IDLast4 = Convert.ToString(p_drRow["IDLast4"]);
		}

		public Result Clear() { return CopyFrom(new ContactIdentity()); }

		public Result CopyFrom(IContactIdentity p_objIdentity)
		{
			IdentityKey = p_objIdentity.IdentityKey;
			LastName = p_objIdentity.LastName;
			FirstName = p_objIdentity.FirstName;
			RequestedName = p_objIdentity.RequestedName;
			FederalTaxID = p_objIdentity.FederalTaxID;
			IDLast4 = p_objIdentity.IDLast4;
			return Result.Success;
		}

		public Result LoadByKey()
		{
			DataTable dtRows = ComponentQuery.Select(CurrentUser.GetProvider(), "Resources", "ContactIdentity.*",
				ComponentQuery.Where("Resources", "ContactIdentity.IdentityKey", IdentityKey), "ContactIdentity");
			if(dtRows.Rows.Count > 0) { Fill(dtRows.Rows[0]); }
			return ComponentQuery.NoDataFound(this, dtRows);
		}

		/// <summary>
		/// Stores the identity if it is new (key 1 or less).
		/// </summary>
		public Result Save()
		{
			if(IdentityKey <= 1)
			{
				IdentityKey = CurrentUser.GetProvider().Execute("INSERT INTO RESOURCES.CONTACTIDENTITY (LastName, FirstName, RequestedName, FederalTaxID, IDLast4) VALUES (@p0, @p1, @p2, @p3, @p4)",
					LastName, FirstName, RequestedName, FederalTaxID, IDLast4);
			}
			return Result.Success;
		}
	}

	/// <summary>
	/// One of a builder's contact addresses, with the identity it belongs to.
	/// </summary>
	public class Contact : BusinessComponent, IContact
	{
		private ContactIdentity m_objIdentity = new ContactIdentity();

		public int ContactKey { get; set; }
		public string AddressLine1 { get; set; } = "";
		public string AddressLine2 { get; set; } = "";
		public string City { get; set; } = "";
		public string State { get; set; } = "";
		public string PostalCode { get; set; } = "";

		public IContactIdentity Identity { get { m_objIdentity.CurrentUser = CurrentUser; return m_objIdentity; } }

		internal void Fill(DataRow p_drRow)
		{
			ContactKey = Convert.ToInt32(p_drRow["ContactKey"]);
			AddressLine1 = Convert.ToString(p_drRow["AddressLine1"]);
			AddressLine2 = Convert.ToString(p_drRow["AddressLine2"]);
			City = Convert.ToString(p_drRow["City"]);
			State = Convert.ToString(p_drRow["State"]);
			PostalCode = Convert.ToString(p_drRow["PostalCode"]);
			m_objIdentity.Fill(p_drRow);
		}

		public Result Clear()
		{
			ContactKey = 0;
			AddressLine1 = AddressLine2 = City = State = PostalCode = "";
			return m_objIdentity.Clear();
		}

		public Result LoadByKey()
		{
			DataTable dtRows = ContactCollection.Select(CurrentUser.GetProvider(), ComponentQuery.Where("Resources", "Contact.ContactKey", ContactKey));
			if(dtRows.Rows.Count > 0) { Fill(dtRows.Rows[0]); }
			return ComponentQuery.NoDataFound(this, dtRows);
		}

		/// <summary>
		/// Stores the identity, then the contact, where either is new (key 1 or less).
		/// </summary>
		public Result Save()
		{
			Result result = Identity.Save();
			if(ContactKey <= 1)
			{
				ContactKey = CurrentUser.GetProvider().Execute("INSERT INTO RESOURCES.CONTACT (IdentityKey, AddressLine1, AddressLine2, City, State, PostalCode) VALUES (@p0, @p1, @p2, @p3, @p4, @p5)",
					Identity.IdentityKey, AddressLine1, AddressLine2, City, State, PostalCode);
			}
			return result;
		}
	}

	public class ContactIdentityCollection : BusinessComponent, IContactIdentityCollection
	{
		private ArrayList m_alIdentities = new ArrayList();

		public Result FindIdentity(DataProvider p_objProvider, DBOperativeCollection p_objWhere)
		{
			foreach(DataRow drRow in ComponentQuery.Select(p_objProvider, "Resources", "ContactIdentity.*", p_objWhere, "ContactIdentity").Rows)
			{
				ContactIdentity objIdentity = new ContactIdentity { CurrentUser = CurrentUser };
				objIdentity.Fill(drRow);
				m_alIdentities.Add(objIdentity);
			}
			return Result.Success;
		}

		public IEnumerator GetEnumerator() { return m_alIdentities.GetEnumerator(); }
	}

	public class ContactCollection : BusinessComponent, IContactCollection
	{
		private ArrayList m_alContacts = new ArrayList();

		/// <summary>
		/// Contacts with their identities; conditions may name Contact or Identity columns.
		/// </summary>
		internal static DataTable Select(DataProvider p_objProvider, DBOperativeCollection p_objWhere)
		{
			return ComponentQuery.Select(p_objProvider, "Resources",
				"Contact.*, Identity.LastName, Identity.FirstName, Identity.RequestedName, Identity.FederalTaxID, Identity.IDLast4",
				p_objWhere, "Contact", "Contact.Identity");
		}

		public Result FindContactIdentity(DataProvider p_objProvider, DBOperativeCollection p_objWhere)
		{
			foreach(DataRow drRow in Select(p_objProvider, p_objWhere).Rows)
			{
				Contact objContact = new Contact { CurrentUser = CurrentUser };
				objContact.Fill(drRow);
				m_alContacts.Add(objContact);
			}
			return Result.Success;
		}

		public IEnumerator GetEnumerator() { return m_alContacts.GetEnumerator(); }
	}
}
