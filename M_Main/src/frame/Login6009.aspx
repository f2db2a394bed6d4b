<%@ Page Language="C#" AutoEventWireup="true" Inherits="M_Main.frame.Login6009" %>
<!DOCTYPE html>
<html>
<head><title>Login</title></head>
<body>
<form id="form1" runat="server">
<input type="text" id="t" runat="server" />
</form>
</body>
</html>
