<%@ Page Language="C#" AutoEventWireup="true" Inherits="M_Main.UFJDYVoucher.UFJDYChargeModeManage" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="frmForm" runat="server">
<input type="hidden" id="hiOPType" runat="server" />
<input type="hidden" id="IID" runat="server" />
<input type="text" id="ChargeModeCode" runat="server" />
<input type="text" id="ChargeModeName" runat="server" />
</form>
</body>
</html>
