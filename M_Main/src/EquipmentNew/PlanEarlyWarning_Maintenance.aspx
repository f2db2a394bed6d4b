<%@ Page Language="C#" AutoEventWireup="true" Inherits="M_Main.EquipmentNew.PlanEarlyWarning_Maintenance" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="frmFrom" runat="server">
</form>
</body>
</html>
