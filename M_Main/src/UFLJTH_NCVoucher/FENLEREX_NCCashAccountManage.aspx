<%@ Page Language="C#" AutoEventWireup="true" Inherits="M_Main.UFLJTH_NCVoucher.FENLEREX_NCCashAccountManage" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="frmForm" runat="server">
<input type="hidden" id="hiOPType" runat="server" />
<input type="hidden" id="IID" runat="server" />
<input type="text" id="CashAccountID" runat="server" />
<input type="text" id="CashAccountCode" runat="server" />
<input type="text" id="CashAccountName" runat="server" />
</form>
</body>
</html>
