<%@ Page Language="C#" AutoEventWireup="true" Inherits="M_Main.UFLJTH_NCVoucher.FENLEREX_NCBusiClassManage" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="frmForm" runat="server">
<input type="hidden" id="hiOPType" runat="server" />
<input type="hidden" id="IID" runat="server" />
<input type="text" id="BusiClassID" runat="server" />
<input type="text" id="BusiClassCode" runat="server" />
<input type="text" id="BusiClassName" runat="server" />
<input type="text" id="BusiClassInnerCode" runat="server" />
</form>
</body>
</html>
