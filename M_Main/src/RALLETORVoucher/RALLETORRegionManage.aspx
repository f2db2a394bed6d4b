<%@ Page Language="C#" AutoEventWireup="true" Inherits="M_Main.RALLETORVoucher.RALLETORRegionManage" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="frmForm" runat="server">
<input type="hidden" id="hiOPType" runat="server" />
<input type="hidden" id="IID" runat="server" />
<input type="text" id="RegionCode" runat="server" />
<input type="text" id="RegionName" runat="server" />
<input type="text" id="RegionID" runat="server" />
</form>
</body>
</html>
