<%@ Page Language="C#" AutoEventWireup="true" Inherits="M_Main.UFLJTH_NCVoucher.FENLEREX_NCProjectItemExcelInput" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server" enctype="multipart/form-data">
<input type="file" id="file" runat="server" />
<input type="button" id="btnImport" runat="server" value="btnImport" />
</form>
</body>
</html>
