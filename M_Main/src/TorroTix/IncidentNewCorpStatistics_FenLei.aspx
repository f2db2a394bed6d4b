<%@ Page Language="C#" AutoEventWireup="true" Inherits="M_Main.TorroTix.IncidentNewCorpStatistics_FenLei" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="hidden" id="CommIDs" runat="server" />
<input type="hidden" id="OrganCode" runat="server" />
<input type="hidden" id="hiCommNames" runat="server" />
<input type="hidden" id="Hidden1" runat="server" />
<input type="hidden" id="HChargeMode" runat="server" />
<input type="hidden" id="CorpTypeID" runat="server" />
<input type="hidden" id="hCommID" runat="server" />
<textarea id="CommNames" runat="server"></textarea>
<select id="IsTousu" runat="server"></select>
<input type="text" id="BeginIncidentDate" runat="server" />
<input type="text" id="EndIncidentDate" runat="server" />
<input type="text" id="BeginReserveDate" runat="server" />
<input type="text" id="EndReserveDate" runat="server" />
</form>
</body>
</html>
