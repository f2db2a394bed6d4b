<%@ Page Language="C#" AutoEventWireup="true" Inherits="M_Main.DiversifiedManage.ContractManage.ContractPointUpdate" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="mainForm" runat="server">
<input type="text" id="PointState" runat="server" />
</form>
</body>
</html>
