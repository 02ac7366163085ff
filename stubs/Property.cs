// Stand-in for the missing Property module (Welririx.Property): addresses from the PROPERTY schema,
// the address search applet shown inside another applet's page, and a one-address viewer.
using System.Data;
using System.Linq;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;
using Welririx.UI.Web;

namespace Welririx.Property
{
	public interface IAddress
	{
		int AddressKey { get; set; }
		Result Clear();
		Result LoadByKey();
		Result AsString(ref string p_sAddress);
	}

	public class Address : BusinessComponent, IAddress
	{
		private string m_sAddress = NullDefault.StringDefault;

		public int AddressKey { get; set; }

		public Result Clear()
		{
			AddressKey = NullDefault.IntDefault;
			m_sAddress = NullDefault.StringDefault;
			return Result.Success;
		}

		public Result LoadByKey()
		{
			DataTable dtRows = ComponentQuery.Select(CurrentUser.GetProvider(), "Property",
				"Address.STNO, PreDirection.CODE, Address.STNAME, Suffix.CODE, Address.POSTDIR, Address.STSUB, Address.CITY, Address.STATE, Address.ZIP",
				ComponentQuery.Where("Property", "Address.ADDRKEY", AddressKey), "Address", "Address.PreDirection", "Address.Suffix");
			if(dtRows.Rows.Count > 0)
			{
				string[] sParts = dtRows.Rows[0].ItemArray.Select(Converter.CastToString).ToArray();
				m_sAddress = string.Format("{0}, {1}, {2} {3}", string.Join(" ", sParts.Take(6).Where(s => s.Length > 0)), sParts[6], sParts[7], sParts[8]);
			}
			return ComponentQuery.NoDataFound(this, dtRows);
		}

		public Result AsString(ref string p_sAddress)
		{
			p_sAddress = m_sAddress;
			return Result.Success;
		}
	}

	/// <summary>
	/// The address search: its view holds the SearchEdit_ boxes, and GetSearchParams turns what was
	/// typed into select columns and where operatives for the caller's query.
	/// </summary>
	public class AddressSearchApplet : VisualApplet
	{
		private static readonly string[] m_sSearchFields = { "HouseNumber", "STNO", "StreetName", "STNAME", "City", "CITY", "Zip", "ZIP" };

		public override Result InitView() { return SetViewPage(PagePath + "/AddressSearch.ascx"); }

		/// <summary>
		/// The columns read the lookup tables that the caller joins for the culture. A value with
		/// '%' is matched with LIKE. The flag is not used by this stand-in.
		/// </summary>
		public Result GetSearchParams(DBOperativeCollection p_objColumns, DBOperativeCollection p_objWhere, bool p_bFlag)
		{
			string sPreDirection = "PreDirection.CODE", sSuffix = "Suffix.CODE";
			switch(ServerApplication.SysConfig.Culture.Name.ToLower())
			{
				case ("en-au"):
				case ("en-nz"):
					sPreDirection = "NULL";
					sSuffix = "StreetType.CODE";
					break;
				case ("en-ca"):
					sSuffix = "NULL";
					break;
			}
			p_objColumns.Add(new IDOpFreeForm("Address.ADDRKEY AS \"Address.AddressKey\", Address.STNO AS STNO, " + sPreDirection + " AS PREDIR, Address.STNAME AS STNAME, "
				+ sSuffix + " AS SUFFIX, Address.POSTDIR AS POSTDIR, Address.STSUB AS STSUB, Address.CITY AS CITY, Address.STATE AS STATE, Address.ZIP AS ZIP"));

			for(int i = 0; i < m_sSearchFields.Length; i += 2)
			{
				string sValue = Converter.CastToString(GetControlValueContaining("SearchEdit_" + m_sSearchFields[i])).Trim();
				if(sValue.Length > 0)
				{
					p_objWhere.Add(new IDOperativeByCommonID("Property", "Address." + m_sSearchFields[i + 1],
						sValue.Contains("%") ? ComparisonOperator.Like : ComparisonOperator.Equal, sValue));
				}
			}
			return Result.Success;
		}
	}

	/// <summary>
	/// Shows the address whose key it is called with; Back returns to the caller.
	/// </summary>
	public class AddressViewerApplet : VisualApplet
	{
		public override Result InitView() { return SetViewPage(PagePath + "/AddressViewer.aspx"); }

		protected override Result InitialLoad()
		{
			Result result = Result.Success;
			string sAddress = NullDefault.StringDefault;

			IAddress objAddress = (IAddress)NewComponent("Welririx.Property.Address", CurrentUser);
			objAddress.AddressKey = Converter.CastToInt(Arguments[0]);
			result += objAddress.LoadByKey();
			result += objAddress.AsString(ref sAddress);

			((Welririx.UI.Web.Controls.Label)FindControl("lblAddress")).Text = sAddress;
			return result;
		}

		public Result OnClickBack() { return ReturnToParent(); }
	}
}
