<%@ Page Language="C#" AutoEventWireup="true" Inherits="M_Main.InformationManage.PostSetManageAdd" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="frmForm" runat="server">
<input type="hidden" id="IID" runat="server" />
<input type="hidden" id="OPDetail" runat="server" />
<input type="hidden" id="hiOPType" runat="server" />
<input type="hidden" id="RegisterSetIID" runat="server" />
<input type="hidden" id="Type" runat="server" />
<input type="text" id="Name" runat="server" />
<textarea id="Describe" runat="server"></textarea>
<input type="button" id="BtnSave" runat="server" value="BtnSave" />
</form>
</body>
</html>
