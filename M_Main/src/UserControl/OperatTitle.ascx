<%@ Control Language="C#" AutoEventWireup="false" Inherits="M_Main.UserControl.OperatTitle" %>
<div class="operattitle"><asp:Literal ID="LitTitle" runat="server" /></div>
