<%@ Page Language="C#" AutoEventWireup="true" Inherits="M_Main.DialogNew.MultiPointDlg" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="frmForm" runat="server">
<input type="hidden" id="CommID" runat="server" />
<input type="hidden" id="IDs" runat="server" />
<input type="hidden" id="AllCheck" runat="server" />
<input type="text" id="Number" runat="server" />
</form>
</body>
</html>
