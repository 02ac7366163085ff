<%@ Control Language="C#" Inherits="Welririx.Billing.CreateBuilderAccountsContactInformationTitle" %>
<w:GroupArea ID="gaContactInformationTitle" runat="server" GroupingText="Builder Contact Information" />
