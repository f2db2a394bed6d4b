<%@ Page Language="C#" AutoEventWireup="true" Inherits="M_Main.UFLJTH_NCVoucher.FENLEREX_NCActuallyBodyManage" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="frmForm" runat="server">
<input type="hidden" id="hiOPType" runat="server" />
<input type="hidden" id="IID" runat="server" />
<input type="text" id="ActuallyBodyMID" runat="server" />
<input type="text" id="ActuallyBodyCode" runat="server" />
<input type="text" id="ActuallyBodyName" runat="server" />
</form>
</body>
</html>
