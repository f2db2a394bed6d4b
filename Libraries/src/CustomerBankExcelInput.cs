/*
 * Imports customer bank details from the staging table Tb_HSPR_CustomerBank_tmp and reports how
 * far the import has got. Operate routes by OpType. InputCustBankAll passes today's unjoined rows
 * for the logged-in community to a workInputCustBankNew worker. TakeProgress measures what share
 * of today's rows carry IsJoin=1. Both filter on the same CommID and today's CreateTime string, so
 * a progress poll looks at the batch being imported.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using ELBELIA.DBUtility;

namespace Libraries
{
    public class CustomerBankExcelInput : PubInfo
    {
        private string[] aFieldData = new string[] { "CustName", "PaperCode", "BankName", "BankIDs", "BankAccount" };
        private string[] aFieldText = new string[] { "客户名称", "证件号码", "银行名称", "银行户名", "银行账号" };

  

        /// <summary>
        /// Data needs at least one row because Rows[0] is read before dispatch; an OpType that
        /// matches no case returns an empty string.
        /// </summary>
        public override string Operate(string OpType, DataTable Data)
        {
            string RData = "";
            DataSet ds = new DataSet();
            DataRow DR = Data.Rows[0];
            switch (OpType)
            {
                //全部导入
                case "InputCustBankAll":
                    RData = InputCustBankAll(Data);
                    break;
                case "TakeProgress":
                    RData = TakeProgress(Data);
                    break;
            }
            return RData;

        }
        private string TakeProgress(DataTable Data)
        {
            int commId = AppGlobal.StrToInt(Bp.LoginCommID);
            // Example: 3 joined out of 8 rows today gives 3.00/8.00*100 = 37.50; with no rows
            // today NULLIF makes the divisor NULL and ISNULL turns the result into 0.
            string strSql = @"select   ISNULL(CAST((
                              (select CAST(COUNT(*) as decimal(18,2)) from Tb_HSPR_CustomerBank_tmp where CommID="+commId+" and CreateTime='"+DateTime.Now.ToString("yyyy-MM-dd")+"' and IsJoin=1)/NULLIF((select CAST(COUNT(*) as decimal(18,2)) from Tb_HSPR_CustomerBank_tmp where CommID=" + commId + " and CreateTime='" + DateTime.Now.ToString("yyyy-MM-dd") + "'),0)*100)as  decimal(18,2)),0) as Curr,'导入完成:' as MessageInfo";
            DataTable temp = new DbHelperSQLP(Bp.LoginSQLConnStr).Query(strSql).Tables[0];
            return JSONHelper.FromDataTable(temp);
        }

        private string InputCustBankAll(DataTable Data)
        {
            DataRow DR = Data.Rows[0];
            string StartNum = "";
            
            if (Data.Columns.Contains("StartNum")) StartNum = DR["StartNum"].ToString();

            // The IsJoin=0 filter keeps rows already joined out of this run.
            DataSet myDataSet = new DbHelperSQLP(Bp.LoginSQLConnStr).Query("select * from Tb_HSPR_CustomerBank_tmp where CommID=" + AppGlobal.StrToInt(Bp.LoginCommID) + " and CreateTime='" + DateTime.Now.ToString("yyyy-MM-dd") + "' and IsJoin=0");


            workInputCustBankNew oWork = new workInputCustBankNew();
            oWork.myDataSet = myDataSet;
            oWork.SQLConnStr = Bp.LoginSQLConnStr;
            oWork.iCommID = AppGlobal.StrToInt(Bp.LoginCommID);
            oWork.iStartNum = AppGlobal.StrToInt(StartNum);

            // Equals the five entries of aFieldData.
            oWork.MinCount = 5;

            oWork.RightItems = aFieldData;	//全部验证字段正确性
            oWork.ListItems = aFieldData;	//显示数据字段

            oWork.dowork();


            // The reply is a flag and a message joined by a pipe; any state other than
            // BgWorkState.完成 yields the false form.
            if (oWork.State == BgWorkState.完成)
                return "true|操作成功";
            else
                return "false|操作失败";

        }

    }
}
