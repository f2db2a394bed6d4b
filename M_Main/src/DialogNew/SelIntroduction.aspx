<%@ Page Language="C#" AutoEventWireup="true" Inherits="M_Main.DialogNew.SelIntroduction" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="frmForm" runat="server">
<input type="hidden" id="RegionCode" runat="server" />
<input type="hidden" id="isCheck" runat="server" />
</form>
</body>
</html>
