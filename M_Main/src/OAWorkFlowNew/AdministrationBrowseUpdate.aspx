<%@ Page Language="C#" AutoEventWireup="true" Inherits="M_Main.OAWorkFlowNew.AdministrationBrowseUpdate" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="frm" runat="server">
</form>
</body>
</html>
