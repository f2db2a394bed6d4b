<%@ Page Language="C#" AutoEventWireup="false" Inherits="M_Main.RentalNew.NewLeaseRoomThdContractAuditManage" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="LeaseRoomThdContractAuditManage" runat="server">
<input type="text" id="ApprovalEndDate" runat="server" />
<input type="text" id="ApprovalStartDate" runat="server" />
<input type="hidden" id="AuditData" runat="server" />
<asp:Label ID="AuditContent" runat="server"></asp:Label>
<textarea id="AuditReasons" runat="server"></textarea>
<asp:DropDownList ID="SignStatus" runat="server"></asp:DropDownList>
<input type="button" id="btnCancel" runat="server" value="btnCancel" />
<input type="button" id="btnChargeNo" runat="server" value="btnChargeNo" />
<input type="button" id="btnChargeOk" runat="server" value="btnChargeOk" />
<input type="button" id="btnNo" runat="server" value="btnNo" />
<input type="button" id="btnOk" runat="server" value="btnOk" />
<input type="button" id="btnReturn" runat="server" value="btnReturn" />
<input type="text" id="CustName" runat="server" />
<input type="text" id="CustTypeName" runat="server" />
<input type="text" id="DealBrand" runat="server" />
<input type="text" id="DealLevel" runat="server" />
<input type="text" id="DealPromise" runat="server" />
<asp:DataGrid ID="DGrid" runat="server"></asp:DataGrid>
<input type="hidden" id="DeductType" runat="server" />
<input type="radio" id="DeductType0" name="DeductType" runat="server" />
<input type="radio" id="DeductType1" name="DeductType" runat="server" />
<input type="radio" id="DeductType2" name="DeductType" runat="server" />
<input type="radio" id="DeductType3" name="DeductType" runat="server" />
<input type="text" id="EnterDate" runat="server" />
<input type="text" id="EnterMan" runat="server" />
<input type="text" id="FavBeginDate" runat="server" />
<input type="text" id="FavEndDate" runat="server" />
<input type="text" id="FaxTel" runat="server" />
<input type="text" id="FixedTel" runat="server" />
<input type="text" id="GarbageFeePrice" runat="server" />
<input type="text" id="GarbageFeeUnit" runat="server" />
<input type="hidden" id="hiDGridDeduct" runat="server" />
<input type="hidden" id="hiDGridDeduct2" runat="server" />
<input type="hidden" id="hiDGridDeduct3" runat="server" />
<input type="hidden" id="hiOPType" runat="server" />
<input type="hidden" id="IsAuditCancal" runat="server" />
<input type="hidden" id="IsAuditing" runat="server" />
<input type="hidden" id="IsCharge" runat="server" />
<select id="IsFinance" runat="server"></select>
<asp:DropDownList ID="ContTypeCode" runat="server"></asp:DropDownList>
<input type="text" id="Leaser" runat="server" />
<asp:Label ID="IsEffect" runat="server"></asp:Label>
<input type="text" id="LeaseBeginDate" runat="server" />
<input type="text" id="LeaseContName" runat="server" />
<input type="text" id="LeaseEndDate" runat="server" />
<input type="text" id="LeasePrice" runat="server" />
<input type="text" id="LeaserCode" runat="server" />
<input type="text" id="LeaserCode2" runat="server" />
<select id="LeaserPaperName2" runat="server"></select>
<select id="LeaserPaperName" runat="server"></select>
<input type="text" id="PriceUnit" runat="server" />
<input type="text" id="Renter" runat="server" />
<input type="text" id="RentLinkMan" runat="server" />
<input type="text" id="RentLinkTel" runat="server" />
<input type="text" id="RentPaperCode" runat="server" />
<select id="RentPaperName" runat="server"></select>
<input type="hidden" id="RoomID" runat="server" />
<input type="text" id="SignAddress" runat="server" />
<input type="text" id="SignDate" runat="server" />
<input type="text" id="SignSchedule" runat="server" />
<input type="text" id="StayTime" runat="server" />
<input type="hidden" id="PrintParms" runat="server" />
<input type="hidden" id="CustID" runat="server" />
<input type="text" id="LeaseRegAddr" runat="server" />
<input type="text" id="Leaser2" runat="server" />
<input type="text" id="LeaseRegAddr2" runat="server" />
<input type="text" id="PassSign" runat="server" />
<input type="text" id="PaperName" runat="server" />
<input type="text" id="PaperCode" runat="server" />
<input type="text" id="MobilePhone" runat="server" />
<input type="text" id="AddRess" runat="server" />
<input type="text" id="PostCode" runat="server" />
<input type="text" id="ContSource" runat="server" />
<input type="text" id="ContSign" runat="server" />
<input type="text" id="RenterRegAddr" runat="server" />
<input type="text" id="RentDoorPlace" runat="server" />
<input type="text" id="RentDwellPlace" runat="server" />
<input type="text" id="YearHold" runat="server" />
<select id="PreferentialPolicy" runat="server"></select>
<input type="text" id="PrefPolicyPaperName" runat="server" />
<input type="text" id="PostponeDate" runat="server" />
<input type="text" id="PostponeReason" runat="server" />
<input type="text" id="ContBuildArea" runat="server" />
<input type="text" id="ContNumUnit" runat="server" />
<input type="text" id="ContTotalAmount" runat="server" />
<input type="text" id="ContDepositAmount" runat="server" />
<select id="PayType" runat="server"></select>
<input type="checkbox" id="IsContinueTime" runat="server" />
<input type="text" id="ContRoomObject" runat="server" />
<input type="text" id="ContRoomUnit" runat="server" />
<input type="text" id="DelinDelay" runat="server" />
<input type="text" id="DelinRates" runat="server" />
<textarea id="OtherPromise" runat="server"></textarea>
<textarea id="PaymentDetails" runat="server"></textarea>
<textarea id="ContMemo" runat="server"></textarea>
<asp:DropDownList ID="ContSort" runat="server"></asp:DropDownList>
<asp:DropDownList ID="ContModel" runat="server"></asp:DropDownList>
<select id="PayPeriod" runat="server"></select>
<input type="hidden" id="ContID" runat="server" />
<input type="hidden" id="ContBail" runat="server" />
</form>
</body>
</html>
