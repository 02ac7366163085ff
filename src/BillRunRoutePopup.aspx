<%@ Page Language="C#" Inherits="Welririx.UI.Web.Controls.Page" %>
<!DOCTYPE html>
<html>
<head><title>Routes</title></head>
<body>
<form id="form1" runat="server">
<w:GroupArea ID="gaRoutes" runat="server" GroupingText="Routes">
	<w:Grid ID="grdRoutes" runat="server">
		<w:GridColumn ID="gcRouteKey" runat="server" DataField="Route.RouteKey" Visible="false" />
		<w:GridColumn ID="gcRouteId" runat="server" Text="Route ID" DataField="Route.RouteId" Event="OnClickSelectRoute" />
		<w:GridColumn ID="gcDescription" runat="server" Text="Description" DataField="Route.Description" />
	</w:Grid>
</w:GroupArea>
<w:Button ID="btnCancel" runat="server" Text="Cancel" Event="OnClickCancel" />
</form>
</body>
</html>
