<%@ Page Language="C#" AutoEventWireup="true" Inherits="M_Main.Renting.Dialog.RentingCustomersSelect" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="hidden" id="CustTypeID" runat="server" />
<input type="text" id="CustName2" runat="server" />
<input type="text" id="RoomSigns2" runat="server" />
<input type="text" id="MobilePhone2" runat="server" />
<input type="text" id="CustName3" runat="server" />
<input type="text" id="RoomSigns3" runat="server" />
<input type="text" id="MobilePhone3" runat="server" />
<input type="text" id="CustName4" runat="server" />
<input type="text" id="RoomSigns4" runat="server" />
<input type="text" id="MobilePhone4" runat="server" />
</form>
</body>
</html>
