<%@ Page Language="C#" AutoEventWireup="true" Inherits="M_Main.UFLJTH_NCVoucher.FENLEREX_NCOrganizationManage" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="frmForm" runat="server">
<input type="hidden" id="hiOPType" runat="server" />
<input type="hidden" id="IID" runat="server" />
<input type="text" id="OrganizationID" runat="server" />
<input type="text" id="OrganizationCode" runat="server" />
<input type="text" id="OrganizationName" runat="server" />
<input type="text" id="OrganizationInnerCode" runat="server" />
</form>
</body>
</html>
