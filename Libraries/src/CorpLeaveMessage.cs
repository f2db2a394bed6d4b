/*
 * Deletes or pages through company messages for the current login. A delete returns "true" or
 * "false", a search returns EasyUI grid JSON, and any other OpType returns an empty string.
 */
using System;
using System.Data;
using System.Web;
using ELBELIA.DBUtility;
using Model;
using System.Text;
using DapperExtensions;
using System.Transactions;
using Dapper;
using DBComTables;
using BusinessRule;
using System.Linq;
using KernelDev;
using Common;

namespace Libraries
{
    public class CorpLeaveMessage : PubInfo
    {
        #region 公司留言
        /// <summary>
        /// 公司留言
        /// </summary>
        /// <param name="OpType"></param>
        /// <param name="Data"></param>
        /// <returns></returns>
        public override string Operate(string OpType, DataTable Data)
        {
            string strResult = "";
            DataSet aDataSet = new DataSet();
            // The first row is read before the switch, so an empty table throws for every OpType.
            // IID is optional and stays empty when its column is absent.
            DataRow aRow = Data.Rows[0];
            StringBuilder WhereString = new StringBuilder();
            string tableName = "";
            int pageCount, dataCount;
            string strIID = string.Empty;
            if (Data.Columns.Contains("IID"))
            {
                strIID = aRow["IID"].ToString();
            }
            switch (OpType)
            {
                case "delete":
                    try
                    {
                        // This VelneRo is built with its parameterless constructor. Any exception
                        // from the delete becomes "false".
                        VelneRo velneRo = new VelneRo();
                        velneRo.Corp_LeaveMessage_Delete(AppGlobal.StrToLong(strIID));
                        strResult = "true";
                    }
                    catch
                    {
                        strResult = "false";
                    }
                    break;
                case "search":
                    // Search is limited to Bp.LoginCorpID and sorted by SendDate with flag 1. The
                    // page and rows columns must convert to Int32.
                    WhereString.Append(string.Format(" AND CorpID = {0} ", Bp.LoginCorpID));
                    tableName = "Tb_Corp_LeaveMessage";
                    aDataSet = BaseGetData.GetList(AppKDev.AppWebSettings("SQLContionString").ToString(), out pageCount, out dataCount, WhereString.ToString(), Convert.ToInt32(aRow["page"]), Convert.ToInt32(aRow["rows"].ToString()), "SendDate", 1, tableName, "IID");
                    strResult = JSONHelper.ToEasyUiGrid(aDataSet);
                    break;
                default:
                    break;
            }
            return strResult;
        } 
        #endregion
    }
}
