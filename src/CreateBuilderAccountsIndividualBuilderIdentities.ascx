<%@ Control Language="C#" Inherits="Welririx.Billing.CreateBuilderAccountsIndividualBuilderIdentities" %>
<w:GroupArea ID="gaIndividualBuilderIdentities" runat="server" GroupingText="Individual Builders">
	<w:Grid ID="gdIndividualBuilderIdentities" runat="server">
		<w:GridColumn ID="gcIndividualBuilderContactKey" runat="server" Visible="false" />
		<w:GridColumn ID="gcIndividualBuilderSelect" runat="server" Event="OnClickSelectIndividualBuilderIdentity" />
		<w:GridColumn ID="gcIndividualBuilderName" runat="server" Text="Name" />
		<w:GridColumn ID="gcIndividualBuilderSSN" runat="server" Text="SSN (last four)" />
		<w:GridColumn ID="gcIndividualBuilderAddress" runat="server" Text="Address" />
		<w:GridColumn ID="gcIndividualBuilderCity" runat="server" Text="City" />
		<w:GridColumn ID="gcIndividualBuilderState" runat="server" Text="State" />
		<w:GridColumn ID="gcIndividualBuilderZIP" runat="server" Text="ZIP" />
	</w:Grid>
</w:GroupArea>
<w:GroupArea ID="gaIndividualAddBuilderIdentity" runat="server">
	<w:Label ID="lblIndividualAddBuilderIdentity" runat="server" Text="Add Individual Builder" Event="OnClickAddIndividualBuilderIdentity" />
</w:GroupArea>
