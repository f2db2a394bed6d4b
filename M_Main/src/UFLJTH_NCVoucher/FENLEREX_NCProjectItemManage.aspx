<%@ Page Language="C#" AutoEventWireup="true" Inherits="M_Main.UFLJTH_NCVoucher.FENLEREX_NCProjectItemManage" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="frmForm" runat="server">
<input type="hidden" id="hiOPType" runat="server" />
<input type="hidden" id="IID" runat="server" />
<input type="text" id="ProjectItemID" runat="server" />
<input type="text" id="ProjectItemCode" runat="server" />
<input type="text" id="ProjectItemName" runat="server" />
</form>
</body>
</html>
