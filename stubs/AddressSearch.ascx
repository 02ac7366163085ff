<%@ Control Language="C#" Inherits="System.Web.UI.UserControl" %>
<w:EditBox ID="SearchEdit_HouseNumber" runat="server" Caption="House number" />
<w:EditBox ID="SearchEdit_StreetName" runat="server" Caption="Street name" />
<w:EditBox ID="SearchEdit_City" runat="server" Caption="City" />
<w:EditBox ID="SearchEdit_Zip" runat="server" Caption="ZIP" />
