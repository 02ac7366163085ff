<%@ Page Language="C#" Inherits="Welririx.Billing.CreateBuilderAccountsSelectAddresses" %>
<!DOCTYPE html>
<html>
<head><title>Create Builder Accounts</title></head>
<body>
<form id="form1" runat="server">
<w:NavigationBar ID="nvSelectAddresses" runat="server">
	<w:Button ID="btnPrevious" runat="server" Text="Previous" Event="OnClickAddressSelectionPrevious" />
	<w:Button ID="btnSearch" runat="server" Text="Search" Event="OnClickAddressSelectionSearch" />
	<w:Button ID="btnClear" runat="server" Text="Clear" Event="OnClickAddressSelectionClear" />
	<w:Button ID="btnSpacer" runat="server" Visible="false" />
	<w:Button ID="btnGenerateAccounts" runat="server" Text="Generate Accounts" Event="OnClickGenerateAccounts" Enabled="false" />
	<w:Button ID="btnClose" runat="server" Text="Close" Event="Close" />
</w:NavigationBar>
<w:GroupArea ID="gaSearch" runat="server" GroupingText="Address Search">
	<w:EditBox ID="ebRouteId" runat="server" Caption="Route ID" Bind="Route.RouteId" LookupEvent="OnClickAddressSelectionAddressRoutePopup" />
	<w:Label ID="lblAddress" runat="server" Text="Address" />
	<w:UserControlContainer ID="uccAddressSearch" runat="server" Applet="Welririx.Property.AddressSearchApplet" />
</w:GroupArea>
<w:Label ID="lblSelectAll" runat="server" Text="Select All" Target="grdAddress" Argument="all" />
<w:Label ID="lblClearAll" runat="server" Text="Clear All" Target="grdAddress" Argument="none" />
<w:Grid ID="grdAddress" runat="server" MultiSelect="true">
	<w:GridColumn ID="ADDRKEY" runat="server" Text="Key" DataField="Address.AddressKey" Event="OnViewAddress" />
	<w:GridColumn ID="STNO" runat="server" Text="No." />
	<w:GridColumn ID="PREDIR" runat="server" Text="Dir." />
	<w:GridColumn ID="STNAME" runat="server" Text="Street" />
	<w:GridColumn ID="SUFFIX" runat="server" Text="Suffix" />
	<w:GridColumn ID="POSTDIR" runat="server" Text="Post Dir." />
	<w:GridColumn ID="STSUB" runat="server" Text="Unit" />
	<w:GridColumn ID="CITY" runat="server" Text="City" />
	<w:GridColumn ID="STATE" runat="server" Text="State" />
	<w:GridColumn ID="ZIP" runat="server" Text="ZIP" />
</w:Grid>
</form>
</body>
</html>
