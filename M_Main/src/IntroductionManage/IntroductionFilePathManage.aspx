<%@ Page Language="C#" AutoEventWireup="true" Inherits="M_Main.IntroductionManage.IntroductionFilePathManage" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="frmForm" runat="server">
<input type="hidden" id="FilePath" runat="server" />
<input type="text" id="Matter" runat="server" />
<input type="text" id="StarDate" runat="server" />
<input type="text" id="EndDate" runat="server" />
<input type="text" id="Remarks" runat="server" />
</form>
</body>
</html>
