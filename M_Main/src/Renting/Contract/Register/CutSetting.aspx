<%@ Page Language="C#" AutoEventWireup="true" Inherits="M_Main.Renting.Contract.Register.CutSetting" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="text" id="OldBeginDate" runat="server" />
<input type="text" id="OldEndDate" runat="server" />
<input type="text" id="OldDueDate" runat="server" />
<input type="text" id="OldContPrice" runat="server" />
<input type="text" id="CutNumbers" runat="server" />
<input type="text" id="BeginDate" runat="server" />
<input type="text" id="EndDate" runat="server" />
<input type="text" id="DueDate" runat="server" />
<input type="text" id="ContPrice" runat="server" />
</form>
</body>
</html>
