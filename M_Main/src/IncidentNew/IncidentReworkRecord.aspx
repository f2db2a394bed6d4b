<%@ Page Language="C#" AutoEventWireup="true" Inherits="M_Main.IncidentNew.IncidentReworkRecord" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="frmForm" runat="server">
<input type="hidden" id="IncidentID" runat="server" />
</form>
</body>
</html>
