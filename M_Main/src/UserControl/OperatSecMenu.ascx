<%@ Control Language="C#" AutoEventWireup="false" Inherits="M_Main.UserControl.OperatSecMenu" %>
<asp:Literal ID="LitMenu" runat="server" />
