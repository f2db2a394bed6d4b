<%@ Page Language="C#" AutoEventWireup="true" Inherits="M_Main.TorroTix.IncidentStandardUploadFileDialog" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server" enctype="multipart/form-data">
<input type="hidden" id="hiFileDescr" runat="server" />
<input type="file" id="btnFile" runat="server" />
</form>
</body>
</html>
