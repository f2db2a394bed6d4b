<%@ Page Language="C#" AutoEventWireup="true" Inherits="M_Main.RentalNew.ContractChangeManageNew" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="ContractChangeManage" runat="server">
<input type="hidden" id="hiID" runat="server" />
<input type="hidden" id="hiDGridCont" runat="server" />
<input type="hidden" id="DGridContIID" runat="server" />
<input type="hidden" id="hiOriginalContID" runat="server" />
<input type="hidden" id="ChangeManCode" runat="server" />
<input type="hidden" id="NowCustID" runat="server" />
<input type="hidden" id="OriginalCustID" runat="server" />
<input type="hidden" id="hiNowContID" runat="server" />
<input type="hidden" id="OpType" runat="server" />
<input type="text" id="OriginalCustName" runat="server" />
<input type="text" id="NowLeaser" runat="server" />
<input type="text" id="OriginalLeaseBeginDate" runat="server" />
<input type="text" id="NowLeaseBeginDate" runat="server" />
<input type="text" id="OriginalLeaseEndDate" runat="server" />
<input type="text" id="NowLeaseEndDate" runat="server" />
<input type="text" id="OriginalLeasePrice" runat="server" />
<input type="text" id="NowLeasePrice" runat="server" />
<input type="text" id="OriginalContBuildArea" runat="server" />
<input type="text" id="NowContBuildArea" runat="server" />
<input type="text" id="OriginalContTotalAmount" runat="server" />
<input type="text" id="NowContTotalAmount" runat="server" />
<input type="text" id="ChangeDate" runat="server" />
<input type="text" id="ChangeMan" runat="server" />
<input type="radio" id="DeductType0" name="DeductType" runat="server" />
<input type="radio" id="DeductType1" name="DeductType" runat="server" />
<input type="radio" id="DeductType2" name="DeductType" runat="server" />
<input type="radio" id="DeductType3" name="DeductType" runat="server" />
<input type="hidden" id="DeductType" runat="server" />
<input type="text" id="NewCustName" runat="server" />
<input type="hidden" id="NewCustID" runat="server" />
<input type="hidden" id="hiNewCustName" runat="server" />
<select id="SelRoomID" runat="server"></select>
<input type="text" id="BeginDate" runat="server" />
<input type="text" id="EndDate" runat="server" />
<input type="text" id="DueDate" runat="server" />
<input type="text" id="CostName" runat="server" />
<input type="hidden" id="hiCostName" runat="server" />
<input type="hidden" id="CostID" runat="server" />
<input type="radio" id="CalcType1" name="CalcType" runat="server" />
<input type="radio" id="CalcType2" name="CalcType" runat="server" />
<input type="text" id="ContPeriod" runat="server" />
<input type="text" id="ContPrice" runat="server" />
<input type="text" id="ContNum" runat="server" />
<input type="radio" id="IncreType1" name="IncreType" runat="server" />
<input type="radio" id="IncreType2" name="IncreType" runat="server" />
<input type="text" id="IncreRate" runat="server" />
<input type="text" id="IncrePeriod" runat="server" />
<input type="hidden" id="IsWaiv" runat="server" />
<input type="text" id="WaivBeginDate" runat="server" />
<input type="text" id="WaivEndDate" runat="server" />
<input type="text" id="SetDelinDelay" runat="server" />
<input type="text" id="SetDelinRates" runat="server" />
<input type="button" id="btnOK" runat="server" value="btnOK" />
<input type="button" id="btnUpdate" runat="server" value="btnUpdate" />
<input type="button" id="btnDridContUpdate" runat="server" value="btnDridContUpdate" />
<input type="button" id="btnDridContDel" runat="server" value="btnDridContDel" />
<div id="Deductdegrid" runat="server"></div>
<input type="button" id="btnSaveManage" runat="server" value="btnSaveManage" />
<input type="button" id="btnUpdateManage" runat="server" value="btnUpdateManage" />
<input type="button" id="btnSubmiteManage" runat="server" value="btnSubmiteManage" />
<input type="button" id="btnReturn" runat="server" value="btnReturn" />
</form>
</body>
</html>
