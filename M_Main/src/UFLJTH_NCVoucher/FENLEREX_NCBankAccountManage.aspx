<%@ Page Language="C#" AutoEventWireup="true" Inherits="M_Main.UFLJTH_NCVoucher.FENLEREX_NCBankAccountManage" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="frmForm" runat="server">
<input type="hidden" id="hiOPType" runat="server" />
<input type="hidden" id="IID" runat="server" />
<input type="text" id="BankAccountID" runat="server" />
<input type="text" id="BankAccountCode" runat="server" />
<input type="text" id="BankAccountName" runat="server" />
<input type="text" id="BankDoc" runat="server" />
<input type="text" id="BankType" runat="server" />
<input type="hidden" id="BankAccountPID" runat="server" />
</form>
</body>
</html>
