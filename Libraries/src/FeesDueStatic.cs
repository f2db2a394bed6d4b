/*
 * Answers fee-due statistics requests: Operate reads filter values from the first row of the
 * passed DataTable into instance fields, then dispatches on OpType. For "DueStatic", hiIsSQLData
 * chooses one of three paths: return an empty EasyUI grid, rebuild the statistics with
 * GetDueAmountStatist's ordered chain of VelneRo calls and then query, or query without
 * rebuilding. Any query result goes back as EasyUI grid JSON. GetDueAmountStatist reads the filter
 * fields that Operate sets just before calling it. For "FeesCorpDueStatist", GetFeesCorpDueStatist
 * copies request values into a workMultiCorpDueStatist, runs it and returns an empty string.
 */
using Common;
using ELBELIA.Model;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Libraries
{
    /// <summary>
    /// Instance fields carry the request's filters from Operate to GetDueAmountStatist; because an
    /// absent optional column leaves its field unchanged, a reused instance keeps the earlier
    /// request's value for that filter.
    /// </summary>
    public class FeesDueStatic : PubInfo
    {
        /// <summary>
        /// 操作人CODE
        /// </summary>
        string strOptUserCode = "";
        /// <summary>
        /// 数据库连接
        /// </summary>
        string SQLConnStr = "";
        /// <summary>
        /// 企业ID
        /// </summary>
        int iCorpID = 0;
        /// <summary>
        /// 小区ID
        /// </summary>
        int iCommID = 0;
        /// <summary>
        /// 应收日期开始
        /// </summary>
        string strFeeDueDate1 = "";
        /// <summary>
        /// 应收日期截至
        /// </summary>
        string strFeeDueDate2 = "";
        /// <summary>
        /// 缴费日期开始
        /// </summary>
        string strChargeDate1 = "";
        /// <summary>
        /// 缴费日期截至
        /// </summary>
        string strChargeDate2 = "";
        int k = 0;
        /// <summary>
        /// Passed unchanged as the total in every UpdateProcess call of a rebuild; the DueStatic
        /// path sets it to 17.
        /// </summary>
        int DataCount = 0;
        /// <summary>
        /// Holds the same login code as strOptUserCode, but this one goes to every VelneRo call,
        /// while strOptUserCode goes only to Statist_Insert.
        /// </summary>
        string strUserCode = "";
        string strBuildSNums = "";
        string RegionSNums = "";
        long iCustTypeID = 0;
        long iChargeTypeID = 0;
        int iRoomState = 0;
        long iSelCustID = 0;
        long iSelRoomID = 0;
        /// <summary>
        /// Kept as the raw request text and converted with StrToLong before each VelneRo call, so
        /// the procedures receive a single long value.
        /// </summary>
        string strCostIDs = "";
        /// <summary>
        /// The default of 1 stays when the request has no FeesDateType column; Init and the calls
        /// that take only user or community codes do not receive it.
        /// </summary>
        int iFeesDateType = 1;  //计费日期类型：1为正常计费日期，2为实际计费日期，3为缴费日期

        /// <summary>
        /// 应收账款统计数据查询
        /// </summary>
        /// <param name="OpType"></param>
        /// <param name="Data"></param>
        /// <returns></returns>
        public override string Operate(string OpType, DataTable Data)
        {
            string strRet = "";
            // Only the first row is read; with an empty table this index throws before any field
            // is set.
            DataRow dr = Data.Rows[0];          //获取列值
            EasyUiTree easyUiTree = new EasyUiTree();
            DataSet ds = new DataSet();         //easyUi结果集
            string TempStrWhere = "";           //临时条件
            int pageCount = 0, recordCount = 0;     //总笔数，总页码

            #region 页面传值并初始化
            //是否同步数据
            string hiIsSQLData = dr["hiIsSQLData"].ToString();
            strOptUserCode = Bp.LoginUserCode;
            SQLConnStr = Bp.LoginSQLConnStr;
            iCorpID = AppGlobal.StrToInt(Bp.LoginCorpID);
            iCommID = AppGlobal.StrToInt(Bp.LoginCommID);
            strUserCode = Bp.LoginUserCode;

            // Date-only inputs become whole-day bounds, so a date D becomes "D 00:00:00" to "D
            // 23:59:59" and both end days fall inside the range. hiIsSQLData and these four date
            // columns are read unconditionally, and indexing a missing column throws.
            strFeeDueDate1 = dr["EditBeginDate"].ToString() + " 00:00:00";
            strFeeDueDate2 = dr["EditEndDate"].ToString() + " 23:59:59";
            strChargeDate1 = dr["ChargeBeginDate"].ToString() + " 00:00:00";
            strChargeDate2 = dr["ChargeEndDate"].ToString() + " 23:59:59";

            // Each optional filter is read only when its column exists; otherwise the field keeps
            // its current value.
            if (Data.Columns.Contains("BuildSNums"))
            {
                strBuildSNums = dr["BuildSNums"].ToString();
            }
            if (Data.Columns.Contains("RegionSNums"))
            {
                RegionSNums = dr["RegionSNums"].ToString();
            }
            if (Data.Columns.Contains("CustTypeID"))
            {
                iCustTypeID = AppGlobal.StrToLong(dr["CustTypeID"].ToString());
            }
            if (Data.Columns.Contains("ChargeTypeID"))
            {
                iChargeTypeID = AppGlobal.StrToLong(dr["ChargeTypeID"].ToString());
            }
            if (Data.Columns.Contains("RoomState"))
            {
                iRoomState = AppGlobal.StrToInt(dr["RoomState"].ToString());
            }
            if (Data.Columns.Contains("CustID"))
            {
                iSelCustID = AppGlobal.StrToLong(dr["CustID"].ToString());
            }
            if (Data.Columns.Contains("RoomID"))
            {
                iSelRoomID = AppGlobal.StrToLong(dr["RoomID"].ToString());
            }
            if (Data.Columns.Contains("CostIDs"))
            {
                strCostIDs = dr["CostIDs"].ToString();
            }
            if (Data.Columns.Contains("FeesDateType"))
            {
                iFeesDateType = AppGlobal.StrToInt(dr["FeesDateType"].ToString());
            }

            #endregion

            // An OpType other than these two cases matches nothing and returns the empty string.
            switch (OpType)
            {
                //更新应收账款数据
                case "DueStatic":
                    {
                        // The step number starts at 1 with a total of 17; both are handed to
                        // GetDueAmountStatist for its UpdateProcess calls.
                        k = 1;
                        DataCount = 17;

                        // Runs on every DueStatic request, including the empty-grid branch, before
                        // any step reports through UpdateProcess.
                        BaseRunProcProcess.Current.SetProcess(Bp.LoginUserCode, 0, 99, AppGlobal.StrToInt(Bp.LoginCorpID), iCommID);

                        //数据重新统计
                        if (hiIsSQLData == "-1")
                        {
                            TempStrWhere = " and 1<0 ";
                            // With "-1" no statistics or query run: a blank filter model is
                            // wrapped by GetEasyUiDs together with a TotalSize table holding "0",
                            // then serialized as the grid.
                            M_View_HSPR_FeesDueStatic_XH_Filter Model = new M_View_HSPR_FeesDueStatic_XH_Filter();
                            GetEasyUiDs(Model, ref ds);
                            strRet = JSONHelper.ToEasyUiGrid(ds);
                            break;
                        }
                        else if (hiIsSQLData == "1")
                        {
                            // With "1" the rebuild runs first and control then continues to the
                            // same query; any other value skips the rebuild and only runs the
                            // query.
                            GetDueAmountStatist(k, DataCount);
                        }
                        // Rows are limited to the login community and user. Single quotes in the
                        // user code are doubled so it stays inside the SQL string literal, and a
                        // null code becomes an empty string.
                        TempStrWhere = "  and CommID = " + Bp.LoginCommID + " and SearchUserCode = '" + (Bp.LoginUserCode ?? "").Replace("'", "''") + "' ";

                        string tableName = "View_HSPR_FeesDueStatic_XH_Filter";
                        // page and rows come from the request; Convert.ToInt32 throws if either
                        // holds a non-numeric value.
                        ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, TempStrWhere, Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "RoomID,CustID", 0, tableName, "IID");
                        strRet = JSONHelper.ToEasyUiGrid(ds);

                        break;
                    }
                    //跨小区应收账款统计
                case "FeesCorpDueStatist":
                    {
                        // The cross-community path reads its own columns, and its result is always
                        // the empty string.
                        strRet = GetFeesCorpDueStatist(Data);
                        break;
                    }
            }
            return strRet;
        }

        /// <summary>
        /// 统计数据
        /// </summary>
        /// <returns></returns>
        DataTable DataTableTotalSize()
        {
            // Builds a table with one string column, TotalSize, and one row set to "0"; it serves
            // as the total for the empty grid.
            DataTable dt = new DataTable();
            dt.Columns.Add("TotalSize", typeof(string));
            DataRow dr = dt.NewRow();
            dr["TotalSize"] = "0";
            dt.Rows.Add(dr);

            return dt;
        }

        //对象转DATASET
        void GetEasyUiDs<T>(T t, ref DataSet Ds)
        {
            // Wraps the single object in a list so ToDataSet1 can turn it into a dataset named
            // RetDataSet, then adds the TotalSize table after the converted tables. The ref
            // parameter replaces the caller's dataset instead of filling it.
            List<T> list = new List<T>();
            list.Add(t);
            Ds = Common.AppUitls.Current.ToDataSet1(list, "RetDataSet");
            Ds.Tables.Add(DataTableTotalSize());
        }

        /// <summary>
        /// 应收账款统计
        /// </summary>
        /// <param name="m"></param>
        /// <param name="dataCount"></param>
        void GetDueAmountStatist(int m, int dataCount)
        {
            // The guid identifies this run's Statist_Insert entry so that the same entry can be
            // removed afterwards.
            string guid = Guid.NewGuid().ToString();
            try
            {
                AppGlobal.Statist_Insert(guid, iCorpID, iCommID, strOptUserCode, "统计应收账款");
                // i is the step number reported before each call and rises by one after it, while
                // j stays at dataCount; with m = 1, Delete is reported as step 1, Init as step 2,
                // and so on.
                int i = m;
                int j = dataCount;

                // The steps run strictly in sequence, each on a new VelneRo built from the same
                // connection string. Delete, which takes only strUserCode, comes before Init,
                // which receives the full filter set.
                BaseRunProcProcess.Current.UpdateProcess(Bp.LoginUserCode, i, j, "HSPR_FeesDueStatic_XH_Delete");
                new BusinessRule.VelneRo(SQLConnStr).HSPR_FeesDueStatic_XH_Delete(strUserCode);
                i = i + 1;

                BaseRunProcProcess.Current.UpdateProcess(Bp.LoginUserCode, i, j, "HSPR_FeesDueStatic_XH_Init");
                new BusinessRule.VelneRo(SQLConnStr).HSPR_FeesDueStatic_XH_Init(iCommID, strUserCode, AppGlobal.StrToDate(strFeeDueDate1), AppGlobal.StrToDate(strFeeDueDate2), AppGlobal.StrToLong(strCostIDs), strBuildSNums, RegionSNums,
                    iCustTypeID, iChargeTypeID, iRoomState, iSelCustID, iSelRoomID);
                i = i + 1;


                // The Befour steps receive only the due-date start strFeeDueDate1, not the end,
                // along with the filters and iFeesDateType.
                BaseRunProcProcess.Current.UpdateProcess(Bp.LoginUserCode, i, j, "HSPR_FeesDueStatic_XH_UpdateBefourDueAmount");
                new BusinessRule.VelneRo(SQLConnStr).HSPR_FeesDueStatic_XH_UpdateBefourDueAmount(iCommID, strUserCode, AppGlobal.StrToDate(strFeeDueDate1), AppGlobal.StrToLong(strCostIDs), strBuildSNums, RegionSNums,
                    iCustTypeID, iChargeTypeID, iRoomState, iSelCustID, iSelRoomID, iFeesDateType);
                i = i + 1;

                BaseRunProcProcess.Current.UpdateProcess(Bp.LoginUserCode, i, j, "HSPR_FeesDueStatic_XH_UpdateBefourPaidAmount");
                new BusinessRule.VelneRo(SQLConnStr).HSPR_FeesDueStatic_XH_UpdateBefourPaidAmount(iCommID, strUserCode, AppGlobal.StrToDate(strFeeDueDate1), AppGlobal.StrToLong(strCostIDs), strBuildSNums, RegionSNums,
                    iCustTypeID, iChargeTypeID, iRoomState, iSelCustID, iSelRoomID, iFeesDateType);
                i = i + 1;

                BaseRunProcProcess.Current.UpdateProcess(Bp.LoginUserCode, i, j, "HSPR_FeesDueStatic_XH_UpdateBefourOffsetAmount");
                new BusinessRule.VelneRo(SQLConnStr).HSPR_FeesDueStatic_XH_UpdateBefourOffsetAmount(iCommID, strUserCode, AppGlobal.StrToDate(strFeeDueDate1), AppGlobal.StrToLong(strCostIDs), strBuildSNums, RegionSNums,
                    iCustTypeID, iChargeTypeID, iRoomState, iSelCustID, iSelRoomID, iFeesDateType);
                i = i + 1;

                BaseRunProcProcess.Current.UpdateProcess(Bp.LoginUserCode, i, j, "HSPR_FeesDueStatic_XH_UpdateBefourWaivAmount");
                new BusinessRule.VelneRo(SQLConnStr).HSPR_FeesDueStatic_XH_UpdateBefourWaivAmount(iCommID, strUserCode, AppGlobal.StrToDate(strFeeDueDate1), AppGlobal.StrToLong(strCostIDs), strBuildSNums, RegionSNums,
                    iCustTypeID, iChargeTypeID, iRoomState, iSelCustID, iSelRoomID, iFeesDateType);
                i = i + 1;

                // The debt steps here and at AllDebts and LastDebts take only strUserCode, and
                // each follows the amount steps of its group.
                BaseRunProcProcess.Current.UpdateProcess(Bp.LoginUserCode, i, j, "HSPR_FeesDueStatic_XH_UpdateBefourDebtsAmount");
                new BusinessRule.VelneRo(SQLConnStr).HSPR_FeesDueStatic_XH_UpdateBefourDebtsAmount(strUserCode);
                i = i + 1;

                BaseRunProcProcess.Current.UpdateProcess(Bp.LoginUserCode, i, j, "HSPR_FeesDueStatic_XH_UpdateThisDueAmount");
                // ThisDue uses the full due-date range; ThisPaid, ThisOffset and ThisWaiv also
                // receive the charge-date range strChargeDate1 to strChargeDate2.
                new BusinessRule.VelneRo(SQLConnStr).HSPR_FeesDueStatic_XH_UpdateThisDueAmount(iCommID, strUserCode, AppGlobal.StrToDate(strFeeDueDate1), AppGlobal.StrToDate(strFeeDueDate2), AppGlobal.StrToLong(strCostIDs), strBuildSNums, RegionSNums,
                    iCustTypeID, iChargeTypeID, iRoomState, iSelCustID, iSelRoomID, iFeesDateType);
                i = i + 1;

                BaseRunProcProcess.Current.UpdateProcess(Bp.LoginUserCode, i, j, "HSPR_FeesDueStatic_XH_UpdateAllDebtsAmount");
                new BusinessRule.VelneRo(SQLConnStr).HSPR_FeesDueStatic_XH_UpdateAllDebtsAmount(strUserCode);
                i = i + 1;

                BaseRunProcProcess.Current.UpdateProcess(Bp.LoginUserCode, i, j, "HSPR_FeesDueStatic_XH_UpdateThisPaidAmount");
                new BusinessRule.VelneRo(SQLConnStr).HSPR_FeesDueStatic_XH_UpdateThisPaidAmount(iCommID, strUserCode, AppGlobal.StrToDate(strFeeDueDate1), AppGlobal.StrToDate(strFeeDueDate2), AppGlobal.StrToLong(strCostIDs), strBuildSNums, RegionSNums,
                    iCustTypeID, iChargeTypeID, iRoomState, iSelCustID, iSelRoomID, iFeesDateType, AppGlobal.StrToDate(strChargeDate1), AppGlobal.StrToDate(strChargeDate2));
                i = i + 1;

                BaseRunProcProcess.Current.UpdateProcess(Bp.LoginUserCode, i, j, "HSPR_FeesDueStatic_XH_UpdateThisOffsetAmount");
                new BusinessRule.VelneRo(SQLConnStr).HSPR_FeesDueStatic_XH_UpdateThisOffsetAmount(iCommID, strUserCode, AppGlobal.StrToDate(strFeeDueDate1), AppGlobal.StrToDate(strFeeDueDate2), AppGlobal.StrToLong(strCostIDs), strBuildSNums, RegionSNums,
                    iCustTypeID, iChargeTypeID, iRoomState, iSelCustID, iSelRoomID, iFeesDateType, AppGlobal.StrToDate(strChargeDate1), AppGlobal.StrToDate(strChargeDate2));
                i = i + 1;

                BaseRunProcProcess.Current.UpdateProcess(Bp.LoginUserCode, i, j, "HSPR_FeesDueStatic_XH_UpdateThisWaivAmount");
                new BusinessRule.VelneRo(SQLConnStr).HSPR_FeesDueStatic_XH_UpdateThisWaivAmount(iCommID, strUserCode, AppGlobal.StrToDate(strFeeDueDate1), AppGlobal.StrToDate(strFeeDueDate2), AppGlobal.StrToLong(strCostIDs), strBuildSNums, RegionSNums,
                    iCustTypeID, iChargeTypeID, iRoomState, iSelCustID, iSelRoomID, iFeesDateType, AppGlobal.StrToDate(strChargeDate1), AppGlobal.StrToDate(strChargeDate2));
                i = i + 1;

                BaseRunProcProcess.Current.UpdateProcess(Bp.LoginUserCode, i, j, "HSPR_FeesDueStatic_XH_UpdateLastDebtsAmount");
                new BusinessRule.VelneRo(SQLConnStr).HSPR_FeesDueStatic_XH_UpdateLastDebtsAmount(strUserCode);
                i = i + 1;

                BaseRunProcProcess.Current.UpdateProcess(Bp.LoginUserCode, i, j, "HSPR_FeesDueStatic_XH_UpdateOneMonthAmount");
                // The four month steps pass only the due-date end strFeeDueDate2 as their date.
                new BusinessRule.VelneRo(SQLConnStr).HSPR_FeesDueStatic_XH_UpdateOneMonthAmount(iCommID, strUserCode, AppGlobal.StrToDate(strFeeDueDate2), AppGlobal.StrToLong(strCostIDs), strBuildSNums, RegionSNums,
                    iCustTypeID, iChargeTypeID, iRoomState, iSelCustID, iSelRoomID, iFeesDateType);
                i = i + 1;

                BaseRunProcProcess.Current.UpdateProcess(Bp.LoginUserCode, i, j, "HSPR_FeesDueStatic_XH_UpdateTwoMonthAmount");
                new BusinessRule.VelneRo(SQLConnStr).HSPR_FeesDueStatic_XH_UpdateTwoMonthAmount(iCommID, strUserCode, AppGlobal.StrToDate(strFeeDueDate2), AppGlobal.StrToLong(strCostIDs), strBuildSNums, RegionSNums,
                    iCustTypeID, iChargeTypeID, iRoomState, iSelCustID, iSelRoomID, iFeesDateType);
                i = i + 1;

                BaseRunProcProcess.Current.UpdateProcess(Bp.LoginUserCode, i, j, "HSPR_FeesDueStatic_XH_UpdateThreeMonthAmount");
                new BusinessRule.VelneRo(SQLConnStr).HSPR_FeesDueStatic_XH_UpdateThreeMonthAmount(iCommID, strUserCode, AppGlobal.StrToDate(strFeeDueDate2), AppGlobal.StrToLong(strCostIDs), strBuildSNums, RegionSNums,
                    iCustTypeID, iChargeTypeID, iRoomState, iSelCustID, iSelRoomID, iFeesDateType);
                i = i + 1;

                BaseRunProcProcess.Current.UpdateProcess(Bp.LoginUserCode, i, j, "HSPR_FeesDueStatic_XH_UpdateMoreThreeMonthAmount");
                new BusinessRule.VelneRo(SQLConnStr).HSPR_FeesDueStatic_XH_UpdateMoreThreeMonthAmount(iCommID, strUserCode, AppGlobal.StrToDate(strFeeDueDate2), AppGlobal.StrToLong(strCostIDs), strBuildSNums, RegionSNums,
                    iCustTypeID, iChargeTypeID, iRoomState, iSelCustID, iSelRoomID, iFeesDateType);
                i = i + 1;

                BaseRunProcProcess.Current.UpdateProcess(Bp.LoginUserCode, i, j, "HSPR_FeesDueStatic_XH_UpdatePrecAmount");
                // The final step takes only the community id and the user code.
                new BusinessRule.VelneRo(SQLConnStr).HSPR_FeesDueStatic_XH_UpdatePrecAmount(iCommID, strUserCode);
                i = i + 1;
            }
            catch (Exception ex)
            {
                // The catch removes the guid entry and rethrows with a bare throw, which keeps the
                // original stack trace. Statist_Del in finally also runs, so the entry is removed
                // on success as well.
                AppGlobal.Statist_Del(guid);
                throw;
            }
            finally
            {
                AppGlobal.Statist_Del(guid);
            }
        }

        /// <summary>
        /// Reads the community and cost lists as raw strings, each empty when its column is absent,
        /// and copies them with the login values into a new workMultiCorpDueStatist before calling
        /// dowork. ChargeBeginDate and ChargeEndDate are required columns. It always returns an
        /// empty string, so Operate's result for this OpType is empty.
        /// </summary>
        string GetFeesCorpDueStatist(DataTable Data)
        {
            var dr = Data.Rows[0];                  //获取列值

            #region 页面传值
            string CommIDs = "";
            if (Data.Columns.Contains("CommIDs"))
            {
                CommIDs = dr["CommIDs"].ToString();
            }

            string CommNames = "";
            if (Data.Columns.Contains("CommNames"))
            {
                CommNames = dr["CommNames"].ToString();
            }

            string CorpCostIDs = "";
            if (Data.Columns.Contains("CorpCostIDs"))
            {
                CorpCostIDs = dr["CorpCostIDs"].ToString();
            }
            string CostNames = "";
            if (Data.Columns.Contains("CostNames"))
            {
                CostNames = dr["CostNames"].ToString();
            }

            string ChargeDate1 = dr["ChargeBeginDate"].ToString() + " 00:00:00";
            string ChargeDate2 = dr["ChargeEndDate"].ToString() + " 23:59:50";

            #endregion

            // The worker is configured entirely through its fields before dowork runs, and it
            // receives charge dates but no due-date range.
            workMultiCorpDueStatist workFeesCorpDueStatist = new workMultiCorpDueStatist();
            workFeesCorpDueStatist.SQLConnStr = Bp.LoginSQLConnStr;
            workFeesCorpDueStatist.strUserCode = Bp.LoginUserCode;
            workFeesCorpDueStatist.iCorpID = AppGlobal.StrToInt(Bp.LoginCorpID);
            workFeesCorpDueStatist.strCommIDs = CommIDs;
            workFeesCorpDueStatist.strCorpCostIDs = CorpCostIDs;
            workFeesCorpDueStatist.strCostNames = CostNames;
            workFeesCorpDueStatist.strChargeDate1 = ChargeDate1;
            workFeesCorpDueStatist.strChargeDate2 = ChargeDate2;
            workFeesCorpDueStatist.strCommNames = CommNames;

            workFeesCorpDueStatist.dowork();
            return "";
        }
    }
}
