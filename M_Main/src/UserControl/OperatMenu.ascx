<%@ Control Language="C#" AutoEventWireup="false" Inherits="M_Main.UserControl.OperatMenu" %>
<asp:Literal ID="LitMenu" runat="server" />
