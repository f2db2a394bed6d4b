<%@ Page Language="C#" AutoEventWireup="true" Inherits="M_Main.UFLJTH_NCVoucher.FENLEREX_NCPayerManage" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="frmForm" runat="server">
<input type="hidden" id="hiOPType" runat="server" />
<input type="hidden" id="IID" runat="server" />
<select id="PayerType" runat="server"></select>
<input type="text" id="PayerMID" runat="server" />
<input type="text" id="PayerName" runat="server" />
<input type="text" id="PayerBank" runat="server" />
<input type="text" id="PayerCard" runat="server" />
</form>
</body>
</html>
