<%@ Page Language="C#" AutoEventWireup="true" Inherits="M_Main.TorroTix.IncidentStandardUploadManage" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="frmForm" runat="server">
<input type="hidden" id="hiOPType" runat="server" />
<input type="hidden" id="ImageUrl" runat="server" />
<input type="hidden" id="IID" runat="server" />
<input type="text" id="Num" runat="server" />
<select id="Type" runat="server"></select>
<input type="text" id="Name" runat="server" />
<input type="text" id="Memo" runat="server" />
</form>
</body>
</html>
