<%@ Page Language="C#" Inherits="Welririx.UI.Web.Controls.Page" %>
