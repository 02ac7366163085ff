<%@ Control Language="C#" Inherits="Welririx.Billing.CreateBuilderAccountsSummaryFinalized" %>
<w:GroupArea ID="gaSummaryFinalized" runat="server" GroupingText="Summary" />
<w:GroupArea ID="gaSummaryExclusionReasons" runat="server" />
