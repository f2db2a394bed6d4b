<%@ Page Language="C#" AutoEventWireup="true" Inherits="M_Main.UFLJTH_NCVoucher.FENLEREX_NCConfigSetOrganizationManage" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="frmForm" runat="server">
<input type="hidden" id="hiOPType" runat="server" />
<input type="hidden" id="ConfigID" runat="server" />
<asp:DropDownList ID="OrganCode" runat="server"></asp:DropDownList>
<input type="text" id="CommName" runat="server" />
<input type="hidden" id="CommID" runat="server" />
<input type="hidden" id="hiCommName" runat="server" />
<input type="text" id="OrganizationName" runat="server" />
<input type="hidden" id="hiOrganizationName" runat="server" />
<input type="hidden" id="OrganizationCode" runat="server" />
<input type="hidden" id="OrganizationID" runat="server" />
<input type="text" id="CustFilesName" runat="server" />
<input type="hidden" id="hiCustFilesName" runat="server" />
<input type="hidden" id="CustFilesCode" runat="server" />
<input type="hidden" id="CustFilesID" runat="server" />
<input type="text" id="ProjectName" runat="server" />
<input type="hidden" id="hiProjectName" runat="server" />
<input type="hidden" id="ProjectCode" runat="server" />
<input type="hidden" id="ProjectID" runat="server" />
</form>
</body>
</html>
