<%@ Page Language="C#" AutoEventWireup="true" Inherits="M_Main.UFLJTH_NCVoucher.FENLEREX_NCConfigSetOrganRefundManage" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="frmForm" runat="server">
<input type="hidden" id="hiOPType" runat="server" />
<input type="hidden" id="ConfigID" runat="server" />
<asp:DropDownList ID="OrganCode" runat="server"></asp:DropDownList>
<input type="text" id="CommName" runat="server" />
<input type="hidden" id="CommID" runat="server" />
<input type="hidden" id="hiCommName" runat="server" />
<input type="text" id="AccountBodyName" runat="server" />
<input type="hidden" id="hiAccountBodyName" runat="server" />
<input type="hidden" id="AccountBodyMID" runat="server" />
<input type="text" id="ActuallyBodyName" runat="server" />
<input type="hidden" id="hiActuallyBodyName" runat="server" />
<input type="hidden" id="ActuallyBodyMID" runat="server" />
<input type="text" id="PayerName" runat="server" />
<input type="hidden" id="hiPayerName" runat="server" />
<input type="hidden" id="PayerMID" runat="server" />
<input type="hidden" id="PayerType" runat="server" />
<input type="hidden" id="PayerBank" runat="server" />
<input type="hidden" id="PayerCard" runat="server" />
<input type="text" id="ProjectItemName" runat="server" />
<input type="hidden" id="hiProjectItemName" runat="server" />
<input type="hidden" id="ProjectItemCode" runat="server" />
<input type="hidden" id="ProjectItemID" runat="server" />
</form>
</body>
</html>
