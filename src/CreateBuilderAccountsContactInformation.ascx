<%@ Control Language="C#" Inherits="Welririx.Billing.CreateBuilderAccountsContactInformation" %>
<w:GroupBox ID="gbContactInformation" runat="server" GroupingText="Contact Information">
	<w:EditBox ID="ebContactInformationAddress" runat="server" Caption="Address" Bind="Contact.AddressLine1" />
	<w:EditBox ID="ebContactInformationAddress2" runat="server" Caption="Address 2" Bind="Contact.AddressLine2" />
	<w:EditBox ID="ebContactInformationCity" runat="server" Caption="City" Bind="Contact.City" />
	<w:EditBox ID="ebContactInformationState" runat="server" Caption="State" Bind="Contact.State" />
	<w:EditBox ID="ebContactInformationZip" runat="server" Caption="ZIP" Bind="Contact.PostalCode" />
	<w:EditBox ID="ebContactInformationCountry" runat="server" Caption="Country" />
	<w:EditBox ID="ebContactInformationDayPhone" runat="server" Caption="Day phone" />
	<w:EditBox ID="ebContactInformationEveningPhone" runat="server" Caption="Evening phone" />
	<w:EditBox ID="ebContactInformationFax" runat="server" Caption="Fax" />
	<w:EditBox ID="ebPager" runat="server" Caption="Pager" />
	<w:EditBox ID="ebContactInformationPin" runat="server" Caption="PIN" />
	<w:EditBox ID="ebContactInformationMobile" runat="server" Caption="Mobile" />
	<w:EditBox ID="ebContactInformationEmail" runat="server" Caption="Email" />
	<w:HTMLComments ID="HTMLBuilderContactComments" runat="server" />
</w:GroupBox>
