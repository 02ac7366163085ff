<%@ Control Language="C#" Inherits="Welririx.Billing.CreateBuilderAccountsCompanyBuilderIdentities" %>
<w:GroupArea ID="gaCompanyBuilderIdentities" runat="server" GroupingText="Company Builders">
	<w:Grid ID="gdCompanyBuilderIdentities" runat="server">
		<w:GridColumn ID="gcCompanyBuilderIdentityKey" runat="server" Visible="false" />
		<w:GridColumn ID="gcCompanyBuilderSelect" runat="server" Event="OnClickSelectCompanyBuilderIdentity" />
		<w:GridColumn ID="gcCompanyBuilderName" runat="server" Text="Name" />
		<w:GridColumn ID="gcCompanyBuilderAlternateName" runat="server" Text="Alternate Name" />
	</w:Grid>
</w:GroupArea>
<w:GroupArea ID="gaCompanyAddBuilderIdentity" runat="server">
	<w:Label ID="lblCompanyAddBuilderIdentity" runat="server" Text="Add Company Builder" Event="OnClickAddCompanyBuilderIdentity" />
</w:GroupArea>
