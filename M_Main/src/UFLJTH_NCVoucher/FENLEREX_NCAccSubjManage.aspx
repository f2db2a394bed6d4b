<%@ Page Language="C#" AutoEventWireup="true" Inherits="M_Main.UFLJTH_NCVoucher.FENLEREX_NCAccSubjManage" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="frmForm" runat="server">
<input type="hidden" id="hiOPType" runat="server" />
<input type="hidden" id="IID" runat="server" />
<input type="hidden" id="Direction" runat="server" />
<input type="text" id="SubjCode" runat="server" />
<input type="text" id="SubjName" runat="server" />
<input type="text" id="DispName" runat="server" />
<input type="text" id="SubjType" runat="server" />
</form>
</body>
</html>
