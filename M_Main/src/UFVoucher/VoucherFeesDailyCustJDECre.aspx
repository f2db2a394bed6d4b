<%@ Page Language="C#" AutoEventWireup="false" Inherits="M_Main.UFVoucher.VoucherFeesDailyCustJDECre" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
</form>
</body>
</html>
