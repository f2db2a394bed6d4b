<%@ Page Language="C#" AutoEventWireup="true" Inherits="M_Main.UFLJTH_NCVoucher.FENLEREX_NCCustFilesManage" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="frmForm" runat="server">
<input type="hidden" id="hiOPType" runat="server" />
<input type="hidden" id="IID" runat="server" />
<input type="text" id="CustFilesID" runat="server" />
<input type="text" id="CustFilesCode" runat="server" />
<input type="text" id="CustFilesName" runat="server" />
</form>
</body>
</html>
