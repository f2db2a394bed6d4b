<%@ Page Language="C#" AutoEventWireup="true" Inherits="M_Main.UFJDYVoucher.UFJDYConfigSetChargeModeManage" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="frmForm" runat="server">
<input type="hidden" id="hiOPType" runat="server" />
<input type="hidden" id="ConfigID" runat="server" />
<input type="hidden" id="ChargeMode" runat="server" />
<select id="ListChargeMode" runat="server"></select>
<input type="text" id="ChargeModeName" runat="server" />
<input type="hidden" id="hiChargeModeName" runat="server" />
<input type="hidden" id="ChargeModeCode" runat="server" />
<input type="text" id="BankAccountName" runat="server" />
<input type="hidden" id="hiBankAccountName" runat="server" />
<input type="hidden" id="BankAccountCode" runat="server" />
<input type="button" id="btnClearBankAccount" runat="server" value="btnClearBankAccount" />
</form>
</body>
</html>
