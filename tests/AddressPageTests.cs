/*
 * HTTP tests of the address-selection page. Each test reaches the page the same way: search for
 * the company, pick the first company and contact, then open address selection. It then drives
 * controls with Post and reads the result through Html, Text, Input and Value. The expected rows
 * and text rest on the seed data. The shared xUnit collection keeps these tests from running in
 * parallel with others in the same collection.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace Welririx.Tests
{
	/// <summary>
	/// The address page over HTTP: search, route filter and popup, address viewer, selection,
	/// clear, previous, and generating accounts through to the summary tabs.
	/// </summary>
	[Collection("Server")]
	public class AddressPageTests
	{
		/// <summary>
		/// The summary page's tab control; posting it with a tab name switches tabs.
		/// </summary>
		private const string m_SUMMARYTABS = "tpCreateBuilderAccountsSummary";

		private static Browser AddressPage()
		{
			Browser objBrowser = ContactPageTests.CompanySearch("ebCompanyName=Acme Homes");
			objBrowser.Post(ContactPageTests.m_COMPANYGRID, "0:1");
			objBrowser.Post(ContactPageTests.m_CONTACTGRID, "0:1");
			objBrowser.Post("btnSelectAddresses");
			return objBrowser;
		}

		/// <summary>
		/// Counts grid rows by their checkbox names in the raw HTML, so an empty grid gives 0.
		/// </summary>
		private static int Rows(Browser p_objBrowser) { return Regex.Matches(p_objBrowser.Html, "grdAddress\\$chk").Count; }

		[Fact]
		public void StreetSearchListsThoseAddresses()
		{
			Browser objBrowser = AddressPage();
			// Generating stays disabled until a search has listed rows.
			Assert.Contains("disabled", objBrowser.Input("btnGenerateAccounts"));

			objBrowser.Post("btnSearch", "", "SearchEdit_StreetName=Maple");

			// The seed holds three Maple addresses and none of the Birch ones match.
			Assert.Equal(3, Rows(objBrowser));
			Assert.Contains("10 N Maple St Springfield IL 62701", objBrowser.Text);
			Assert.DoesNotContain("Birch", objBrowser.Text);
			Assert.DoesNotContain("disabled", objBrowser.Input("btnGenerateAccounts"));
		}

		[Fact]
		public void RouteNarrowsTheSearch()
		{
			Browser objBrowser = AddressPage();
			objBrowser.Post("btnSearch", "", "ebRouteId=R200");
			Assert.Equal(3, Rows(objBrowser));
			Assert.DoesNotContain("Maple", objBrowser.Text);

			// Conditions are joined with AND, so adding the house number to the route leaves one
			// row.
			objBrowser.Post("btnSearch", "", "ebRouteId=R200", "SearchEdit_HouseNumber=22");
			Assert.Equal(1, Rows(objBrowser));
			Assert.Contains("22 Birch Ave Unit B", objBrowser.Text);
		}

		[Fact]
		public void UnknownOrWildcardRoutesAreInvalid()
		{
			Browser objBrowser = AddressPage();
			// A route is loaded by exact ID, so "R%" is not a pattern; it fails like an unknown
			// route and leaves the grid empty.
			foreach(string sRoute in new[] { "R999", "R%" })
			{
				objBrowser.Post("btnSearch", "", "ebRouteId=" + sRoute);
				Assert.Matches("ebRouteId\" /> <a [^>]*>Lookup</a> <span class=\"validation\">No such route.", objBrowser.Html);
				Assert.Equal(0, Rows(objBrowser));
			}
		}

		[Fact]
		public void RoutePopupPutsThePickedRouteInTheBox()
		{
			Browser objBrowser = AddressPage();
			// Posting the route box itself opens the route popup, listing R200 but not R100 for
			// the typed "R150".
			objBrowser.Post("ebRouteId", "", "ebRouteId=R150");
			Assert.EndsWith("/src/BillRunRoutePopup.aspx", objBrowser.Url);
			Assert.Contains("R200 Birch route", objBrowser.Text);
			Assert.DoesNotContain("R100", objBrowser.Text);

			// Picking the first popup row returns to the page with that route in the box.
			objBrowser.Post("grdRoutes", "0:1");

			Assert.EndsWith("/src/CreateBuilderAccountsSelectAddresses.aspx", objBrowser.Url);
			Assert.Equal("R200", objBrowser.Value("ebRouteId"));
		}

		[Fact]
		public void ViewingAnAddressShowsItAndReturns()
		{
			Browser objBrowser = AddressPage();
			objBrowser.Post("btnSearch", "", "SearchEdit_StreetName=Birch");
			// The viewer joins the parts with commas, unlike the grid's space-separated text.
			objBrowser.Post("grdAddress", "1:0");
			Assert.Contains("22 Birch Ave Unit B, Springfield, IL 62702", objBrowser.Text);

			// Going back keeps the earlier search, its three rows and the enabled button.
			objBrowser.Post("btnBack");
			Assert.EndsWith("/src/CreateBuilderAccountsSelectAddresses.aspx", objBrowser.Url);
			Assert.Equal(3, Rows(objBrowser));
			Assert.DoesNotContain("disabled", objBrowser.Input("btnGenerateAccounts"));
		}

		[Fact]
		public void SelectAllAndClearAllCheckEveryRow()
		{
			Browser objBrowser = AddressPage();
			objBrowser.Post("btnSearch", "", "SearchEdit_StreetName=Maple");
			objBrowser.Post("grdAddress", "all");
			// Every listed row is counted through its checked attribute after "all", and none
			// remain after "none".
			Assert.Equal(3, Regex.Matches(objBrowser.Html, "checked=\"checked\"").Count);

			objBrowser.Post("grdAddress", "none");
			Assert.Empty(Regex.Matches(objBrowser.Html, "checked=\"checked\""));
		}

		[Fact]
		public void ClearEmptiesTheSearchAndTheGrid()
		{
			Browser objBrowser = AddressPage();
			objBrowser.Post("btnSearch", "", "ebRouteId=R100", "SearchEdit_StreetName=Maple");
			// Clear resets both boxes, the grid, and the generate button to disabled.
			objBrowser.Post("btnClear");

			Assert.Equal("", objBrowser.Value("ebRouteId"));
			Assert.Equal("", objBrowser.Value("SearchEdit_StreetName"));
			Assert.Equal(0, Rows(objBrowser));
			Assert.Contains("disabled", objBrowser.Input("btnGenerateAccounts"));
		}

		[Fact]
		public void PreviousShowsTheChosenBuilderReadOnly()
		{
			Browser objBrowser = AddressPage();
			// Previous reopens the contact step with the chosen builder's fields filled and
			// disabled.
			objBrowser.Post("btnPrevious");

			Assert.EndsWith("/src/CreateBuilderAccountsContact.aspx", objBrowser.Url);
			Assert.Equal("Acme Homes", objBrowser.Value("ebCompanyBuilderIdentificationName"));
			Assert.Contains("disabled", objBrowser.Input("ebCompanyBuilderIdentificationName"));
			Assert.Equal("100 Main St", objBrowser.Value("ebContactInformationAddress"));
		}

		[Fact]
		public void GeneratingAccountsShowsTheSummaryTabs()
		{
			Browser objBrowser = AddressPage();
			// A search with no conditions lists every address, but generating with none checked
			// only shows a message.
			objBrowser.Post("btnSearch");
			objBrowser.Post("btnGenerateAccounts");
			Assert.Contains("Check at least one address to create accounts for.", objBrowser.Text);

			objBrowser.Post("grdAddress", "all");
			objBrowser.Post("btnGenerateAccounts");

			Assert.EndsWith("/src/CreateBuilderAccountsSummary.aspx", objBrowser.Url);
			// The six selected split into 2 created and 4 excluded, with one address under each of
			// the four reasons.
			foreach(string sLine in new[] { "Addresses selected: 6", "Builder accounts created: 2", "Addresses excluded: 4", "With an owner account: 1",
				"With a builder account: 1", "With no service a builder may take: 1", "With no services: 1" })
			{ Assert.Contains(sLine, objBrowser.Text); }

			objBrowser.Post(m_SUMMARYTABS, "tabBuilderAccounts");
			// Account numbers match B and six digits, and only created addresses appear on this
			// tab.
			Assert.Matches("B\\d{6} 10 N Maple St, Springfield, IL 62701", objBrowser.Text);
			Assert.DoesNotContain("12 N Maple", objBrowser.Text);

			objBrowser.Post(m_SUMMARYTABS, "tabAddressExclusions");
			// Each excluded address shows with its reason text, and the created one is absent.
			Assert.Contains("12 N Maple St, Springfield, IL 62701 An owner account exists at this address.", objBrowser.Text);
			Assert.Contains("22 Birch Ave Unit B, Springfield, IL 62702 No service at this address may be taken by a builder.", objBrowser.Text);
			Assert.DoesNotContain("10 N Maple", objBrowser.Text);
		}
	}
}
