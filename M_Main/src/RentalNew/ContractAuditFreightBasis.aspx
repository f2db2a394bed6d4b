<%@ Page Language="C#" AutoEventWireup="true" Inherits="M_Main.RentalNew.ContractAuditFreightBasis" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="hidden" id="ContID" runat="server" />
<input type="hidden" id="hiDGridDeduct" runat="server" />
<input type="hidden" id="hiDGridDeduct2" runat="server" />
<input type="hidden" id="hiDGridDeduct3" runat="server" />
</form>
</body>
</html>
