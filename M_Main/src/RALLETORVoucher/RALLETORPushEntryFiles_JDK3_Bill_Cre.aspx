<%@ Page Language="C#" AutoEventWireup="false" Inherits="M_Main.RALLETORVoucher.RALLETORPushEntryFiles_JDK3_Bill_Cre" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
</form>
</body>
</html>
