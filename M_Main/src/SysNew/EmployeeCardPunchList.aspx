<%@ Page Language="C#" AutoEventWireup="true" Inherits="M_Main.SysNew.EmployeeCardPunchList" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="hidden" id="DepCode" runat="server" />
<input type="text" id="UserName" runat="server" />
<select id="EmployeeStatus" runat="server"></select>
<input type="text" id="BegDate" runat="server" />
<input type="text" id="EndDate" runat="server" />
</form>
</body>
</html>
