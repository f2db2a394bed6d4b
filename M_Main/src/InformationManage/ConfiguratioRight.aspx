<%@ Page Language="C#" AutoEventWireup="true" Inherits="M_Main.InformationManage.ConfiguratioRight" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="frmForm" runat="server">
<input type="hidden" id="CostID" runat="server" />
<input type="hidden" id="CommID" runat="server" />
<input type="hidden" id="OrganCode" runat="server" />
<input type="hidden" id="CostCode" runat="server" />
<input type="hidden" id="CorpCostID" runat="server" />
<input type="text" id="CompanyName" runat="server" />
<input type="text" id="CustomerName" runat="server" />
<select id="DepartmentName" runat="server"></select>
<select id="Title" runat="server"></select>
<input type="text" id="RegistrationTimeBegin" runat="server" />
<input type="text" id="RegistrationTimeEnd" runat="server" />
<select id="OnlineState" runat="server"></select>
</form>
</body>
</html>
