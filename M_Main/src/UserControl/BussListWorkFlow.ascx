<%@ Control Language="C#" AutoEventWireup="false" Inherits="M_Main.UserControl.BussListWorkFlow" %>
<div class="workflow">
<asp:GridView ID="GridRecord" runat="server" AutoGenerateColumns="true" />
</div>
