<%@ Page Language="C#" AutoEventWireup="false" Inherits="M_Main.Renting.Contract.Handle.FeesTramsfer" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="LeaseRoomTransFee" runat="server">
<input type="hidden" id="LeaseRoomID" runat="server" />
<input type="hidden" id="CustID" runat="server" />
<input type="hidden" id="RoomID" runat="server" />
<input type="hidden" id="MasterID" runat="server" />
<input type="hidden" id="FeesIDs" runat="server" />
<input type="hidden" id="PrecIDs" runat="server" />
<input type="hidden" id="LimitCount" runat="server" />
<input type="hidden" id="SearchResult" runat="server" />
<input type="hidden" id="SearchResult2" runat="server" />
<input type="hidden" id="AllData" runat="server" />
<div id="CustName" runat="server"></div>
<div id="MasterName" runat="server"></div>
<div id="RoomSign" runat="server"></div>
<div id="ChargeTime" runat="server"></div>
<input type="button" id="btnSave" runat="server" value="btnSave" />
<input type="button" id="btnReturn" runat="server" value="btnReturn" />
<asp:DropDownList ID="FeesYearMonth" runat="server" AutoPostBack="true"></asp:DropDownList>
</form>
</body>
</html>
