<%@ Page Language="C#" AutoEventWireup="true" Inherits="M_Main.UFJDYVoucher.UFJDYConfigSetAccountManage" %>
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
<input type="button" id="btnClearComm" runat="server" value="btnClearComm" />
<input type="text" id="AccountName" runat="server" />
<input type="hidden" id="hiAccountName" runat="server" />
<input type="hidden" id="AccountCode" runat="server" />
<input type="button" id="btnClearAccount" runat="server" value="btnClearAccount" />
</form>
</body>
</html>
