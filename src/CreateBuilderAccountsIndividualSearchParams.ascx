<%@ Control Language="C#" Inherits="Welririx.Billing.CreateBuilderAccountsIndividualSearchParams" %>
<w:GroupArea ID="gaIndividualSearchParams" runat="server" GroupingText="Individual Builder Search">
	<w:TextTemplate ID="ttIndividualSearchParams" runat="server" Template="{0} {1}">
		<w:Label ID="lblIndividualSearchParamsPrompt" runat="server" Text="Enter a last name, first name or SSN last four (% matches any text), then" />
		<w:Label ID="lblIndividualSearchParamsStartSearch" runat="server" Text="Start Search" Event="OnClickIndividualBuilderStartSearch" />
	</w:TextTemplate>
	<w:EditBox ID="ebIndividualLastName" runat="server" Caption="Last name" />
	<w:EditBox ID="ebIndividualFirstName" runat="server" Caption="First name" />
	<w:EditBox ID="ebIndividualSSN" runat="server" Caption="SSN (last four)" />
</w:GroupArea>
