<%@ Page Language="C#" AutoEventWireup="true" Inherits="M_Main.TorroTix.IncidentCorpRepair" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="hidden" id="TypeCode" runat="server" />
<input type="hidden" id="IsDetail" runat="server" />
<input type="hidden" id="CommIDs" runat="server" />
<input type="hidden" id="CorpTypeID" runat="server" />
<input type="hidden" id="hCommID" runat="server" />
<input type="hidden" id="hitype" runat="server" />
<input type="hidden" id="hiduty" runat="server" />
<input type="hidden" id="hicommid" runat="server" />
<textarea id="CommNames" runat="server"></textarea>
<select id="SelClass" runat="server"></select>
<select id="IncidentSource" runat="server"></select>
<select id="IncidentPlace" runat="server"></select>
<select id="IsTousu" runat="server"></select>
<input type="text" id="BeginIncidentDate" runat="server" />
<input type="text" id="EndIncidentDate" runat="server" />
<input type="text" id="BeginReserveDate" runat="server" />
<input type="text" id="EndReserveDate" runat="server" />
<input type="text" id="BeginCloseTime" runat="server" />
<input type="text" id="EndCloseTime" runat="server" />
</form>
</body>
</html>
