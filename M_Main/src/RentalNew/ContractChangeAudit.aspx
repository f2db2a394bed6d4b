<%@ Page Language="C#" AutoEventWireup="false" Inherits="M_Main.RentalNew.ContractChangeAudit" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="LeaseRoomThdContractAuditBrowse" runat="server">
<input type="hidden" id="NoEdit" runat="server" />
<input type="hidden" id="IsAuditCancal" runat="server" />
<input type="text" id="CustName" runat="server" />
<input type="text" id="RoomSign" runat="server" />
<input type="text" id="FixedTel" runat="server" />
<input type="text" id="MobilePhone" runat="server" />
<input type="text" id="ContSign" runat="server" />
<select id="DrAudit" runat="server"></select>
</form>
</body>
</html>
