<%@ Page Language="C#" AutoEventWireup="true" Inherits="M_Main.UFJDYVoucher.Mid_BAS_AssistantDataEntryBrowse" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="frmForm" runat="server">
<select id="FType" runat="server"></select>
</form>
</body>
</html>
