<%@ Page Language="C#" AutoEventWireup="true" Inherits="M_Main.UFJDYVoucher.Mid_BAS_AssistantDataEntryManage" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="frmForm" runat="server">
<input type="hidden" id="hiOPType" runat="server" />
<select id="FType" runat="server"></select>
<input type="text" id="FNumber" runat="server" />
<input type="text" id="FName" runat="server" />
</form>
</body>
</html>
