<%@ Page Language="C#" AutoEventWireup="true" Inherits="M_Main.TaskManagement.TaskManageIncidentDetail_Day" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="hidden" id="TaskUnit" runat="server" />
<input type="hidden" id="Title" runat="server" />
<input type="hidden" id="EDate" runat="server" />
<input type="hidden" id="CommID" runat="server" />
</form>
</body>
</html>
