<%@ Page Language="C#" AutoEventWireup="true" Inherits="M_Main.IntroductionManage.IntroductionStatement" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="FrmForm" runat="server">
<input type="hidden" id="OrganCode" runat="server" />
<input type="text" id="RegionName" runat="server" />
<input type="hidden" id="RegionCode" runat="server" />
<select id="IsOperation" runat="server"></select>
<input type="text" id="EstimateDateStar" runat="server" />
<input type="text" id="EstimateDateEnd" runat="server" />
<input type="text" id="OperationDateStar" runat="server" />
<input type="text" id="OperationDateEnd" runat="server" />
</form>
</body>
</html>
