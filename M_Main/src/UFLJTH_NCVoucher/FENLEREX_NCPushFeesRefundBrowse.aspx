<%@ Page Language="C#" AutoEventWireup="true" Inherits="M_Main.UFLJTH_NCVoucher.FENLEREX_NCPushFeesRefundBrowse" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="frmForm" runat="server">
<input type="hidden" id="BatchCode" runat="server" />
<input type="hidden" id="IsRefer" runat="server" />
<input type="text" id="EditBeginDate" runat="server" />
<input type="text" id="EditEndDate" runat="server" />
<input type="button" id="btnCre" runat="server" value="btnCre" />
<input type="button" id="btnOk" runat="server" value="btnOk" />
</form>
</body>
</html>
