<%@ Page Language="C#" AutoEventWireup="false" Inherits="M_Main.RentalNew.NewLeaseRoomThdCreManage" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="LeaseRoomThdCreManage" runat="server" enctype="multipart/form-data">
<input type="hidden" id="PageIndex" runat="server" />
<input type="hidden" id="LiveType" runat="server" />
<input type="hidden" id="IsCheck" runat="server" />
<input type="hidden" id="DestID" runat="server" />
<input type="button" id="btnSelNewCust" runat="server" value="btnSelNewCust" />
<input type="hidden" id="hiUrlRoomIDs" runat="server" />
<asp:Panel ID="SinglePanel" runat="server"></asp:Panel>
<input type="text" id="DestCustName" runat="server" />
<input type="text" id="DestDate" runat="server" />
<input type="text" id="DestLinkMan" runat="server" />
<input type="text" id="DestLinkTel" runat="server" />
<input type="text" id="DestDealPurpose" runat="server" />
<input type="text" id="DestRoomName" runat="server" />
<input type="text" id="DestArea" runat="server" />
<input type="text" id="DestAmount" runat="server" />
<input type="text" id="DestPrice" runat="server" />
<input type="text" id="DestPromise" runat="server" />
<textarea id="DestMemo" runat="server"></textarea>
<input type="text" id="RoomSigns" runat="server" />
<input type="hidden" id="SelAll" runat="server" />
<input type="hidden" id="RoomList" runat="server" />
<input type="hidden" id="RoomIDs" runat="server" />
<input type="hidden" id="hiRoomSigns" runat="server" />
<select id="SelectRoomID" runat="server"></select>
<input type="hidden" id="RoomID" runat="server" />
<input type="text" id="NewCustName" runat="server" />
<input type="hidden" id="hiNewCustName" runat="server" />
<input type="hidden" id="NewCustID" runat="server" />
<input type="text" id="RoomSigns2" runat="server" />
<input type="text" id="StartDate" runat="server" />
<input type="text" id="EndDate" runat="server" />
<input type="text" id="ReletDate" runat="server" />
<input type="text" id="PassSign" runat="server" />
<asp:DropDownList ID="PaperName" runat="server"></asp:DropDownList>
<input type="text" id="PaperCode" runat="server" />
<select id="CustTypeID" runat="server"></select>
<input type="text" id="FixedTel" runat="server" />
<input type="text" id="MobilePhone" runat="server" />
<input type="text" id="FaxTel" runat="server" />
<input type="text" id="Address" runat="server" />
<input type="text" id="PostCode" runat="server" />
<input type="text" id="Recipient" runat="server" />
<input type="text" id="EMail" runat="server" />
<input type="text" id="Linkman" runat="server" />
<input type="text" id="LinkmanTel" runat="server" />
<input type="hidden" id="OldAccount" runat="server" />
<input type="text" id="InquireAccount" runat="server" />
<input type="radio" id="IsUnit1" name="IsUnit" runat="server" />
<input type="radio" id="IsUnit2" name="IsUnit" runat="server" />
<input type="text" id="Surname" runat="server" />
<input type="text" id="Name" runat="server" />
<select id="Sex" runat="server"></select>
<asp:DropDownList ID="Nationality" runat="server"></asp:DropDownList>
<select id="nYear" runat="server"></select>
<select id="nMonth" runat="server"></select>
<select id="nDay" runat="server"></select>
<input type="hidden" id="Birthday" runat="server" />
<input type="text" id="WorkUnit" runat="server" />
<asp:DropDownList ID="DrJob" runat="server"></asp:DropDownList>
<asp:CheckBoxList ID="ChkList" runat="server"></asp:CheckBoxList>
<input type="text" id="LegalRepr" runat="server" />
<input type="text" id="LegalReprTel" runat="server" />
<input type="text" id="Charge" runat="server" />
<input type="text" id="ChargeTel" runat="server" />
<input type="text" id="VATName" runat="server" />
<input type="hidden" id="VATCode" runat="server" />
<input type="text" id="VATNumber" runat="server" />
<input type="text" id="VATAddLinkTel" runat="server" />
<input type="text" id="VATBankAccoutNumber" runat="server" />
<input type="text" id="BankName" runat="server" />
<input type="text" id="BankIDs" runat="server" />
<input type="text" id="BankAccount" runat="server" />
<input type="text" id="BankAccountTwo" runat="server" />
<input type="text" id="BankAgreement" runat="server" />
<textarea id="Memo" runat="server"></textarea>
<input type="text" id="AdjunctName" runat="server" />
<input type="file" id="btnFile" runat="server" />
<input type="button" id="btnFileUp" runat="server" value="btnFileUp" />
<asp:DataGrid ID="DGrid" runat="server"></asp:DataGrid>
<input type="button" id="btnOK" runat="server" value="btnOK" />
<input type="button" id="btnReturn" runat="server" value="btnReturn" />
</form>
</body>
</html>
