<%@ Page Language="C#" AutoEventWireup="true" Inherits="M_Main.DialogNew.SelComm_FENLEREX" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="hidden" id="hiCommID" runat="server" />
<input type="hidden" id="hiOrganCode" runat="server" />
<input type="hidden" id="isCheck" runat="server" />
<input type="hidden" id="isCommID" runat="server" />
</form>
</body>
</html>
