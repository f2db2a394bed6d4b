<%@ Page Language="C#" AutoEventWireup="true" Inherits="M_Main.UFJDYVoucher.UFJDYConfigSetCustManage" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="frmForm" runat="server">
<input type="hidden" id="hiOPType" runat="server" />
<input type="hidden" id="ConfigID" runat="server" />
<input type="text" id="CommName" runat="server" />
<input type="hidden" id="CommID" runat="server" />
<input type="hidden" id="hiCommName" runat="server" />
<input type="text" id="CustName" runat="server" />
<input type="hidden" id="CustID" runat="server" />
<input type="text" id="UFCustName" runat="server" />
<input type="hidden" id="hiUFCustName" runat="server" />
<input type="hidden" id="UFCustCode" runat="server" />
<input type="button" id="btnClearUFCust" runat="server" value="btnClearUFCust" />
</form>
</body>
</html>
