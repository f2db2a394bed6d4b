/*
 * Assigns arrears subcategories to customer rooms, either in bulk by filter or one at a time by
 * ID. GetSQL turns optional columns of the first row into a WHERE fragment scoped to
 * Bp.LoginCommID. The search pages HSPR_CustomerRoomLive_CutPage with that fragment, and CheckAll
 * and UncheckAll pass the same fragment to HSPR_Customer_UpdateArrearsAll. CheckSetting and
 * UncheckSetting split a pipe-separated ID list and update each entry with its own call. Unsetting
 * writes subcategory 0 on both the bulk and the single path.
 */
using System;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using System.Data;
using DBComTables.House;
using ELBELIA.Model.HSPR;
using BusinessRule;

namespace Libraries
{
    /// <summary>
    ///     根据欠费明细设置欠费子类 
    /// </summary>
    public class ArrearsSubSetting : PubInfo
    {
        /// <summary>
        /// 根据欠费明细设置欠费子类汇总
        /// </summary>
        /// <param name="OpType"></param>
        /// <param name="Data"></param>
        /// <returns></returns>
        public override string Operate(string OpType, DataTable Data)
        {
            string Result = string.Empty;
            DataRow Row = Data.Rows[0];
            switch (OpType)
            {
                case "ArrearsSubSettingSearch":
                    Result = ArrearsSubSettingSearch(Data);
                    break;

                case "CheckAll": //全部设置
                    // The bulk set touches every row the fragment matches. This is the same filter
                    // the search uses, so a grid and a bulk update built from the same row cover
                    // the same rooms.
                    string strSQL = GetSQL(Data);
                    DataRow Rows = Data.Rows[0];
                    try
                    {
                        new VelneRo(Bp.ContionString_Burst_Charge_Main)
                            .HSPR_Customer_UpdateArrearsAll(strSQL, AppGlobal.StrToLong(Rows["ArrearsSubID"].ToString()));
                        Result = "true";
                    }
                    catch
                    {
                        Result = "false";
                    }
                    break;

                case "UncheckAll": //全部反设置
                    string strSQL1 = GetSQL(Data);
                    try
                    {
                        // A subcategory of 0 clears the assignment for every matched row.
                        new VelneRo(Bp.ContionString_Burst_Charge_Main)
                            .HSPR_Customer_UpdateArrearsAll(strSQL1, 0);
                        Result = "true";
                    }
                    catch
                    {
                        Result = "false";
                    }
                    break;

                case "CheckSetting": //设置
                    // Empty entries in AllData are dropped, so 12||15| yields 12 and 15. An empty
                    // AllData yields no IDs and still returns true.
                    string[] arrSetChk = Row["AllData"].ToString().Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                    try
                    {
                        // Each ID is updated by its own call. An exception stops the loop and
                        // returns false, even if some IDs were already processed.
                        foreach (string second in arrSetChk)
                        {
                            new VelneRo(Bp.ContionString_Burst_Charge_Main)
                            .HSPR_Customer_UpdateArrearsOne(AppGlobal.StrToLong(second), AppGlobal.StrToLong(Row["ArrearsSubID"].ToString()));
                        }
                        Result = "true";
                    }
                    catch
                    {
                        Result = "false";
                    }
                    break;

                case "UncheckSetting": //反设置
                    string[] arrSetUncheck = Row["AllData"].ToString().Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                    try
                    {
                        foreach (string second in arrSetUncheck)
                        {
                            new VelneRo(Bp.ContionString_Burst_Charge_Main)
                            .HSPR_Customer_UpdateArrearsOne(AppGlobal.StrToLong(second), 0);
                        }
                        Result = "true";
                    }
                    catch
                    {
                        Result = "false";
                    }
                    break;
            }
            return Result;
        }

        /// <summary>
        /// SQL整理
        /// </summary>
        private string GetSQL(DataTable Data)
        {
            DataRow Row = Data.Rows[0];
            //登录信息
            int iCommID = AppGlobal.StrToInt(Bp.LoginCommID);

            //查询条件
            StringBuilder strW = new StringBuilder();

            // The fragment always starts with the CommID clause, so even with no optional filters
            // the scope is limited to that CommID.
            strW.Append(string.Format(" and CommID = {0} ", iCommID.ToString()));
            // Text filters have single quotes doubled and are quoted. Numeric filters pass through
            // StrToInt or StrToLong before formatting.
            if (Data.Columns.Contains("BuildType") && !string.IsNullOrEmpty(Row["BuildType"].ToString()))
            {
                strW.Append(string.Format(" and BuildType = '{0}' ", Row["BuildType"].ToString().Replace("'", "''")));
            }
            // ArrearsSubID1 filters on the room's current subcategory. It is separate from
            // ArrearsSubID, which is the value to assign.
            if (Data.Columns.Contains("ArrearsSubID1") && !string.IsNullOrEmpty(Row["ArrearsSubID1"].ToString()))
            {
                strW.Append(string.Format(" and ArrearsSubID = '{0}' ", Row["ArrearsSubID1"].ToString().Replace("'", "''")));
            }
            // RegionSNum and BuildSNum are skipped when they convert to 0. CustTypeID, RoomID and
            // CustID are skipped only when empty.
            if (Data.Columns.Contains("RegionSNum") && AppGlobal.StrToInt(Row["RegionSNum"].ToString()) != 0)
            {
                strW.Append(string.Format(" and RegionSNum = {0} ", AppGlobal.StrToInt(Row["RegionSNum"].ToString())));
            }
            if (Data.Columns.Contains("BuildSNum") && AppGlobal.StrToInt(Row["BuildSNum"].ToString()) != 0)
            {
                strW.Append(string.Format(" and BuildSNum = {0} ", AppGlobal.StrToInt(Row["BuildSNum"].ToString())));
            }
            if (Data.Columns.Contains("CustTypeID") && !string.IsNullOrEmpty(Row["CustTypeID"].ToString()))
            {
                strW.Append(string.Format(" and CustTypeID = {0} ", AppGlobal.StrToLong(Row["CustTypeID"].ToString())));
            }
            if (Data.Columns.Contains("RoomID") && !string.IsNullOrEmpty(Row["RoomID"].ToString()))
            {
                strW.Append(string.Format(" and RoomID = {0} ", AppGlobal.StrToLong(Row["RoomID"].ToString())));
            }
            if (Data.Columns.Contains("CustID") && !string.IsNullOrEmpty(Row["CustID"].ToString()))
            {
                strW.Append(string.Format(" and CustID = {0} ", AppGlobal.StrToLong(Row["CustID"].ToString())));
            }
            // The group opens with the always-false 1 < 0 and ORs in each ticked box. If any of
            // the three columns exists but none holds yes, the group matches nothing. For example,
            // only cbLiveType2 = yes gives and (1 < 0 or LiveType2 = 2 ).
            if (Data.Columns.Contains("cbLiveType1") || Data.Columns.Contains("cbLiveType2") || Data.Columns.Contains("cbLiveType3"))//多选
            {
                strW.Append(" and (1 < 0 ");
                if (Data.Columns.Contains("cbLiveType1") && Row["cbLiveType1"].ToString() == "yes")
                {
                    strW.Append(" or LiveType1 = 1 ");
                }
                if (Data.Columns.Contains("cbLiveType2") && Row["cbLiveType2"].ToString() == "yes")
                {
                    strW.Append(" or LiveType2 = 2 ");
                }
                if (Data.Columns.Contains("cbLiveType3") && Row["cbLiveType3"].ToString() == "yes")
                {
                    strW.Append(" or LiveType3 = 3 ");
                }
                strW.Append(" ) ");
            }
            return strW.ToString();
        }
        /// <summary>
        /// 根据欠费明细设置欠费子类查询
        /// </summary>
        private string ArrearsSubSettingSearch(DataTable Data)
        {
            string Result = string.Empty;
            DataRow Row = Data.Rows[0];
            // The search uses the same fragment as the bulk updates, so the listed rows are the
            // ones CheckAll would change.
            string strW = GetSQL(Data);
            int pageCount, rowTotal;
            using (DataTable s = new VelneRo(Bp.ContionString_Burst_Charge_Main)
                .HSPR_CustomerRoomLive_CutPage(out pageCount, out rowTotal, strW.ToString(),
                                                          AppGlobal.StrToInt(Row["page"].ToString()),
                                                          AppGlobal.StrToInt(Row["rows"].ToString())))
            {
                Result = JSONHelper.DataTableToEasyUiJson(rowTotal, s);
            }
            return Result;
        }
    }
}
