<%@ Control Language="C#" AutoEventWireup="false" Inherits="M_Main.UserControl.WebOffice" %>
<div class="weboffice">
<asp:HyperLink ID="LnkFile" runat="server" Target="_blank" />
<asp:FileUpload ID="FileDoc" runat="server" />
<asp:HiddenField ID="HidOprType" runat="server" />
<asp:HiddenField ID="HidFileName" runat="server" />
<asp:HiddenField ID="HidBuildFileName" runat="server" />
</div>
