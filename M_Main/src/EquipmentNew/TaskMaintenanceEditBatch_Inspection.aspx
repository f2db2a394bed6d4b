<%@ Page Language="C#" AutoEventWireup="true" Inherits="M_Main.EquipmentNew.TaskMaintenanceEditBatch_Inspection" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="frmFrom" runat="server">
<input type="text" id="TaskRoleName" runat="server" />
<input type="text" id="TaskUserName" runat="server" />
<input type="hidden" id="TaskId" runat="server" />
<input type="hidden" id="CommId" runat="server" />
</form>
</body>
</html>
