<%@ Page Language="C#" Inherits="Welririx.Billing.CreateBuilderAccountsSummary" %>
<!DOCTYPE html>
<html>
<head><title>Create Builder Accounts</title></head>
<body>
<form id="form1" runat="server">
<w:GroupArea ID="gaCreateBuilderAccountsSummary" runat="server" GroupingText="Summary">
	<w:TabPane ID="tpCreateBuilderAccountsSummary" runat="server">
		<w:TabPage ID="tabSummary" runat="server" Text="Summary" Event="OnClickSummaryFinalized" />
		<w:TabPage ID="tabBuilderAccounts" runat="server" Text="Builder Accounts" Event="OnClickSummaryCreatedAccounts" />
		<w:TabPage ID="tabAddressExclusions" runat="server" Text="Address Exclusions" Event="OnClickSummaryExcludedAddresses" />
	</w:TabPane>
</w:GroupArea>
</form>
</body>
</html>
