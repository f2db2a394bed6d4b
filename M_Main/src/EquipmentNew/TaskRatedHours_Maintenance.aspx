<%@ Page Language="C#" AutoEventWireup="true" Inherits="M_Main.EquipmentNew.TaskRatedHours_Maintenance" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="frmForm" runat="server">
<input type="text" id="BeginTime" runat="server" />
<input type="text" id="EndTime" runat="server" />
</form>
</body>
</html>
