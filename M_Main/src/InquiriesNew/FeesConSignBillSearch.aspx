<%@ Page Language="C#" AutoEventWireup="true" Inherits="M_Main.InquiriesNew.FeesConSignBillSearch" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="frmForm" runat="server">
<input type="hidden" id="hiIsSQLData" runat="server" />
<input type="hidden" id="PageIndex" runat="server" />
<input type="text" id="CustName" runat="server" />
<input type="hidden" id="CustID" runat="server" />
<input type="hidden" id="hiCustName" runat="server" />
<select id="SelectRoomID" runat="server"></select>
<input type="text" id="RoomSign" runat="server" />
<input type="hidden" id="RoomID" runat="server" />
<input type="hidden" id="hiRoomSign" runat="server" />
<input type="text" id="CostNames" runat="server" />
<input type="hidden" id="hiCostNames" runat="server" />
<input type="hidden" id="CostIDs" runat="server" />
<select id="UserCode" runat="server"></select>
<select id="IsDelete" runat="server"></select>
<input type="text" id="EditBeginDate" runat="server" />
<input type="text" id="EditEndDate" runat="server" />
<input type="text" id="StartBillsSign" runat="server" />
<input type="text" id="EndBillsSign" runat="server" />
<select id="BillTypeID" runat="server"></select>
<select id="IsCharge" runat="server"></select>
</form>
</body>
</html>
