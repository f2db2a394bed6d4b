<%@ Page Language="C#" AutoEventWireup="true" Inherits="M_Main.UFLJTH_NCVoucher.FENLEREX_NCOrganizationExcelInput" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server" enctype="multipart/form-data">
<input type="button" id="btnImport" runat="server" value="btnImport" />
<input type="file" id="file" runat="server" />
</form>
</body>
</html>
