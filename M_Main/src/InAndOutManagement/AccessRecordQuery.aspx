<%@ Page Language="C#" AutoEventWireup="true" Inherits="M_Main.InAndOutManagement.AccessRecordQuery" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="frmFrom" runat="server">
<input type="text" id="ReleaseTimeBg" runat="server" />
<input type="text" id="ReleaseTimeEnd" runat="server" />
<input type="hidden" id="LoginRoleCode" runat="server" />
<input type="hidden" id="LoginUserCode" runat="server" />
<input type="hidden" id="CommId" runat="server" />
<input type="hidden" id="OrganCode" runat="server" />
</form>
</body>
</html>
