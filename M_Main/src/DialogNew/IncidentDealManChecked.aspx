<%@ Page Language="C#" AutoEventWireup="true" Inherits="M_Main.DialogNew.IncidentDealManChecked" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="frmForm" runat="server">
<input type="hidden" id="BigCorpTypeID" runat="server" />
<input type="hidden" id="IsAssignedBatch" runat="server" />
<input type="hidden" id="CheckedUserLists" runat="server" />
<input type="hidden" id="IsTransmit" runat="server" />
<input type="hidden" id="AllCheck" runat="server" />
<input type="hidden" id="pdlist" runat="server" />
<input type="hidden" id="IncidentID" runat="server" />
<input type="hidden" id="CommID" runat="server" />
</form>
</body>
</html>
