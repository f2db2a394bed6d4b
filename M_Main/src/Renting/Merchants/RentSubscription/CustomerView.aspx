<%@ Page Language="C#" AutoEventWireup="true" Inherits="M_Main.Renting.Merchants.RentSubscription.CustomerView" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="text" id="CustName" runat="server" />
<input type="text" id="PassSign" runat="server" />
<input type="text" id="PaperCode" runat="server" />
<input type="text" id="CustTypeName" runat="server" />
<input type="text" id="FixedTel" runat="server" />
<input type="text" id="MobilePhone" runat="server" />
<input type="text" id="FaxTel" runat="server" />
<input type="text" id="Address" runat="server" />
<input type="text" id="PostCode" runat="server" />
<input type="text" id="Recipient" runat="server" />
<input type="text" id="EMail" runat="server" />
<input type="text" id="Linkman" runat="server" />
<input type="text" id="LinkmanTel" runat="server" />
<input type="text" id="InquireAccount" runat="server" />
<input type="radio" id="IsUnit1" name="IsUnit" runat="server" />
<input type="radio" id="IsUnit2" name="IsUnit" runat="server" />
<input type="text" id="Surname" runat="server" />
<input type="text" id="Name" runat="server" />
<input type="text" id="Sex" runat="server" />
<input type="text" id="Nationality" runat="server" />
<input type="text" id="Birthday" runat="server" />
<input type="text" id="WorkUnit" runat="server" />
<input type="text" id="LegalRepr" runat="server" />
<input type="text" id="LegalReprTel" runat="server" />
<input type="text" id="Charge" runat="server" />
<input type="text" id="ChargeTel" runat="server" />
<input type="text" id="VATName" runat="server" />
<input type="text" id="VATNumber" runat="server" />
<input type="text" id="VATAddLinkTel" runat="server" />
<input type="text" id="VATBankAccoutNumber" runat="server" />
<input type="text" id="BankName" runat="server" />
<input type="text" id="BankIDs" runat="server" />
<input type="text" id="BankAccount" runat="server" />
<input type="text" id="BankAccountTwo" runat="server" />
<input type="text" id="BankAgreement" runat="server" />
<input type="text" id="Memo" runat="server" />
<input type="hidden" id="CommID" runat="server" />
<input type="hidden" id="CustID" runat="server" />
</form>
</body>
</html>
