<%@ Page Language="C#" AutoEventWireup="true" Inherits="M_Main.RALLETORVoucher.RALLETORConfigSetRegionManage" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="frmForm" runat="server">
<input type="hidden" id="hiOPType" runat="server" />
<input type="hidden" id="ConfigID" runat="server" />
<input type="text" id="CommName" runat="server" />
<input type="hidden" id="CommID" runat="server" />
<input type="hidden" id="hiCommName" runat="server" />
<input type="text" id="RegionSNum" runat="server" />
<input type="text" id="RegionSName" runat="server" />
<input type="text" id="RegionName" runat="server" />
<input type="hidden" id="RegionCode" runat="server" />
<input type="button" id="btnClearRegion" runat="server" value="btnClearRegion" />
</form>
</body>
</html>
