<%@ Control Language="C#" Inherits="Welririx.Billing.CreateBuilderAccountsSummaryExcludedAddresses" %>
<w:GroupArea ID="gaSummaryExcludedAddresses" runat="server" GroupingText="Addresses Excluded">
	<w:Grid ID="gdSummaryExcludedAddresses" runat="server">
		<w:GridColumn ID="gcAddressKey" runat="server" Visible="false" />
		<w:GridColumn ID="gcAddress" runat="server" Text="Address" />
		<w:GridColumn ID="gcExclusionReasonDescription" runat="server" Text="Reason" />
	</w:Grid>
</w:GroupArea>
