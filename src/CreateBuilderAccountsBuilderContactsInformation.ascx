<%@ Control Language="C#" Inherits="Welririx.Billing.CreateBuilderAccountsBuilderContactsInformation" %>
<w:GroupBox ID="gaBuilderContactsInformation" runat="server" GroupingText="Builder Contacts">
	<w:Grid ID="gdBuilderContactsInformation" runat="server">
		<w:GridColumn ID="gcBuilderContactKey" runat="server" Visible="false" />
		<w:GridColumn ID="gcBuilderSelect" runat="server" Event="OnClickSelectBuilderContact" />
		<w:GridColumn ID="gcBuilderAddress" runat="server" Text="Address" />
		<w:GridColumn ID="gcBuilderCity" runat="server" Text="City" />
		<w:GridColumn ID="gcBuilderState" runat="server" Text="State" />
		<w:GridColumn ID="gcBuilderZIP" runat="server" Text="ZIP" />
	</w:Grid>
</w:GroupBox>
<w:GroupBox ID="gaAddBuilderContact" runat="server">
	<w:Label ID="lblAddBuilderContact" runat="server" Text="Add Builder Contact" Event="OnClickAddBuilderContact" />
</w:GroupBox>
