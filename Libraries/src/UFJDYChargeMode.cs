/*
 * Manages charge-mode records scoped to a community and an organisation code. These are keyed by a
 * numeric IID rather than FNumber, and they use the LoginSQLConnStr database. Operate first
 * resolves CommID and ContionString into fields, then parses IID, then branches on OpType. List
 * reads both fields, so it must run after that setup. Add and List take the organisation code from
 * the login, not from the request, so rows are always filtered and stamped with the caller's
 * organisation.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using Common;
using BusinessRule;
using System.Collections.Generic;

namespace Libraries
{
    public class UFJDYChargeMode : PubInfo
    {
        private BasePage Bp = new BasePage();//实例化页面访问服务器
        private string ContionString = "";
        /// <summary>
        /// Holds the CommID resolved by the most recent Operate call. List reads this field, not
        /// the request.
        /// </summary>
        private int CommID = 0;//社区账套内码

        /// <summary>
        /// 根据不同功能选项得到相应的json字符串
        /// </summary>
        /// <param name="OpType">功能选项</param>
        /// <param name="Data">作为条件的json数据</param>
        /// <returns></returns>
        public override string Operate(string OpType, DataTable Data)
        {
            string rval = "";//json返回值
            EasyUiTree et = new EasyUiTree();
            DataSet ds = new DataSet();
            DataRow dr = Data.Rows[0];//条件行
            StringBuilder sb = new StringBuilder();

            string CommID0 = ""; if (Data.Columns.Contains("CommID") == true) { CommID0 = dr["CommID"].ToString(); }
            this.CommID = AppGlobal.StrToInt(CommID0);
            // A CommID in the request takes priority. When it converts to 0, the login CommID is
            // used instead.
            if(this.CommID == 0){ this.CommID = AppGlobal.StrToInt(Bp.LoginCommID); }

            this.ContionString = Bp.LoginSQLConnStr;

            string Num0 = ""; if (Data.Columns.Contains("IID") == true) { Num0 = dr["IID"].ToString(); }
            long IID = AppGlobal.StrToLong(Num0);
            switch (OpType)
            {
                case "List":  //主列表
                    rval = List(Data);
                    break;
                case "delete":
                    // Only a positive IID is deleted. Zero or a negative value gives the failure
                    // message, and a delete error is not caught.
                    if (IID>0)
                    {
                        new VelneRo(this.ContionString).UFJDYVoucher_ChargeMode_Delete(IID);
                        rval = "true|删除成功";
                    }
                    else { rval = "false|没有要删除的数据!"; }
                    break;
                case "add":
                    try
                    {
                        string OrganCode = Bp.LoginOrganCorp;
                        string ChargeModeCode = ""; if (Data.Columns.Contains("ChargeModeCode") == true) { ChargeModeCode = dr["ChargeModeCode"].ToString(); }
                        string ChargeModeName = ""; if (Data.Columns.Contains("ChargeModeName") == true) { ChargeModeName = dr["ChargeModeName"].ToString(); }

                        // IID is passed exactly as parsed, so the insert is attempted even when
                        // IID is 0. Any exception comes back as "false".
                        new VelneRo(this.ContionString).UFJDYVoucher_ChargeMode_Insert(IID, OrganCode, this.CommID, ChargeModeCode, ChargeModeName);
                        rval = "true";
                    }
                    catch { rval = "false"; }
                    break;
            }
            return rval;
        }

        //获得列表
        private string List(DataTable Data)
        {
            int page1 = 0;
            int totalrows = 0;
            DataRow dr = Data.Rows[0];

            string ChargeModeCode = "";
            if (Data.Columns.Contains("ChargeModeCode") == true) { ChargeModeCode = dr["ChargeModeCode"].ToString(); }

            string ChargeModeName = "";
            if (Data.Columns.Contains("ChargeModeName") == true) { ChargeModeName = dr["ChargeModeName"].ToString(); }

            string str = " ";
            // A null login organisation code becomes empty, and quotes are doubled so it can sit
            // inside a SQL literal.
            string OrganCode = (Bp.LoginOrganCorp ?? "").Replace("'", "''");
            int CommID = this.CommID;
            if (CommID > 0)
            {
                // With CommID 12 and organisation code X, this adds " and isnull(CommID,0) = 12
                // and isnull(OrganCode,'') = 'X' ".
                str = str + " and isnull(CommID,0) = "+ CommID.ToString() +" and isnull(OrganCode,'') = '"+ OrganCode +"' ";
            }
            else
            {
                // Reached only when CommID is still 0 after the login fallback. It then matches
                // rows stored with CommID 0 for the same organisation.
                str = str + " and CommID = 0 and isnull(OrganCode,'') = '" + OrganCode + "' ";
            }

            if (ChargeModeCode.ToString().Trim() != "") { str = str + " And ChargeModeCode like '%" + AppGlobal.ToWildcard(ChargeModeCode.ToString().Trim().Replace("'", "''")) + "%'"; }
            // Code and name searches are contains matches joined with And, and they apply on top
            // of the community and organisation scope.
            if (ChargeModeName.ToString().Trim() != "") { str = str + " And ChargeModeName like '%" + AppGlobal.ToWildcard(ChargeModeName.ToString().Trim().Replace("'", "''")) + "%'"; }
            // The query is paged over the charge-mode view by IID. The page and rows values must
            // be integers, or Convert.ToInt32 throws.
            DataSet ds = BaseGetData.GetList(ContionString, out page1, out totalrows, str.ToString(), Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "IID", 0, "view_UFJDYVoucher_ChargeMode_Filter", "IID");
            string rval = JSONHelper.ToEasyUiGrid(ds);
            return rval;
        }
    }
}
