<%@ Control Language="C#" AutoEventWireup="false" Inherits="M_Main.UserControl.BussApproved" %>
<div class="bussapproved">
<asp:GridView ID="GridApproved" runat="server" AutoGenerateColumns="true" />
</div>
