/*
 * Drives the builder-account contact page over HTTP against the shared Server fixture, which the
 * "Server" collection starts once for every test in it. Each test opens a new Browser, which is a
 * fresh cookie session landing on the start page. The test then steers it with postbacks named by
 * control target and argument, and checks the returned Html, the tag-stripped Text, the input
 * values and the final Url. The search helpers build the common starting states. The grid
 * selections depend on the order of the rows the search returns.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace Welririx.Tests
{
	/// <summary>
	/// The contact page over HTTP: builder type, builder search and selection, new builders, and
	/// the checks before the address page.
	/// </summary>
	[Collection("Server")]
	public class ContactPageTests
	{
		/// <summary>
		/// These are full postback names with their $ separators. Post sends a name as
		/// __EVENTTARGET unless a submit button has exactly that name, while Input and Value match
		/// by name suffix, so short box names like ebCompanyName are enough there.
		/// </summary>
		public const string m_COMPANYSEARCH = "uccSearchParametersView$lblCompanySearchParamsStartSearch";
		private const string m_INDIVIDUALSEARCH = "uccSearchParametersView$lblIndividualSearchParamsStartSearch";
		public const string m_COMPANYGRID = "uccExistingBuildersView$gdCompanyBuilderIdentities";
		private const string m_INDIVIDUALGRID = "uccExistingBuildersView$gdIndividualBuilderIdentities";
		public const string m_CONTACTGRID = "uccExistingBuilderContactsView$gdBuilderContactsInformation";

		/// <summary>
		/// The start page already shows the company search, so no builder-type switch is needed.
		/// With no fields, every search box is posted as the page rendered it, which is how the
		/// blank-search test works.
		/// </summary>
		public static Browser CompanySearch(params string[] p_sFields)
		{
			Browser objBrowser = new Browser();
			objBrowser.Post(m_COMPANYSEARCH, "", p_sFields);
			return objBrowser;
		}

		/// <summary>
		/// Switching to Individual must come first, because Post only overrides inputs present in
		/// the current Html. Before the switch there is no ebIndividualLastName box, so "Smith"
		/// would be silently dropped.
		/// </summary>
		private static Browser IndividualSearch()
		{
			Browser objBrowser = new Browser();
			objBrowser.Post("lblBuilderIndividual");
			objBrowser.Post(m_INDIVIDUALSEARCH, "", "ebIndividualLastName=Smith");
			return objBrowser;
		}

		/// <summary>
		/// Read-only here means the input carries disabled="disabled". Post skips disabled inputs,
		/// so these values are never sent back on later postbacks.
		/// </summary>
		private static void AssertReadOnly(Browser p_objBrowser, string p_sName, string p_sValue)
		{
			Assert.Equal(p_sValue, p_objBrowser.Value(p_sName));
			Assert.Contains("disabled=\"disabled\"", p_objBrowser.Input(p_sName));
		}

		/// <summary>
		/// The NotEmpty check matters because Input returns "" when no input matches. Value would
		/// then also be "" and the disabled check would pass, so a missing box would otherwise pass
		/// as blank and editable.
		/// </summary>
		private static void AssertBlankEditable(Browser p_objBrowser, string p_sName)
		{
			Assert.NotEmpty(p_objBrowser.Input(p_sName));
			Assert.Equal("", p_objBrowser.Value(p_sName));
			Assert.DoesNotContain("disabled", p_objBrowser.Input(p_sName));
		}

		/// <summary>
		/// The message span must follow the input's closing directly, with only an optional Lookup
		/// link in between. This ties each message to its box rather than to anywhere on the page.
		/// </summary>
		private static void AssertValidation(Browser p_objBrowser, string p_sName, string p_sMessage)
		{
			Assert.Matches(Regex.Escape(p_sName) + "\" */>( <a [^>]*>Lookup</a>)? <span class=\"validation\">" + Regex.Escape(p_sMessage), p_objBrowser.Html);
		}

		[Fact]
		public void OpeningTheWizardShowsTheCompanySearch()
		{
			Browser objBrowser = new Browser();

			Assert.EndsWith("/src/CreateBuilderAccountsContact.aspx", objBrowser.Url);
			Assert.Contains("<h1>Create Builder Accounts</h1>", objBrowser.Html);
			foreach(string sBox in new[] { "ebCompanyName", "ebCompanyAlternateName", "ebCompanyFederalTaxID" }) { Assert.NotEmpty(objBrowser.Input(sBox)); }
			Assert.Contains("<b id=\"lblBuilderCompany\">Company</b>", objBrowser.Html);
			Assert.Contains("<a id=\"lblBuilderIndividual\"", objBrowser.Html);
		}

		[Fact]
		public void ChoosingABuilderTypeSwapsTheSearch()
		{
			Browser objBrowser = new Browser();
			objBrowser.Post("lblBuilderIndividual");

			foreach(string sBox in new[] { "ebIndividualLastName", "ebIndividualFirstName", "ebIndividualSSN" }) { Assert.NotEmpty(objBrowser.Input(sBox)); }
			Assert.Empty(objBrowser.Input("ebCompanyName"));
			Assert.Contains("<b id=\"lblBuilderIndividual\">Individual</b>", objBrowser.Html);
			Assert.Contains("<a id=\"lblBuilderCompany\"", objBrowser.Html);

			objBrowser.Post("lblBuilderCompany");
			Assert.NotEmpty(objBrowser.Input("ebCompanyName"));
			Assert.Empty(objBrowser.Input("ebIndividualLastName"));
		}

		/// <summary>
		/// Button3 is posted and then "/" is fetched in the same cookie session. The page must
		/// still return to the default company search with no trace of the earlier individual
		/// results.
		/// </summary>
		[Fact]
		public void ClosingStartsTheNextVisitAfresh()
		{
			Browser objBrowser = IndividualSearch();
			objBrowser.Post("Button3");
			objBrowser.Get("/");

			Assert.EndsWith("/src/CreateBuilderAccountsContact.aspx", objBrowser.Url);
			Assert.Contains("<b id=\"lblBuilderCompany\">Company</b>", objBrowser.Html);
			Assert.NotEmpty(objBrowser.Input("ebCompanyName"));
			Assert.DoesNotContain("Jane Smith", objBrowser.Html);
		}

		[Fact]
		public void CompanySearchListsTheMatchingBuilders()
		{
			// The box echoes back "Acme%" unchanged after the search, as the last assertion
			// checks.
			Browser objBrowser = CompanySearch("ebCompanyName=Acme%");

			Assert.Contains("Acme Homes", objBrowser.Text);
			Assert.Contains("Acme Builders", objBrowser.Text);
			Assert.DoesNotContain("Summit", objBrowser.Text);
			Assert.Equal("Acme%", objBrowser.Value("ebCompanyName"));
		}

		[Fact]
		public void BlankCompanySearchAsksForAValue()
		{
			Browser objBrowser = CompanySearch();

			AssertValidation(objBrowser, "ebCompanyName", "Enter at least one search value.");
			Assert.DoesNotContain("Acme", objBrowser.Text);
		}

		/// <summary>
		/// A value with % is matched with LIKE, one without exactly, a blank one not at all, and
		/// the conditions are joined with AND.
		/// </summary>
		[Fact]
		public void SearchConditionsFollowTheWhereClauseRules()
		{
			// "Acme" without % is an exact match, so no "Acme Homes" row appears even though the
			// name starts with it.
			Browser objBrowser = CompanySearch("ebCompanyName=Acme");
			Assert.DoesNotContain("Acme Homes", objBrowser.Text);

			objBrowser = CompanySearch("ebCompanyName=Acme Homes");
			Assert.Contains("Acme Homes", objBrowser.Text);
			Assert.DoesNotContain("Acme Builders", objBrowser.Text);

			// Both conditions must hold: "Acme%" alone lists both Acme rows, and the tax ID keeps
			// only Acme Builders.
			objBrowser = CompanySearch("ebCompanyName=Acme%", "ebCompanyFederalTaxID=98-7654321");
			Assert.Contains("Acme Builders", objBrowser.Text);
			Assert.DoesNotContain("Acme Homes", objBrowser.Text);

			objBrowser = CompanySearch("ebCompanyAlternateName=%Build");
			Assert.Contains("Acme Builders", objBrowser.Text);
			Assert.DoesNotContain("Acme Homes", objBrowser.Text);
		}

		[Fact]
		public void IndividualSearchListsThePeopleWithTheirLastFour()
		{
			string sText = IndividualSearch().Text;

			Assert.Contains("John Smith 1234 12 Cedar Ln", sText);
			Assert.Contains("Jane Smith 5678 34 Walnut Ct", sText);
		}

		[Fact]
		public void SelectingACompanyShowsItReadOnlyWithItsContacts()
		{
			Browser objBrowser = CompanySearch("ebCompanyName=Acme Homes");
			// The argument's first number follows row order. The only row here is Acme Homes, so
			// "0:1" selects it.
			objBrowser.Post(m_COMPANYGRID, "0:1");

			AssertReadOnly(objBrowser, "ebCompanyBuilderIdentificationName", "Acme Homes");
			AssertReadOnly(objBrowser, "ebCompanyBuilderIdentificationFederalTaxID", "12-3456789");
			Assert.Contains("100 Main St Suite 1 Springfield IL 62701", objBrowser.Text);
			Assert.Contains("200 Oak Ave Springfield IL 62702", objBrowser.Text);
		}

		[Fact]
		public void SelectingAnIndividualShowsItReadOnlyWithItsContact()
		{
			Browser objBrowser = IndividualSearch();
			// The search lists John before Jane (see the test above), so "1:1" selects Jane, the
			// second row.
			objBrowser.Post(m_INDIVIDUALGRID, "1:1");

			AssertReadOnly(objBrowser, "ebIndividualBuilderIdentificationFirstName", "Jane");
			AssertReadOnly(objBrowser, "ebIndividualBuilderIdentificationSSN", "5678");
			Assert.Contains("Select 34 Walnut Ct Capital City IL 62705", objBrowser.Text);
			Assert.DoesNotContain("Select 12 Cedar Ln", objBrowser.Text);
		}

		[Fact]
		public void SelectingAContactFillsTheContactFormReadOnly()
		{
			Browser objBrowser = CompanySearch("ebCompanyName=Acme Homes");
			objBrowser.Post(m_COMPANYGRID, "0:1");
			// The contacts list shows 100 Main St first and 200 Oak Ave second, so "1:1" picks Oak
			// Ave.
			objBrowser.Post(m_CONTACTGRID, "1:1");

			AssertReadOnly(objBrowser, "ebContactInformationAddress", "200 Oak Ave");
			AssertReadOnly(objBrowser, "ebContactInformationZip", "62702");
		}

		[Fact]
		public void AddingABuilderOrContactShowsBlankForms()
		{
			Browser objBrowser = CompanySearch("ebCompanyName=Acme Homes");
			objBrowser.Post(m_COMPANYGRID, "0:1");
			objBrowser.Post(m_CONTACTGRID, "0:1");
			// Adding a contact clears only the contact form. The later builder add below clears
			// both forms and hides the old contact rows.
			objBrowser.Post("uccExistingBuilderContactsView$lblAddBuilderContact");
			AssertReadOnly(objBrowser, "ebCompanyBuilderIdentificationName", "Acme Homes");
			AssertBlankEditable(objBrowser, "ebContactInformationAddress");

			objBrowser.Post("uccExistingBuildersView$lblCompanyAddBuilderIdentity");
			AssertBlankEditable(objBrowser, "ebCompanyBuilderIdentificationName");
			AssertBlankEditable(objBrowser, "ebContactInformationAddress");
			Assert.DoesNotContain("Select 100 Main St", objBrowser.Text);

			objBrowser = IndividualSearch();
			objBrowser.Post("uccExistingBuildersView$lblIndividualAddBuilderIdentity");
			AssertBlankEditable(objBrowser, "ebIndividualBuilderIdentificationLastName");
			AssertBlankEditable(objBrowser, "ebContactInformationCity");
		}

		[Fact]
		public void SelectAddressesNeedsABuilderAContactAndAnOpenDate()
		{
			// A new session has no builder chosen, so the first guard fires.
			Browser objBrowser = new Browser();
			objBrowser.Post("btnSelectAddresses");
			Assert.Contains("Select or add a builder before selecting addresses.", objBrowser.Text);

			objBrowser.Post(m_COMPANYSEARCH, "", "ebCompanyName=Acme Homes");
			objBrowser.Post(m_COMPANYGRID, "0:1");
			objBrowser.Post(m_CONTACTGRID, "0:1");
			// Selecting a second company leaves no contact chosen for it, which triggers the
			// contact guard.
			objBrowser.Post(m_COMPANYSEARCH, "", "ebCompanyName=Acme Builders");
			objBrowser.Post(m_COMPANYGRID, "0:1");
			objBrowser.Post("btnSelectAddresses");
			Assert.Contains("Select or add a builder contact with an address", objBrowser.Text);

			objBrowser.Post(m_CONTACTGRID, "0:1");
			// The "ebAccountOpenDate=" override posts a blank date whatever the page prefilled, so
			// the request stays on the contact page.
			objBrowser.Post("btnSelectAddresses", "", "ebAccountOpenDate=");
			AssertValidation(objBrowser, "ebAccountOpenDate", "A value is required.");
			Assert.Equal("", objBrowser.Value("ebAccountOpenDate"));
			Assert.EndsWith("/src/CreateBuilderAccountsContact.aspx", objBrowser.Url);

			// Url comes from the final request after any redirect, so reaching the addresses page
			// shows the date was accepted.
			objBrowser.Post("btnSelectAddresses", "", "ebAccountOpenDate=1/15/2027");
			Assert.EndsWith("/src/CreateBuilderAccountsSelectAddresses.aspx", objBrowser.Url);
		}
	}
}
