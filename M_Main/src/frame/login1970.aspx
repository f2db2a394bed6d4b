<%@ Page Language="C#" AutoEventWireup="true" Inherits="M_Main.frame.login1970" %>
<!DOCTYPE html>
<html>
<head><title>Login</title></head>
<body>
<form id="form1" runat="server">
<input type="hidden" id="CorpId" runat="server" />
</form>
</body>
</html>
