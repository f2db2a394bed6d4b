<%@ Page Language="C#" AutoEventWireup="true" Inherits="M_Main.MyOa.OrganContractChanges" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="frmForm" runat="server">
<asp:Label ID="lblDivfManage_Contract" runat="server"></asp:Label>
<asp:Label ID="lblDivfManage_NotRenewal" runat="server"></asp:Label>
</form>
</body>
</html>
