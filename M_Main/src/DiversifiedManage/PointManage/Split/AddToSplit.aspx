<%@ Page Language="C#" AutoEventWireup="true" Inherits="M_Main.DiversifiedManage.PointManage.Split.AddToSplit" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="hidden" id="CommID" runat="server" />
<input type="hidden" id="ID" runat="server" />
</form>
</body>
</html>
