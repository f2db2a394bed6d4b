<%@ Page Language="C#" AutoEventWireup="false" Inherits="M_Main.ChargesNew.ReceiveReceiptBrowseSaveImg" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="hidden" id="tmpwj" value="<%: tmpwj %>" />
<input type="hidden" id="tmpet" value="<%: tmpet %>" />
</form>
</body>
</html>
