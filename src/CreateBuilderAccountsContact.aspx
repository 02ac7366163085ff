<%@ Page Language="C#" Inherits="Welririx.Billing.CreateBuilderAccountsContact" %>
<!DOCTYPE html>
<html>
<head><title>Create Builder Accounts</title></head>
<body>
<form id="form1" runat="server">
<w:NavigationBar ID="NavigationBar1" runat="server">
	<w:Button ID="Button2" runat="server" Text="Previous" Enabled="false" />
	<w:Button ID="btnSelectAddresses" runat="server" Text="Select Addresses" Event="OnClickSelectAddresses" />
	<w:Button ID="Button3" runat="server" Text="Close" Event="Close" />
</w:NavigationBar>
<w:GroupArea ID="gaSearchByAddress" runat="server" GroupingText="Builder">
	<w:Label ID="lblBuilderType" runat="server" Text="Builder type:" />
	<w:Label ID="lblBuilderCompany" runat="server" Text="Company" Event="OnClickBuilderTypeCompany" InfoViewerEnable="false" />
	<w:Label ID="lblBuilderIndividual" runat="server" Text="Individual" Event="OnClickBuilderTypeIndividual" />
	<w:EditBox ID="ebAccountOpenDate" runat="server" Caption="Account open date" Bind="Account.OpenDate" Required="true" DataType="Date" />
</w:GroupArea>
<w:UserControlContainer ID="uccSearchParameters" runat="server" />
<w:UserControlContainer ID="uccExistingBuilders" runat="server" />
<w:UserControlContainer ID="uccBuilderIdentification" runat="server" />
<w:UserControlContainer ID="uccBuilderInformation" runat="server" />
<w:UserControlContainer ID="uccExistingBuilderContacts" runat="server" />
<w:UserControlContainer ID="uccBuilderContact" runat="server" />
</form>
</body>
</html>
