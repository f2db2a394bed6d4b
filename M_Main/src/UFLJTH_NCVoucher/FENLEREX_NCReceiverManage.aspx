<%@ Page Language="C#" AutoEventWireup="true" Inherits="M_Main.UFLJTH_NCVoucher.FENLEREX_NCReceiverManage" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="frmForm" runat="server">
<input type="hidden" id="hiOPType" runat="server" />
<input type="hidden" id="IID" runat="server" />
<input type="text" id="ReceiverMID" runat="server" />
<input type="text" id="ReceiverName" runat="server" />
<select id="ReceiverType" runat="server"></select>
<input type="text" id="ReceiverBank" runat="server" />
<input type="text" id="ReceiverCard" runat="server" />
</form>
</body>
</html>
