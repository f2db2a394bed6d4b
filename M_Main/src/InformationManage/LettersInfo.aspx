<%@ Page Language="C#" AutoEventWireup="true" Inherits="M_Main.InformationManage.LettersInfo" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="hidden" id="CommIds" runat="server" />
<input type="hidden" id="OrganCode" runat="server" />
<select id="LetterType" runat="server"></select>
<input type="text" id="LetterMechanism" runat="server" />
<input type="text" id="LetterCollector" runat="server" />
<input type="text" id="LetterNo" runat="server" />
<input type="text" id="LetterTimeBegin" runat="server" />
<input type="text" id="LetterTimeEnd" runat="server" />
<input type="text" id="Undertaker" runat="server" />
</form>
</body>
</html>
