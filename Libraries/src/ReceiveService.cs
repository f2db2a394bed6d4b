using System.Xml.Serialization;
using System.Diagnostics;
using System.Web.Services;
using System.ComponentModel;
namespace Libraries
{
   [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "0.0.0.0")]
   [System.Diagnostics.DebuggerStepThroughAttribute()]
   [System.ComponentModel.DesignerCategoryAttribute("code")]
   [System.Web.Services.WebServiceBindingAttribute(Name="ReceiveServiceSoap", Namespace="http://tempuri.org/")]
   public class ReceiveService : System.Web.Services.Protocols.SoapHttpClientProtocol {
       
       private System.Threading.SendOrPostCallback SetRepNameOperationCompleted;
       
       private System.Threading.SendOrPostCallback ALLSetRepNameOperationCompleted;
       
       private System.Threading.SendOrPostCallback ALLSetFeesConSignRepNameOperationCompleted;
       
       private System.Threading.SendOrPostCallback SetPreRepNameOperationCompleted;
       
       private System.Threading.SendOrPostCallback SetRefundRepNameOperationCompleted;
       
       private System.Threading.SendOrPostCallback ALLSetRefundRepNameOperationCompleted;
       
       private System.Threading.SendOrPostCallback ALLSetPaymentRepNameOperationCompleted;
       
       private System.Threading.SendOrPostCallback ALLSetArrearageRepNameOperationCompleted;
       
       private System.Threading.SendOrPostCallback ALLSetPrecStatementsRepNameOperationCompleted;
       /// <remarks/>
       public ReceiveService() {
           BasePage bp = new BasePage();
           this.Url = bp.LoginReportWebServiceUrl;
       }
       
       /// <remarks/>
       public event SetRepNameCompletedEventHandler SetRepNameCompleted;
       
       /// <remarks/>
       public event ALLSetRepNameCompletedEventHandler ALLSetRepNameCompleted;
       
       /// <remarks/>
       public event ALLSetFeesConSignRepNameCompletedEventHandler ALLSetFeesConSignRepNameCompleted;
       
       /// <remarks/>
       public event SetPreRepNameCompletedEventHandler SetPreRepNameCompleted;
       
       /// <remarks/>
       public event SetRefundRepNameCompletedEventHandler SetRefundRepNameCompleted;
       
       /// <remarks/>
       public event ALLSetRefundRepNameCompletedEventHandler ALLSetRefundRepNameCompleted;
       
       /// <remarks/>
       public event ALLSetPaymentRepNameCompletedEventHandler ALLSetPaymentRepNameCompleted;
       
       /// <remarks/>
       public event ALLSetArrearageRepNameCompletedEventHandler ALLSetArrearageRepNameCompleted;
       
       /// <remarks/>
       public event ALLSetPrecStatementsRepNameCompletedEventHandler ALLSetPrecStatementsRepNameCompleted;
       
       /// <remarks/>
       [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SetRepName", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
       public void SetRepName(string LoginSQLConnStr, string LoginCorpRegionCode, string LoginCommID, string LoginUserCode, string strRepName, string strReceID, string strRepType, string strIsComb, string strReceiptType) {
           this.Invoke("SetRepName", new object[] {
                       LoginSQLConnStr,
                       LoginCorpRegionCode,
                       LoginCommID,
                       LoginUserCode,
                       strRepName,
                       strReceID,
                       strRepType,
                       strIsComb,
                       strReceiptType});
       }
       
       /// <remarks/>
       public void SetRepNameAsync(string LoginSQLConnStr, string LoginCorpRegionCode, string LoginCommID, string LoginUserCode, string strRepName, string strReceID, string strRepType, string strIsComb, string strReceiptType) {
           this.SetRepNameAsync(LoginSQLConnStr, LoginCorpRegionCode, LoginCommID, LoginUserCode, strRepName, strReceID, strRepType, strIsComb, strReceiptType, null);
       }
       
       /// <remarks/>
       public void SetRepNameAsync(string LoginSQLConnStr, string LoginCorpRegionCode, string LoginCommID, string LoginUserCode, string strRepName, string strReceID, string strRepType, string strIsComb, string strReceiptType, object userState) {
           if ((this.SetRepNameOperationCompleted == null)) {
               this.SetRepNameOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetRepNameOperationCompleted);
           }
           this.InvokeAsync("SetRepName", new object[] {
                       LoginSQLConnStr,
                       LoginCorpRegionCode,
                       LoginCommID,
                       LoginUserCode,
                       strRepName,
                       strReceID,
                       strRepType,
                       strIsComb,
                       strReceiptType}, this.SetRepNameOperationCompleted, userState);
       }
       
       private void OnSetRepNameOperationCompleted(object arg) {
           if ((this.SetRepNameCompleted != null)) {
               System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
               this.SetRepNameCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
           }
       }
       
       /// <remarks/>
       [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/ALLSetRepName", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
       public void ALLSetRepName(string strRepName, long ReceID, string LoginSQLConnStr, string LoginCommID, string LoginUserCode, string CommName, string CorpName, string UserName) {
           this.Invoke("ALLSetRepName", new object[] {
                       strRepName,
                       ReceID,
                       LoginSQLConnStr,
                       LoginCommID,
                       LoginUserCode,
                       CommName,
                       CorpName,
                       UserName});
       }
       
       /// <remarks/>
       public void ALLSetRepNameAsync(string strRepName, long ReceID, string LoginSQLConnStr, string LoginCommID, string LoginUserCode, string CommName, string CorpName, string UserName) {
           this.ALLSetRepNameAsync(strRepName, ReceID, LoginSQLConnStr, LoginCommID, LoginUserCode, CommName, CorpName, UserName, null);
       }
       
       /// <remarks/>
       public void ALLSetRepNameAsync(string strRepName, long ReceID, string LoginSQLConnStr, string LoginCommID, string LoginUserCode, string CommName, string CorpName, string UserName, object userState) {
           if ((this.ALLSetRepNameOperationCompleted == null)) {
               this.ALLSetRepNameOperationCompleted = new System.Threading.SendOrPostCallback(this.OnALLSetRepNameOperationCompleted);
           }
           this.InvokeAsync("ALLSetRepName", new object[] {
                       strRepName,
                       ReceID,
                       LoginSQLConnStr,
                       LoginCommID,
                       LoginUserCode,
                       CommName,
                       CorpName,
                       UserName}, this.ALLSetRepNameOperationCompleted, userState);
       }
       
       private void OnALLSetRepNameOperationCompleted(object arg) {
           if ((this.ALLSetRepNameCompleted != null)) {
               System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
               this.ALLSetRepNameCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
           }
       }
       
       /// <remarks/>
       [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/ALLSetFeesConSignRepName", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
       public void ALLSetFeesConSignRepName(string strRepName, long ReceID, string LoginSQLConnStr, string LoginCommID, string LoginUserCode, string CommName, string CorpName, string UserName) {
           this.Invoke("ALLSetFeesConSignRepName", new object[] {
                       strRepName,
                       ReceID,
                       LoginSQLConnStr,
                       LoginCommID,
                       LoginUserCode,
                       CommName,
                       CorpName,
                       UserName});
       }
       
       /// <remarks/>
       public void ALLSetFeesConSignRepNameAsync(string strRepName, long ReceID, string LoginSQLConnStr, string LoginCommID, string LoginUserCode, string CommName, string CorpName, string UserName) {
           this.ALLSetFeesConSignRepNameAsync(strRepName, ReceID, LoginSQLConnStr, LoginCommID, LoginUserCode, CommName, CorpName, UserName, null);
       }
       
       /// <remarks/>
       public void ALLSetFeesConSignRepNameAsync(string strRepName, long ReceID, string LoginSQLConnStr, string LoginCommID, string LoginUserCode, string CommName, string CorpName, string UserName, object userState) {
           if ((this.ALLSetFeesConSignRepNameOperationCompleted == null)) {
               this.ALLSetFeesConSignRepNameOperationCompleted = new System.Threading.SendOrPostCallback(this.OnALLSetFeesConSignRepNameOperationCompleted);
           }
           this.InvokeAsync("ALLSetFeesConSignRepName", new object[] {
                       strRepName,
                       ReceID,
                       LoginSQLConnStr,
                       LoginCommID,
                       LoginUserCode,
                       CommName,
                       CorpName,
                       UserName}, this.ALLSetFeesConSignRepNameOperationCompleted, userState);
       }
       
       private void OnALLSetFeesConSignRepNameOperationCompleted(object arg) {
           if ((this.ALLSetFeesConSignRepNameCompleted != null)) {
               System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
               this.ALLSetFeesConSignRepNameCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
           }
       }
       
       /// <remarks/>
       [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SetPreRepName", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
       public void SetPreRepName(string LoginSQLConnStr, string LoginCorpRegionCode, string LoginCommID, string LoginUserName, string LoginUserCode, string strRepName, string strReceID, string strRepType) {
           this.Invoke("SetPreRepName", new object[] {
                       LoginSQLConnStr,
                       LoginCorpRegionCode,
                       LoginCommID,
                       LoginUserName,
                       LoginUserCode,
                       strRepName,
                       strReceID,
                       strRepType});
       }
       
       /// <remarks/>
       public void SetPreRepNameAsync(string LoginSQLConnStr, string LoginCorpRegionCode, string LoginCommID, string LoginUserName, string LoginUserCode, string strRepName, string strReceID, string strRepType) {
           this.SetPreRepNameAsync(LoginSQLConnStr, LoginCorpRegionCode, LoginCommID, LoginUserName, LoginUserCode, strRepName, strReceID, strRepType, null);
       }
       
       /// <remarks/>
       public void SetPreRepNameAsync(string LoginSQLConnStr, string LoginCorpRegionCode, string LoginCommID, string LoginUserName, string LoginUserCode, string strRepName, string strReceID, string strRepType, object userState) {
           if ((this.SetPreRepNameOperationCompleted == null)) {
               this.SetPreRepNameOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetPreRepNameOperationCompleted);
           }
           this.InvokeAsync("SetPreRepName", new object[] {
                       LoginSQLConnStr,
                       LoginCorpRegionCode,
                       LoginCommID,
                       LoginUserName,
                       LoginUserCode,
                       strRepName,
                       strReceID,
                       strRepType}, this.SetPreRepNameOperationCompleted, userState);
       }
       
       private void OnSetPreRepNameOperationCompleted(object arg) {
           if ((this.SetPreRepNameCompleted != null)) {
               System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
               this.SetPreRepNameCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
           }
       }
       
       /// <remarks/>
       [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SetRefundRepName", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
       public void SetRefundRepName(string strRepName, string LoginSQLConnStr, string LoginCorpRegionCode, string LoginCommID, string LoginUserCode, string LoginUserName, string strReceID, string strRepType, string strReceiptType) {
           this.Invoke("SetRefundRepName", new object[] {
                       strRepName,
                       LoginSQLConnStr,
                       LoginCorpRegionCode,
                       LoginCommID,
                       LoginUserCode,
                       LoginUserName,
                       strReceID,
                       strRepType,
                       strReceiptType});
       }
       
       /// <remarks/>
       public void SetRefundRepNameAsync(string strRepName, string LoginSQLConnStr, string LoginCorpRegionCode, string LoginCommID, string LoginUserCode, string LoginUserName, string strReceID, string strRepType, string strReceiptType) {
           this.SetRefundRepNameAsync(strRepName, LoginSQLConnStr, LoginCorpRegionCode, LoginCommID, LoginUserCode, LoginUserName, strReceID, strRepType, strReceiptType, null);
       }
       
       /// <remarks/>
       public void SetRefundRepNameAsync(string strRepName, string LoginSQLConnStr, string LoginCorpRegionCode, string LoginCommID, string LoginUserCode, string LoginUserName, string strReceID, string strRepType, string strReceiptType, object userState) {
           if ((this.SetRefundRepNameOperationCompleted == null)) {
               this.SetRefundRepNameOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetRefundRepNameOperationCompleted);
           }
           this.InvokeAsync("SetRefundRepName", new object[] {
                       strRepName,
                       LoginSQLConnStr,
                       LoginCorpRegionCode,
                       LoginCommID,
                       LoginUserCode,
                       LoginUserName,
                       strReceID,
                       strRepType,
                       strReceiptType}, this.SetRefundRepNameOperationCompleted, userState);
       }
       
       private void OnSetRefundRepNameOperationCompleted(object arg) {
           if ((this.SetRefundRepNameCompleted != null)) {
               System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
               this.SetRefundRepNameCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
           }
       }
       
       /// <remarks/>
       [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/ALLSetRefundRepName", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
       public void ALLSetRefundRepName(string strRepName, long ReceID, string LoginSQLConnStr, string LoginCommID, string LoginUserCode, string CommName, string CorpName, string UserName) {
           this.Invoke("ALLSetRefundRepName", new object[] {
                       strRepName,
                       ReceID,
                       LoginSQLConnStr,
                       LoginCommID,
                       LoginUserCode,
                       CommName,
                       CorpName,
                       UserName});
       }
       
       /// <remarks/>
       public void ALLSetRefundRepNameAsync(string strRepName, long ReceID, string LoginSQLConnStr, string LoginCommID, string LoginUserCode, string CommName, string CorpName, string UserName) {
           this.ALLSetRefundRepNameAsync(strRepName, ReceID, LoginSQLConnStr, LoginCommID, LoginUserCode, CommName, CorpName, UserName, null);
       }
       
       /// <remarks/>
       public void ALLSetRefundRepNameAsync(string strRepName, long ReceID, string LoginSQLConnStr, string LoginCommID, string LoginUserCode, string CommName, string CorpName, string UserName, object userState) {
           if ((this.ALLSetRefundRepNameOperationCompleted == null)) {
               this.ALLSetRefundRepNameOperationCompleted = new System.Threading.SendOrPostCallback(this.OnALLSetRefundRepNameOperationCompleted);
           }
           this.InvokeAsync("ALLSetRefundRepName", new object[] {
                       strRepName,
                       ReceID,
                       LoginSQLConnStr,
                       LoginCommID,
                       LoginUserCode,
                       CommName,
                       CorpName,
                       UserName}, this.ALLSetRefundRepNameOperationCompleted, userState);
       }
       
       private void OnALLSetRefundRepNameOperationCompleted(object arg) {
           if ((this.ALLSetRefundRepNameCompleted != null)) {
               System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
               this.ALLSetRefundRepNameCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
           }
       }
       
       /// <remarks/>
       [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/ALLSetPaymentRepName", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
       public void ALLSetPaymentRepName(string strRepName, int iCreat, string LoginSQLConnStr, string strCustID, string strRoomID, string strCommID, string strCorpID, string FeesStateDate, string FeesEndDate, string PrintContent, string IsProperty, string strCostIDs, string CorpName, string CommName, string UserCode, string UserName, string strImage, string strInscribeName, int iFeesDueDateType, int iStartNum, string MeterStartDate, string MeterEndDate, long UseRepID, string strIsComb, string strCompSymbol, decimal deAmount, string RoomState, string OrderDate) {
           this.Invoke("ALLSetPaymentRepName", new object[] {
                       strRepName,
                       iCreat,
                       LoginSQLConnStr,
                       strCustID,
                       strRoomID,
                       strCommID,
                       strCorpID,
                       FeesStateDate,
                       FeesEndDate,
                       PrintContent,
                       IsProperty,
                       strCostIDs,
                       CorpName,
                       CommName,
                       UserCode,
                       UserName,
                       strImage,
                       strInscribeName,
                       iFeesDueDateType,
                       iStartNum,
                       MeterStartDate,
                       MeterEndDate,
                       UseRepID,
                       strIsComb,
                       strCompSymbol,
                       deAmount,
                       RoomState,
								OrderDate});
       }
       
       /// <remarks/>
       public void ALLSetPaymentRepNameAsync(string strRepName, int iCreat, string LoginSQLConnStr, string strCustID, string strRoomID, string strCommID, string strCorpID, string FeesStateDate, string FeesEndDate, string PrintContent, string IsProperty, string strCostIDs, string CorpName, string CommName, string UserCode, string strImage, string strInscribeName, int iFeesDueDateType, int iStartNum, string MeterStartDate, string MeterEndDate, long UseRepID, string strIsComb, string strCompSymbol, decimal deAmount, string RoomState) {
           this.ALLSetPaymentRepNameAsync(strRepName, iCreat, LoginSQLConnStr, strCustID, strRoomID, strCommID, strCorpID, FeesStateDate, FeesEndDate, PrintContent, IsProperty, strCostIDs, CorpName, CommName, UserCode, strImage, strInscribeName, iFeesDueDateType, iStartNum, MeterStartDate, MeterEndDate, UseRepID, strIsComb, strCompSymbol, deAmount, RoomState, null);
       }
       
       /// <remarks/>
       public void ALLSetPaymentRepNameAsync(string strRepName, int iCreat, string LoginSQLConnStr, string strCustID, string strRoomID, string strCommID, string strCorpID, string FeesStateDate, string FeesEndDate, string PrintContent, string IsProperty, string strCostIDs, string CorpName, string CommName, string UserCode, string strImage, string strInscribeName, int iFeesDueDateType, int iStartNum, string MeterStartDate, string MeterEndDate, long UseRepID, string strIsComb, string strCompSymbol, decimal deAmount, string RoomState, object userState) {
           if ((this.ALLSetPaymentRepNameOperationCompleted == null)) {
               this.ALLSetPaymentRepNameOperationCompleted = new System.Threading.SendOrPostCallback(this.OnALLSetPaymentRepNameOperationCompleted);
           }
           this.InvokeAsync("ALLSetPaymentRepName", new object[] {
                       strRepName,
                       iCreat,
                       LoginSQLConnStr,
                       strCustID,
                       strRoomID,
                       strCommID,
                       strCorpID,
                       FeesStateDate,
                       FeesEndDate,
                       PrintContent,
                       IsProperty,
                       strCostIDs,
                       CorpName,
                       CommName,
                       UserCode,
                       null,
                       strImage,
                       strInscribeName,
                       iFeesDueDateType,
                       iStartNum,
                       MeterStartDate,
                       MeterEndDate,
                       UseRepID,
                       strIsComb,
                       strCompSymbol,
                       deAmount,
                       RoomState,
                       null}, this.ALLSetPaymentRepNameOperationCompleted, userState);
       }
       
       private void OnALLSetPaymentRepNameOperationCompleted(object arg) {
           if ((this.ALLSetPaymentRepNameCompleted != null)) {
               System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
               this.ALLSetPaymentRepNameCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
           }
       }
       
       /// <remarks/>
       [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/ALLSetArrearageRepName", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
       public void ALLSetArrearageRepName(int iCreat, string LoginSQLConnStr, string strCustID, string strRoomID, string strCommID, string strCorpID, string FeesStateDate, string PrintContent, string IsProperty, string strCostIDs, string CorpName, string CommName, string UserCode, string strImage, string strInscribeName) {
           this.Invoke("ALLSetArrearageRepName", new object[] {
                       iCreat,
                       LoginSQLConnStr,
                       strCustID,
                       strRoomID,
                       strCommID,
                       strCorpID,
                       FeesStateDate,
                       PrintContent,
                       IsProperty,
                       strCostIDs,
                       CorpName,
                       CommName,
                       UserCode,
                       strImage,
                       strInscribeName});
       }
       
       /// <remarks/>
       public void ALLSetArrearageRepNameAsync(int iCreat, string LoginSQLConnStr, string strCustID, string strRoomID, string strCommID, string strCorpID, string FeesStateDate, string PrintContent, string IsProperty, string strCostIDs, string CorpName, string CommName, string UserCode, string strImage, string strInscribeName) {
           this.ALLSetArrearageRepNameAsync(iCreat, LoginSQLConnStr, strCustID, strRoomID, strCommID, strCorpID, FeesStateDate, PrintContent, IsProperty, strCostIDs, CorpName, CommName, UserCode, strImage, strInscribeName, null);
       }
       
       /// <remarks/>
       public void ALLSetArrearageRepNameAsync(int iCreat, string LoginSQLConnStr, string strCustID, string strRoomID, string strCommID, string strCorpID, string FeesStateDate, string PrintContent, string IsProperty, string strCostIDs, string CorpName, string CommName, string UserCode, string strImage, string strInscribeName, object userState) {
           if ((this.ALLSetArrearageRepNameOperationCompleted == null)) {
               this.ALLSetArrearageRepNameOperationCompleted = new System.Threading.SendOrPostCallback(this.OnALLSetArrearageRepNameOperationCompleted);
           }
           this.InvokeAsync("ALLSetArrearageRepName", new object[] {
                       iCreat,
                       LoginSQLConnStr,
                       strCustID,
                       strRoomID,
                       strCommID,
                       strCorpID,
                       FeesStateDate,
                       PrintContent,
                       IsProperty,
                       strCostIDs,
                       CorpName,
                       CommName,
                       UserCode,
                       strImage,
                       strInscribeName}, this.ALLSetArrearageRepNameOperationCompleted, userState);
       }
       
       private void OnALLSetArrearageRepNameOperationCompleted(object arg) {
           if ((this.ALLSetArrearageRepNameCompleted != null)) {
               System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
               this.ALLSetArrearageRepNameCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
           }
       }
       
       /// <remarks/>
       [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/ALLSetPrecStatementsRepName", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
       public void ALLSetPrecStatementsRepName() {
           this.Invoke("ALLSetPrecStatementsRepName", new object[0]);
       }
       
       /// <remarks/>
       public void ALLSetPrecStatementsRepNameAsync() {
           this.ALLSetPrecStatementsRepNameAsync(null);
       }
       
       /// <remarks/>
       public void ALLSetPrecStatementsRepNameAsync(object userState) {
           if ((this.ALLSetPrecStatementsRepNameOperationCompleted == null)) {
               this.ALLSetPrecStatementsRepNameOperationCompleted = new System.Threading.SendOrPostCallback(this.OnALLSetPrecStatementsRepNameOperationCompleted);
           }
           this.InvokeAsync("ALLSetPrecStatementsRepName", new object[0], this.ALLSetPrecStatementsRepNameOperationCompleted, userState);
       }
       
       private void OnALLSetPrecStatementsRepNameOperationCompleted(object arg) {
           if ((this.ALLSetPrecStatementsRepNameCompleted != null)) {
               System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
               this.ALLSetPrecStatementsRepNameCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
           }
       }
       
       /// <remarks/>
       public new void CancelAsync(object userState) {
           base.CancelAsync(userState);
       }
   }
}
