<%@ Control Language="C#" Inherits="Welririx.Billing.CreateBuilderAccountsSummaryCreatedAccounts" %>
<w:GroupArea ID="gaSummaryCreatedAccounts" runat="server" GroupingText="Builder Accounts Created">
	<w:Grid ID="gdSummaryCreatedAccounts" runat="server">
		<w:GridColumn ID="gcAccountKey" runat="server" Visible="false" />
		<w:GridColumn ID="gcAccountNumber" runat="server" Text="Account Number" />
		<w:GridColumn ID="gcAddress" runat="server" Text="Address" />
	</w:Grid>
</w:GroupArea>
