<%@ Page Language="C#" AutoEventWireup="true" Inherits="M_Main.UFJDYVoucher.UFJDYPushFeesSearch" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="frmForm" runat="server">
<input type="text" id="EditBeginDate" runat="server" />
<input type="text" id="EditEndDate" runat="server" />
<select id="StatType" runat="server"></select>
<select id="ResultCode" runat="server"></select>
<select id="IsDel" runat="server"></select>
</form>
</body>
</html>
