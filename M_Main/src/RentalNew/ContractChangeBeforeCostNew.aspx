<%@ Page Language="C#" AutoEventWireup="true" Inherits="M_Main.RentalNew.ContractChangeBeforeCostNew" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="LeaseRoomThdManage" runat="server">
<input type="hidden" id="ContID" runat="server" />
<input type="hidden" id="OriginalContID" runat="server" />
<input type="hidden" id="NowContID" runat="server" />
</form>
</body>
</html>
