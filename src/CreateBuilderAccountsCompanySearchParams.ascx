<%@ Control Language="C#" Inherits="Welririx.Billing.CreateBuilderAccountsCompanySearchParams" %>
<w:GroupArea ID="gaCompanySearchParams" runat="server" GroupingText="Company Builder Search">
	<w:TextTemplate ID="ttCompanySearchParams" runat="server" Template="{0} {1}">
		<w:Label ID="lblCompanySearchParamsPrompt" runat="server" Text="Enter a name, alternate name or federal tax ID (% matches any text), then" />
		<w:Label ID="lblCompanySearchParamsStartSearch" runat="server" Text="Start Search" Event="OnClickCompanyBuilderStartSearch" />
	</w:TextTemplate>
	<w:EditBox ID="ebCompanyName" runat="server" Caption="Name" />
	<w:EditBox ID="ebCompanyAlternateName" runat="server" Caption="Alternate name" />
	<w:EditBox ID="ebCompanyFederalTaxID" runat="server" Caption="Federal tax ID" />
</w:GroupArea>
