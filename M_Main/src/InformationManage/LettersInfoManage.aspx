<%@ Page Language="C#" AutoEventWireup="true" Inherits="M_Main.InformationManage.LettersInfoManage" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="LettersForm" runat="server">
<input type="text" id="CustName" runat="server" />
<input type="hidden" id="CustID" runat="server" />
<input type="hidden" id="hiCustName" runat="server" />
<select id="SelRoomID" runat="server"></select>
<input type="text" id="RoomSign" runat="server" />
<input type="hidden" id="RoomID" runat="server" />
<input type="hidden" id="hiRoomSign" runat="server" />
<input type="text" id="LetterTime" runat="server" />
<select id="LetterType" runat="server"></select>
<input type="text" id="LetterMechanism" runat="server" />
<input type="hidden" id="LettersID" runat="server" />
<input type="text" id="SentPeople" runat="server" />
<input type="text" id="LetterCollector" runat="server" />
<input type="text" id="LetterAddress" runat="server" />
<select id="LetterReason" runat="server"></select>
<input type="text" id="LetterNo" runat="server" />
<input type="text" id="Amounts" runat="server" />
<textarea id="Contents" runat="server"></textarea>
<input type="text" id="Undertaker" runat="server" />
<select id="LetterResult" runat="server"></select>
<input type="button" id="btnSave" runat="server" value="btnSave" />
<input type="button" id="btnReturn" runat="server" value="btnReturn" />
</form>
</body>
</html>
