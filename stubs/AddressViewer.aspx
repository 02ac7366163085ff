<%@ Page Language="C#" Inherits="Welririx.UI.Web.Controls.Page" %>
<!DOCTYPE html>
<html>
<head><title>Address</title></head>
<body>
<form id="form1" runat="server">
<w:GroupArea ID="gaAddress" runat="server" GroupingText="Address">
	<w:Label ID="lblAddress" runat="server" />
</w:GroupArea>
<w:Button ID="btnBack" runat="server" Text="Back" Event="OnClickBack" />
</form>
</body>
</html>
