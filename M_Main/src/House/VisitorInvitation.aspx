<%@ Page Language="C#" AutoEventWireup="true" Inherits="M_Main.House.VisitorInvitation" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="frmForm" runat="server">
<input type="hidden" id="WorkFlowTypeId" runat="server" />
<input type="text" id="StartDate" runat="server" />
<input type="text" id="EndDate" runat="server" />
<input type="text" id="RoomSign" runat="server" />
<input type="text" id="CustName" runat="server" />
<input type="text" id="Phone" runat="server" />
<input type="text" id="VisitorName" runat="server" />
</form>
</body>
</html>
