<%@ Page Language="C#" AutoEventWireup="true" Inherits="M_Main.SignIn" %>
<%-- Stand-in for the sign-in, which is not in this code: puts the Login* values it is given into the session. --%>
<!DOCTYPE html>
<html>
<head><title>Sign-in stand-in</title></head>
<body>
<form id="form1" runat="server">
</form>
</body>
</html>
