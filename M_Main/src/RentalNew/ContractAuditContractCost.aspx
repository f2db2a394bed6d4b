<%@ Page Language="C#" AutoEventWireup="true" Inherits="M_Main.RentalNew.ContractAuditContractCost" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="frmForm" runat="server">
<input type="hidden" id="ContID" runat="server" />
</form>
</body>
</html>
