<%@ Page Language="C#" AutoEventWireup="true" Inherits="M_Main.TorroTix.IncidentPushSetting_DetailUpdate" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="frmForm" runat="server">
<input type="hidden" id="UpdateTable" runat="server" />
<input type="hidden" id="IID" runat="server" />
<input type="hidden" id="HiPushContent" runat="server" />
<input type="hidden" id="hiCheckPushObject" runat="server" />
<input type="hidden" id="hiAPP" runat="server" />
<input type="hidden" id="hiPhone" runat="server" />
<div id="PushObject" runat="server"></div>
<input type="checkbox" id="CheckPushObject" runat="server" />
<input type="text" id="PushTilte" runat="server" />
<div id="showPushContent" runat="server"></div>
<input type="text" id="PushContent" runat="server" />
<input type="checkbox" id="APP" runat="server" />
<input type="checkbox" id="Phone" runat="server" />
<input type="button" id="btnSave" runat="server" value="btnSave" />
<input type="button" id="btnReturn" runat="server" value="btnReturn" />
</form>
</body>
</html>
