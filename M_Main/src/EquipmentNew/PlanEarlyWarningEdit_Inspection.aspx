<%@ Page Language="C#" AutoEventWireup="true" Inherits="M_Main.EquipmentNew.PlanEarlyWarningEdit_Inspection" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="frmFrom" runat="server">
<input type="text" id="WarningRoleName" runat="server" />
</form>
</body>
</html>
