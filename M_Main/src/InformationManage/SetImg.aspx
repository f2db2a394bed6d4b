<%@ Page Language="C#" AutoEventWireup="true" Inherits="M_Main.InformationManage.SetImg" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server" enctype="multipart/form-data">
<input type="file" id="btnFile" runat="server" />
<input type="button" id="btnFileUp" runat="server" value="btnFileUp" />
</form>
</body>
</html>
