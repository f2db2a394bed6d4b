<%@ Page Language="C#" AutoEventWireup="true" Inherits="M_Main.frame.Auto" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="hidden" id="hiPhone" runat="server" />
<input type="hidden" id="ReturnValue" runat="server" />
</form>
</body>
</html>
