<%@ Control Language="C#" Inherits="Welririx.Billing.CreateBuilderAccountsIndividualBuilderIdentification" %>
<w:GroupArea ID="gaIndividualBuilderIdentification" runat="server" GroupingText="Individual Builder Identification">
	<w:EditBox ID="ebIndividualBuilderIdentificationTitle" runat="server" Caption="Title" />
	<w:EditBox ID="ebIndividualBuilderIdentificationFirstName" runat="server" Caption="First name" Bind="ContactIdentity.FirstName" />
	<w:EditBox ID="ebIndividualBuilderIdentificationMiddleName" runat="server" Caption="Middle name" />
	<w:EditBox ID="ebIndividualBuilderIdentificationLastName" runat="server" Caption="Last name" Bind="ContactIdentity.LastName" />
	<w:EditBox ID="ebIndividualBuilderIdentificationSuffix" runat="server" Caption="Suffix" />
	<w:EditBox ID="ebIndividualBuilderIdentificationMaidenName" runat="server" Caption="Maiden name" />
	<w:EditBox ID="ebIndividualBuilderIdentificationAlternateName" runat="server" Caption="Alternate name" Bind="ContactIdentity.RequestedName" />
	<w:EditBox ID="ebIndividualBuilderIdentificationDateOfBirth" runat="server" Caption="Date of birth" DataType="Date" />
	<w:EditBox ID="ebIndividualBuilderIdentificationSSN" runat="server" Caption="SSN (last four)" Bind="ContactIdentity.IDLast4" />
	<w:EditBox ID="ebIndividualBuilderIdentificationDriverLicense" runat="server" Caption="Driver license" />
	<w:EditBox ID="ebIndividualBuilderIdentificationDriverLicenseState" runat="server" Caption="Driver license state" />
	<w:EditBox ID="ebIndividualBuilderIdentificationIDType" runat="server" Caption="ID type" />
	<w:EditBox ID="ebIndividualBuilderIdentificationIDNumber" runat="server" Caption="ID number" />
	<w:HTMLComments ID="HTMLIndividualBuilderIdentificationComments" runat="server" />
</w:GroupArea>
