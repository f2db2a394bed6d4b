<%@ Page Language="C#" AutoEventWireup="true" Inherits="M_Main.Renting.Contract.Register.List" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="hidden" id="DutyDepCode" runat="server" />
<input type="hidden" id="DutyUserCode" runat="server" />
<input type="text" id="AuditStatus" runat="server" />
<input type="text" id="ContractChangeType" runat="server" />
<input type="text" id="IsRentOut" runat="server" />
</form>
</body>
</html>
