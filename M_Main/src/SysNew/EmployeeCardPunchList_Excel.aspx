<%@ Page Language="C#" AutoEventWireup="true" Inherits="M_Main.SysNew.EmployeeCardPunchList_Excel" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
</form>
</body>
</html>
