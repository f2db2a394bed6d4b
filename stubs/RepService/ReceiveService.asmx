<%@ WebService Language="C#" Class="RepServiceStandIn.ReceiveService" %>
// Stands in for the report web service (ReceiveService) that the program calls to prepare receipts
// and notices for printing; that host is not on these machines. It answers the SOAP calls the
// program makes (Libraries.ReceiveService: SetRepName, ALLSetPaymentRepName, ALLSetArrearageRepName)
// and writes each call with its values to App_Data/calls.log; it renders no report.
using System;
using System.IO;
using System.Web;
using System.Web.Services;

namespace RepServiceStandIn
{
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(Name = "ReceiveServiceSoap", Namespace = "http://tempuri.org/")]
    public class ReceiveService : WebService
    {
        private static readonly object Gate = new object();

        private void Log(string method, params object[] values)
        {
            string dir = HttpContext.Current.Server.MapPath("~/App_Data");
            Directory.CreateDirectory(dir);
            string line = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\t" + method + "\t" + string.Join("\t", values);
            lock (Gate)
            {
                File.AppendAllText(Path.Combine(dir, "calls.log"), line + Environment.NewLine);
            }
        }

        [WebMethod]
        public void SetRepName(string LoginSQLConnStr, string LoginCorpRegionCode, string LoginCommID, string LoginUserCode, string strRepName, string strReceID, string strRepType, string strIsComb, string strReceiptType)
        {
            Log("SetRepName", LoginCorpRegionCode, LoginCommID, LoginUserCode, strRepName, strReceID, strRepType, strIsComb, strReceiptType);
        }

        [WebMethod]
        public void ALLSetPaymentRepName(string strRepName, int iCreat, string LoginSQLConnStr, string strCustID, string strRoomID, string strCommID, string strCorpID, string FeesStateDate, string FeesEndDate, string PrintContent, string IsProperty, string strCostIDs, string CorpName, string CommName, string UserCode, string UserName, string strImage, string strInscribeName, int iFeesDueDateType, int iStartNum, string MeterStartDate, string MeterEndDate, long UseRepID, string strIsComb, string strCompSymbol, decimal deAmount, string RoomState, string OrderDate)
        {
            Log("ALLSetPaymentRepName", strRepName, iCreat, strCustID, strRoomID, strCommID, strCorpID, FeesStateDate, FeesEndDate, strCostIDs, UserCode, UseRepID, deAmount, RoomState, OrderDate);
        }

        [WebMethod]
        public void ALLSetArrearageRepName(int iCreat, string LoginSQLConnStr, string strCustID, string strRoomID, string strCommID, string strCorpID, string FeesStateDate, string PrintContent, string IsProperty, string strCostIDs, string CorpName, string CommName, string UserCode, string strImage, string strInscribeName)
        {
            Log("ALLSetArrearageRepName", iCreat, strCustID, strRoomID, strCommID, strCorpID, FeesStateDate, strCostIDs, UserCode);
        }
    }
}
