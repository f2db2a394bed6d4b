<%@ Page Language="C#" AutoEventWireup="true" Inherits="M_Main.TorroTix.MaintenanceWeekly_Report" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="hidden" id="CommIDs" runat="server" />
<input type="hidden" id="hCommID" runat="server" />
<textarea id="CommNames" runat="server"></textarea>
</form>
</body>
</html>
