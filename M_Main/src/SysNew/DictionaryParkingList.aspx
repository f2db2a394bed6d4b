<%@ Page Language="C#" AutoEventWireup="true" Inherits="M_Main.SysNew.DictionaryParkingList" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="hidden" id="DepCode" runat="server" />
<select id="DListDictionarySort" runat="server"></select>
</form>
</body>
</html>
