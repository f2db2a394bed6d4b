<%@ Page Language="C#" AutoEventWireup="true" Inherits="M_Main.TorroTix.IncidentStandardUpload" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="frmForm" runat="server">
<input type="hidden" id="IdList" runat="server" />
</form>
</body>
</html>
