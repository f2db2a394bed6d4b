<%@ Page Language="C#" AutoEventWireup="true" Inherits="M_Main.UFLJTH_NCVoucher.FENLEREX_NCConfigSetChargeModeManage" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="frmForm" runat="server">
<input type="hidden" id="hiOPType" runat="server" />
<input type="hidden" id="ConfigID" runat="server" />
<input type="hidden" id="ChargeMode" runat="server" />
<select id="SelChargeMode" runat="server"></select>
<input type="text" id="CostName" runat="server" />
<input type="hidden" id="hiCostName" runat="server" />
<input type="hidden" id="CorpCostID" runat="server" />
<input type="hidden" id="CostCode" runat="server" />
<input type="text" id="ChargeModeName" runat="server" />
<input type="hidden" id="hiChargeModeName" runat="server" />
<input type="hidden" id="ChargeModeCode" runat="server" />
<input type="hidden" id="ChargeModeID" runat="server" />
<select id="Period" runat="server"></select>
<input type="text" id="BusiClassName" runat="server" />
<input type="hidden" id="hiBusiClassName" runat="server" />
<input type="hidden" id="BusiClassCode" runat="server" />
<input type="hidden" id="BusiClassID" runat="server" />
<input type="text" id="TaxRate" runat="server" />
<input type="text" id="BankAccountName" runat="server" />
<input type="hidden" id="hiBankAccountName" runat="server" />
<input type="hidden" id="BankAccountCode" runat="server" />
<input type="hidden" id="BankAccountID" runat="server" />
<input type="text" id="CashAccountName" runat="server" />
<input type="hidden" id="hiCashAccountName" runat="server" />
<input type="hidden" id="CashAccountCode" runat="server" />
<input type="hidden" id="CashAccountID" runat="server" />
</form>
</body>
</html>
