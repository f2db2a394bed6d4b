<%@ Page Language="C#" AutoEventWireup="true" Inherits="M_Main.Renting.Contract.EarlyWarning.List" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="text" id="CommName" runat="server" />
<input type="hidden" id="CommID" runat="server" />
<input type="text" id="StartContractEndTime" runat="server" />
<input type="hidden" id="DutyDepCode" runat="server" />
<input type="hidden" id="DutyUserCode" runat="server" />
<input type="text" id="IsRentOut" runat="server" />
<input type="text" id="CommName3" runat="server" />
<input type="hidden" id="CommID3" runat="server" />
<input type="text" id="StartContractEndTime3" runat="server" />
<input type="hidden" id="DutyDepCode3" runat="server" />
<input type="hidden" id="DutyUserCode3" runat="server" />
<input type="text" id="IsRentOut3" runat="server" />
<input type="hidden" id="HidCommID" runat="server" />
<input type="hidden" id="HidCommName" runat="server" />
</form>
</body>
</html>
