<%@ Control Language="C#" Inherits="Welririx.Billing.CreateBuilderAccountsCompanyBuilderIdentification" %>
<w:GroupArea ID="gaCompanyBuilderIdentification" runat="server" GroupingText="Company Builder Identification">
	<w:EditBox ID="ebCompanyBuilderIdentificationName" runat="server" Caption="Name" Bind="ContactIdentity.LastName" />
	<w:EditBox ID="ebCompanyBuilderIdentificationAlternateName" runat="server" Caption="Alternate name" Bind="ContactIdentity.RequestedName" />
	<w:EditBox ID="ebCompanyBuilderIdentificationFederalTaxID" runat="server" Caption="Federal tax ID" Bind="ContactIdentity.FederalTaxID" />
	<w:HTMLComments ID="HTMLCompanyBuilderIdentificationComments" runat="server" />
</w:GroupArea>
