/*
 * Handles the surplus screens: Operate reads the first request row up front, sends the two
 * searches to private methods, and handles the clear and delete requests inline, reporting those
 * as "true|message" or "false|message". FeesSurplusSearch can first call
 * HSPR_FeesSurplusSearch_InsUpdate with the search filters, then pages the rows
 * view_HSPR_FeesSurplusSearch_Filter holds for the current CommID and UserCode; the select-all
 * clear reads that same view with the same condition. Clearing passes each chosen IID to
 * HSPR_FeesSurplusSearch_UpdateIsClear and then calls HSPR_FeesSurplusChange_InsUpdate once with
 * the community, user and memo.
 */
using System;
using System.Text;
using System.Data;
using BusinessRule;
using DBComTables.Charges;

namespace Libraries
{
    /// <summary>
    /// 剩余款
    /// </summary>
    public class FeesSurplus : PubInfo
    {
        #region //主函数 Operate
        /// <summary>
        /// 执行数据库操作
        /// </summary>
        /// <param name="OpType">操作类型</param>
        /// <param name="Data">数据参数</param>
        /// <returns>返回操作后的结果</returns>
        public override string Operate(string OpType, DataTable Data)
        {
            string result = "";
            EasyUiTree Tree = new EasyUiTree();
            DataSet ds = new DataSet();
            string tableName;
            #region 参数获取
           

            // Rows[0] is read before the switch, so every OpType, the searches included, needs at
            // least one request row or the call throws before dispatch.
            DataRow dr = Data.Rows[0];
            StringBuilder strWhere = new StringBuilder();

            #endregion
            switch (OpType)
            {
                case "FeesSurplusChangeSearch"://查询编辑清除记录
                    result = FeesSurplusChangeSearch(Data);
                    break;
                case "FeesSurplusSearch":
                    result = FeesSurplusSearch(Data);
                    break;
                case "FeesSurplusChangeInsUpdate":
                    #region 剩余款清除
                    try
                    {
                        //获取找劈中所有的业主记录

                        DataTable dtAllData = new DataTable();

                        // IsSelectAll "1" takes the rows of the current CommID and UserCode from
                        // the same view FeesSurplusSearch pages, as page 1 with size 9999;
                        // otherwise the chosen rows arrive as JSON in AllData. A missing column
                        // throws and lands in the catch, reporting failure.
                        if (dr["IsSelectAll"].ToString() == "1")
                        {
                            strWhere.Append(" and CommID = " + AppGlobal.StrToInt(Bp.LoginCommID) + " ");

                            strWhere.Append(" and UserCode = '" + Bp.LoginUserCode + "' ");
                            int pageCount, recordCount;
                            tableName = "view_HSPR_FeesSurplusSearch_Filter";
                            ds = BaseGetData.GetList(Bp.ContionString_Burst_Charge_Main, out pageCount, out recordCount, strWhere.ToString(), 1, 9999, "IID", 1, tableName, "IID");
                            dtAllData = ds.Tables[0];

                        }
                        else
                        {
                            dtAllData = JSONHelper.JsonToDataTable(dr["AllData"].ToString());
                        }

                        // An empty selection writes nothing and reports failure, so no change
                        // record is written without rows.
                        if (dtAllData.Rows.Count > 0)
                        {
                            // Each IID is sent with 1 in its own call; nothing here undoes earlier
                            // calls if a later one throws, and the catch then reports failure.
                            foreach (DataRow DataRow in dtAllData.Rows)
                            {
                                new VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesSurplusSearch_UpdateIsClear(AppGlobal.StrToLong(DataRow["IID"].ToString()), 1);
                            }
                            // Runs once per clear, after every row has been passed, carrying the
                            // memo from the request.
                            new VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesSurplusChange_InsUpdate(
                               AppGlobal.StrToInt(Bp.LoginCommID),
                               Bp.LoginUserCode,
                               dr["ChangeMemo"].ToString());

                            result = "true|清除成功!";
                        }
                        else
                        {
                            result = "false|清除失败!";
                        }
                    }
                    catch
                    {
                        result = "false|清除失败!";
                    }
                    #endregion
                    break;
                case "delete":
                    #region 删除编辑清除记录
                    string ChangeID = "";
                    try
                    {
                        // Without a ChangeID column the empty string goes through
                        // AppGlobal.StrToLong and the result is passed on with the current user
                        // code.
                        if (Data.Columns.Contains("ChangeID"))
                        {
                            ChangeID = dr["ChangeID"].ToString();
                        }
                        new VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesSurplusChange_Delete(AppGlobal.StrToLong(ChangeID), Bp.LoginUserCode);

                        result = "true|删除成功!";
                    }
                    catch
                    {
                        result = "false|清除失败!";
                    }
                    #endregion
                    break;
               
                
            }
            
            
            return result;
            
        }
        /// <summary>
        /// Pages view_HSPR_FeesSurplusChange_Filter for the logged-in community, keyed and sorted
        /// on ChangeID; each filter applies only when its column is present and holds a value, and
        /// the finished condition is stored on Bp.LoginExcelSQL.
        /// </summary>
        private string FeesSurplusChangeSearch(DataTable Data)
        {
            int pageCount, recordCount;
            DataRow dr = Data.Rows[0];

            string sqlCondition = string.Empty;
            sqlCondition += "  and CommID = " + Bp.LoginCommID + " ";

            string custTypeID = "";//类型ID
            if (Data.Columns.Contains("CustTypeID"))
            {
                custTypeID = dr["CustTypeID"].ToString();//类型ID
            }
            string changeType = "";//清除类型
            if (Data.Columns.Contains("ChangeType"))
            {
                changeType = dr["ChangeType"].ToString();//清除类型
            }

            string custID = "";//业主名称
            if (Data.Columns.Contains("CustID"))
            {
                custID = dr["CustID"].ToString();
            }
            string editBeginDate = "";//清除日期开始
            if (Data.Columns.Contains("EditBeginDate"))
            {
                editBeginDate = dr["EditBeginDate"].ToString();//清除日期开始
            }
            string editEndDate = "";//清除日期结束
            if (Data.Columns.Contains("EditEndDate"))
            {
                editEndDate = dr["EditEndDate"].ToString();//清除日期结束
            }
            string userName = "";//用户名称
            if (Data.Columns.Contains("UserName"))
            {
                userName = dr["UserName"].ToString();//用户名称
            }

            // A customer type that converts to 0 is treated as no filter, so 0 cannot select a
            // type.
            if (AppGlobal.StrToLong(custTypeID.ToString()) != 0)
            {
                sqlCondition = sqlCondition + " and CustTypeID = " + AppGlobal.StrToLong(custTypeID.ToString()) + " ";
            }
            if (custID.ToString() != "")
            {
                sqlCondition = sqlCondition + " And CustID = " + AppGlobal.StrToLong(custID.ToString()) + " ";
            }
            // The clear type is matched against the IsDelete column.
            if (changeType.ToString() != "")
            {
                sqlCondition = sqlCondition + " and IsDelete = " + AppGlobal.StrToInt(changeType.ToString()) + " ";
            }
            // Quotes in the dates are doubled and the days are widened to 00:00:00 and 23:59:59; a
            // record matches when either ChangeDate or DelDate falls inside the range.
            string startDate = editBeginDate.Replace("'", "''") + " 00:00:00";
            string endDate = editEndDate.Replace("'", "''") + " 23:59:59";
            if ((editBeginDate != "") && (editEndDate != ""))
            {
                sqlCondition = sqlCondition + " And (ChangeDate between '" + startDate + "' and '" + endDate + "' or DelDate between '" + startDate + "' and '" + endDate + "' ) ";
            }
            if (userName.ToString().Trim() != "")
            {
                sqlCondition = sqlCondition + " and UserName like '%" + AppGlobal.ChkStr(userName.ToString().Trim()) + "%' ";
            }
            //登录参数
            Bp.LoginExcelSQL = sqlCondition;
            string tableName = "view_HSPR_FeesSurplusChange_Filter";
            DataSet ds = BaseGetData.GetList(Bp.ContionString_Burst_Charge_Main, out pageCount, out recordCount, sqlCondition.ToString(), Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "ChangeID", 1, tableName, "ChangeID");
            return JSONHelper.ToEasyUiGrid(ds);
        }
        /// <summary>
        /// Pages the view rows for the current CommID and UserCode. When IsSearch is "1", the
        /// customer type, customer, live type and clear status are first passed to
        /// HSPR_FeesSurplusSearch_InsUpdate; they are not part of the SQL condition, so they reach
        /// the grid only through that call.
        /// </summary>
        private string FeesSurplusSearch(DataTable Data)
        {
            int pageCount, recordCount;

            DataRow dr = Data.Rows[0];

            string strLiveType = "";//居住类型
            string strIsDelete = "";//清除状态
            string strCustType = "";
            string strCustID = "";

            if (Data.Columns.Contains("LiveType"))
            {
                strLiveType = dr["LiveType"].ToString();//居住类型
            }
            if (Data.Columns.Contains("IsDelete"))
            {
                strIsDelete = dr["IsDelete"].ToString();//清除状态
            }

            if (Data.Columns.Contains("CustTypeID"))
            {
                strCustType = dr["CustTypeID"].ToString();
            }
            if (Data.Columns.Contains("CustID"))
            {
                strCustID = dr["CustID"].ToString();
            }


            int liveType = AppGlobal.StrToInt(strLiveType.ToString());
            int isDelete = AppGlobal.StrToInt(strIsDelete.ToString());

            long custTypeId = AppGlobal.StrToLong(strCustType.ToString());
            long custId = AppGlobal.StrToLong(strCustID.ToString());
            



            string IsSearch = "";
            if (Data.Columns.Contains("IsSearch"))
            {
                IsSearch = dr["IsSearch"].ToString();//时候为点击查询
            }


            if (IsSearch == "1")
            {
                new VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesSurplusSearch_InsUpdate(AppGlobal.StrToInt(Bp.LoginCommID), Bp.LoginUserCode, custTypeId, custId, liveType, isDelete);
            }
            string sqlCondition = " and CommID = " + AppGlobal.StrToInt(Bp.LoginCommID).ToString() + " ";
            sqlCondition = sqlCondition + " and UserCode = '" + Bp.LoginUserCode + "' ";
            // IsSearch "-1" replaces the whole condition with 1 < 0, which no row satisfies, so
            // the grid comes back empty without the CommID or UserCode filter.
            if (IsSearch == "-1")
            {
                sqlCondition = " and 1 <0 ";
            }
           

            string tableName = "view_HSPR_FeesSurplusSearch_Filter";

            // Keyed and sorted on IID, the same column the clear branch reads from each selected
            // row.
            DataSet ds = BaseGetData.GetList(Bp.ContionString_Burst_Charge_Main, out pageCount, out recordCount, sqlCondition.ToString(), Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "IID", 1, tableName, "IID");
            return JSONHelper.ToEasyUiGrid(ds); ;
        }
        #endregion
       
    }
}
