<%@ Control Language="C#" AutoEventWireup="false" Inherits="M_Main.UserControl.WorkFlow" %>
<div class="workflow">
<asp:GridView ID="GridRecord" runat="server" AutoGenerateColumns="true" />
</div>
