<%@ Page Language="C#" AutoEventWireup="true" Inherits="M_Main.RentalNew.NewLeaseContractSearchDeskTop" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="frmForm" runat="server">
<input type="hidden" id="AdvanceDay" runat="server" />
</form>
</body>
</html>
