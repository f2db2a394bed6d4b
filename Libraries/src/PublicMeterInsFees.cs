/*
 * Posts public meter share amounts to fees as a tracked job and sets the paid flag on share
 * records. Operate sends four request types to their handlers. StartTask creates or resets the
 * user's Tb_Task row for this task name and then has ExecuteStat build an exec statement for
 * Proc_HSPR_PublicMeterShare_Calc's sibling Proc_HSPR_PublicMeterShare_InsFees, which it passes to
 * Proc_Job_Begin; TakeProgress reads the row back and closes the job once Curr is 100. SetShareIDs
 * updates the flag for listed share IDs one by one, while SetShareIDAll builds a filter from the
 * request and updates every matching record in one call.
 */
using System;
using System.Web;
using System.Data;
using System.Web.SessionState;
using ELBELIA.Model;
using BusinessRule;
using System.Web.UI;
using Dapper;
using DapperExtensions;
using System.Data.SqlClient;
using System.Linq;
using ELBELIA.Model.Task;
using ELBELIA.DBUtility;
using System.Text;

namespace Libraries
{
    /// <summary>
    /// 公区表分摊人账
    /// </summary>
    public class PublicMeterInsFees : PubInfo
    {
        /// <summary>
        /// Unknown OpType values return an empty string. Data must hold at least one row, because
        /// Rows[0] throws on an empty table before the switch is reached.
        /// </summary>
        public override string Operate(string OpType, DataTable Data)
        {
            string iRet = "";
            EasyUiTree EasyuiData = new EasyUiTree();
            DataSet myDataSet = new DataSet();

            DataRow drSet = Data.Rows[0];

            StringBuilder sb = new StringBuilder();


            switch (OpType)
            {
                case "StartTask"://任务开始
                    iRet = StartTask(Data);
                    break;
                case "TakeProgress"://获取任务状态
                    iRet = TakeProgress(Data);
                    break;
                case "SetShareIDs"://设置选中户入账标记
                    iRet = SetShareIDs(Data);
                    break;
                case "SetShareIDAll"://设置全部户入账记标记
                    iRet = SetShareIDAll(Data);
                    break;
            }

            return iRet;
        }


        /// <summary>
        /// 设置选中户的入账标记
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>

        private string SetShareIDs(DataTable Data)
        {

            DataRow drSet = Data.Rows[0];

            // A missing column and an empty value both leave the string empty, which the check
            // below treats as nothing to do.
            string ShareIDs = "";
            string IsPay = "";
            if (Data.Columns.Contains("ShareIDs"))
            {
                if (!string.IsNullOrEmpty(drSet["ShareIDs"].ToString()))
                {
                    ShareIDs = drSet["ShareIDs"].ToString();
                }
            }
            if (Data.Columns.Contains("IsPay"))
            {
                if (!string.IsNullOrEmpty(drSet["IsPay"].ToString()))
                {
                    IsPay = drSet["IsPay"].ToString();
                }
            }

            int nIsPay = AppGlobal.StrToInt(IsPay);
            // Nothing is updated unless both ShareIDs and IsPay are given. With ShareIDs "3,7" and
            // IsPay "1", UpdateIsPay runs twice, for share 3 and then share 7, each with a new
            // VelneRo; a repeated ID is simply updated again.
            if (ShareIDs != "" && IsPay != "")
            {
                string[] rows = ShareIDs.Split(',');
                foreach (string rowID in rows)
                {
                    long nShareID = AppGlobal.StrToLong(rowID);
                    new VelneRo(this.Bp.ContionString_Burst_Charge_Main).HSPR_PublicMeterShare_UpdateIsPay(nShareID, nIsPay);
                }
            }

            // Returns an empty string whether or not any update ran.
            return "";
        }

        /// <summary>
        /// 按照关键字设置全部户的入账标记
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string SetShareIDAll(DataTable Data)
        {

            DataRow drSet = Data.Rows[0];

            string IsPay = "";

            if (Data.Columns.Contains("IsPay"))
            {
                if (!string.IsNullOrEmpty(drSet["IsPay"].ToString()))
                {
                    IsPay = drSet["IsPay"].ToString();
                }
            }

            // An absent IsPay column leaves IsPay empty and passes StrToInt's result for "" as the
            // flag.
            int nIsPay = AppGlobal.StrToInt(IsPay);

            // The filter always starts with the login community, then each optional value is added
            // only when non-empty, after going through StrToLong or StrToInt.
            string whereString = "  and CommID = " + AppGlobal.StrToInt(this.Bp.LoginCommID).ToString();

            string RoomID = "";
            if (Data.Columns.Contains("RoomID"))
            {
                RoomID = drSet["RoomID"].ToString();
            }
            if (RoomID.ToString() != "")
            {
                whereString += " And RoomID = " + AppGlobal.StrToLong(RoomID.ToString()).ToString() + " ";
            }

            string CustID = "";
            if (Data.Columns.Contains("CustID"))
            {
                CustID = drSet["CustID"].ToString();
            }
            if (CustID.ToString() != "")
            {
                whereString += " And CustID = " + AppGlobal.StrToLong(CustID.ToString()).ToString() + " ";
            }

            string MeterID = "";
            if (Data.Columns.Contains("MeterID"))
            {
                MeterID = drSet["MeterID"].ToString();
            }

            // When a CalcMeterID column exists its value replaces MeterID, even when it is empty,
            // which then drops the meter filter.
            if (Data.Columns.Contains("CalcMeterID"))
            {
                MeterID = drSet["CalcMeterID"].ToString();
            }
            if (MeterID.ToString() != "")
            {
                whereString += " And MeterID = " + AppGlobal.StrToLong(MeterID.ToString()).ToString() + " ";
            }

            string CreYear = "";
            if (Data.Columns.Contains("CreYear"))
            {
                CreYear = drSet["CreYear"].ToString();
            }
            if (CreYear.ToString() != "")
            {
                whereString += " and CreYear = " + AppGlobal.StrToInt(CreYear.ToString()).ToString() + " ";
            }
            string CreMonth = "";
            if (Data.Columns.Contains("CreMonth"))
            {
                CreMonth = drSet["CreMonth"].ToString();
            }
            if (CreMonth.ToString() != "")
            {
                whereString += " and CreMonth = " + AppGlobal.StrToInt(CreMonth.ToString()).ToString() + " ";
            }
            string iIsCustFee = "";
            if (Data.Columns.Contains("hiIsCustFee"))
            {
                iIsCustFee = drSet["hiIsCustFee"].ToString();
            }
            // Only the exact text "1" in hiIsCustFee limits the update to records with a customer,
            // via CustID > 0.
            if (iIsCustFee.ToString() == "1")
            {
                whereString += " and CustID > 0 ";
            }

            // With CommID 8, RoomID "15" and CreMonth "5", the filter passed here is " and CommID
            // = 8 And RoomID = 15 and CreMonth = 5 ", applied together with the IsPay value.
            new VelneRo(this.Bp.ContionString_Burst_Charge_Main).HSPR_PublicMeterShare_UpdateAllIsPay(whereString, nIsPay);

            return "true";
        }

        /// <summary>
        /// 获取当前任务取得进度
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string TakeProgress(DataTable Data)
        {
            DataRow drSet = Data.Rows[0];

            Tb_Task model = new Tb_Task();

            model.Id = Guid.NewGuid().ToString();
            model.UserCode = this.Bp.LoginUserCode.ToString();
            model.StartDate = DateTime.Now;
            model.TaskName = "公区表分摊入账";


            string strSqlDbType = this.Bp.ContionString_Burst_Charge_Main;

            IDbConnection db = new SqlConnection(strSqlDbType);

            // Looks up the row for this user and this task name; the name differs from the
            // calculation task, so both jobs keep separate rows.
            string sqlText = "SELECT  * FROM Tb_Task WHERE UserCode='" + model.UserCode.ToString().Replace("'", "''") + "' AND TaskName='" + model.TaskName.ToString() + "'";

            DataTable dt = new DbHelperSQLP(this.Bp.ContionString_Burst_Charge_Main).Query(sqlText).Tables[0];

            if (dt.Rows.Count > 0)
            {
                // At Curr 100 the job named user code + "_" + task name is ended and the row is
                // marked IsComplete = 1; otherwise the row is only returned.
                if (AppGlobal.StrToInt(dt.Rows[0]["Curr"].ToString()) == 100)
                {
                    using (IDbConnection conn = new SqlConnection(this.Bp.ContionString_Burst_Charge_Main))
                    {
                        string JobName = this.Bp.LoginUserCode+"_公区表分摊入账";
                        var dy = new DynamicParameters();
                        dy.Add("@UserCode", this.Bp.LoginUserCode);                    
                      
                        dy.Add("@JobName", JobName);
                        conn.Execute("Proc_Job_End", dy, null, 120, System.Data.CommandType.StoredProcedure);
                    }

                    String strwhere = "SELECT * FROM [Tb_Task] A WHERE Id=@Id";
                    Tb_Task ta = db.Query<Tb_Task>(strwhere, new { Id = dt.Rows[0]["Id"].ToString() }).SingleOrDefault();
                    ta.IsComplete = 1;

                    db.Update(ta);
                }
            }

            


            // The caller gets every matching row as JSON, finished or not, and reads progress from
            // it.
            return JSONHelper.FromDataTable(dt);
        }


        /// <summary>
        /// 启动任务
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string StartTask(DataTable Data)
        {
            BasePage bp = new BasePage();
            DataRow drSet = Data.Rows[0];

            //记录当前的操作
            Tb_Task model = new Tb_Task();

            model.Id = Guid.NewGuid().ToString();
            model.UserCode = bp.LoginUserCode.ToString();
            model.StartDate = DateTime.Now;
            model.TaskName = "公区表分摊入账";

            model.MessageInfo = "初始化报表";
            model.SqlEx = "";
            model.Amount = 100;
            model.Curr = 0;

           

            string strSqlDbType = bp.ContionString_Burst_Charge_Main;

            IDbConnection db = new SqlConnection(strSqlDbType);

            string ret = "true";

            string sqlText = "SELECT  * FROM Tb_Task WHERE UserCode='" + model.UserCode.ToString().Replace("'", "''") + "' AND TaskName='" + model.TaskName.ToString() + "'";

            DataTable dt = new DbHelperSQLP(bp.ContionString_Burst_Charge_Main).Query(sqlText).Tables[0];

            // First run inserts the model with Curr 0 and Amount 100; later runs reset the
            // existing row so a finished earlier run is not reported again. Either way the result
            // is "true".
            if (!(dt.Rows.Count > 0))
            {
                db.Insert(model);
                ret = "true";
            }
            else
            {
                String strwhere = "SELECT * FROM [Tb_Task] A WHERE Id=@Id";
                Tb_Task ta = db.Query<Tb_Task>(strwhere, new { Id = dt.Rows[0]["Id"].ToString() }).SingleOrDefault();
                ta.Curr = 0;
                ta.IsComplete = 0;
                ta.MessageInfo = "初始化报表";
                db.Update(ta);

            }


            // Runs after the row reset so a progress poll made right after StartTask sees Curr 0.
            ExecuteStat(Data);

            return ret;
        }


        /// <summary>
        /// 执行统计的SQL分摊及入账
        /// </summary>
        /// <param name="Data"></param>
        private void ExecuteStat(DataTable Data)
        {
            DataRow drSet = Data.Rows[0];
            string CommID = AppGlobal.StrToInt(this.Bp.LoginCommID).ToString();
            string UserCode = this.Bp.LoginUserCode;


            // Every filter defaults to 0 and keeps it when its column is missing or empty, so the
            // procedure receives 0 for each value not supplied.
            long CustID = 0;
            long RoomID = 0;
            long MeterID = 0;
            int CreYear = 0;
            int CreMonth = 0;

            string strValue = "";
            if (Data.Columns.Contains("CustID"))
            {
                strValue = drSet["CustID"].ToString();
            }

            if (strValue.ToString() != "")
            {
                CustID = AppGlobal.StrToLong(strValue.ToString());
            }


            strValue = "";
            if (Data.Columns.Contains("RoomID"))
            {
                strValue = drSet["RoomID"].ToString();
            }

            if (strValue.ToString() != "")
            {
                RoomID = AppGlobal.StrToLong(strValue.ToString());
            }


            strValue = "";
            if (Data.Columns.Contains("CreYear"))
            {
                strValue = drSet["CreYear"].ToString();
            }

            if (strValue.ToString() != "")
            {
                CreYear = AppGlobal.StrToInt(strValue.ToString());
            }

            strValue = "";
            if (Data.Columns.Contains("CreMonth"))
            {
                strValue = drSet["CreMonth"].ToString();
            }

            if (strValue.ToString() != "")
            {
                CreMonth = AppGlobal.StrToInt(strValue.ToString());
            }


            // MeterID skips the empty check the other values use and goes straight through
            // StrToLong.
            if (Data.Columns.Contains("MeterID"))
            {
                MeterID = AppGlobal.StrToLong(drSet["MeterID"].ToString());
            }

            string strSqlDbType = Bp.ContionString_Burst_Charge_Main;

            // The procedure call is spliced into one exec string, since Proc_Job_Begin takes it as
            // @ExecuteSQL; numbers are formatted from parsed values and the user code has its
            // quotes doubled.
            string sprocName = "exec Proc_HSPR_PublicMeterShare_InsFees @CommID=" + CommID + ",@UserCode='" + (UserCode ?? "").Replace("'", "''") + "',@CustID=" + CustID.ToString() + ",@RoomID=" + RoomID.ToString() + ",@MeterID=" + MeterID.ToString() + ",@CreYear=" + CreYear.ToString() + ",@CreMonth=" + CreMonth.ToString();


            using (IDbConnection conn = new SqlConnection(this.Bp.ContionString_Burst_Charge_Main))
            {
                var dy = new DynamicParameters();
                string strSQL = sprocName;                
                dy = new DynamicParameters();
                dy.Add("@UserCode", this.Bp.LoginUserCode);
                dy.Add("@ReportName", "公区表分摊入账");
                dy.Add("@ExecuteSQL", strSQL);
                // Proc_Job_Begin receives the user code, the report name matching the Tb_Task name
                // and the exec text, with a 120-second timeout.
                conn.Execute("Proc_Job_Begin", dy, null, 120, System.Data.CommandType.StoredProcedure);

            }




        }

        public PublicMeterInsFees()
        {

        }



    }



}
