/*
 * Builds a per-customer monthly fee ledger for the logged-in user's community and returns it as
 * EasyUI grid JSON. Operate reads filter values from the first request row into instance fields.
 * When asked to recalculate, GetCommissMonthLedger uses those fields to drive a fixed sequence of
 * stored-procedure calls that rebuild the user's result rows and report progress. Operate then
 * pages through the result view with GetList and pivots each row into a table whose per-cost-item
 * columns come from the user's selected cost items. The "-1" popup mode instead returns an empty
 * shell with a zero TotalSize.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Transactions;//增加事务支持 
using System.Data.SqlClient;
using ELBELIA.Model;//调用模型 数据表结构
using System.Reflection;//
using Newtonsoft.Json;

namespace Libraries
{
    /// <summary>
    /// Instance fields carry request filters from Operate into GetCommissMonthLedger, so Operate
    /// must assign them before the recalculation runs; a field whose column is absent keeps its
    /// default or the value from an earlier call on the same instance.
    /// </summary>
    public class FeesCommissMonthLedger : PubInfo
    {
        string strUserCode;
        string strBuildSNums;
        string RegionSNums;
        long iCustTypeID;
        long iChargeTypeID;
        int iRoomState;
        long iSelCustID;
        long iSelRoomID;
        string strCostIDs;

        BasePage Bp = new BasePage();

        string strOptUserCode = "";
        string SQLConnStr = "";
        int iCorpID = 0;
        int iCommID = 0;
        string strFeeDueDate1 = "";
        string strFeeDueDate2 = "";
        string strChargeDate1 = "";
        string strChargeDate2 = "";
        /// <summary>
        /// Both stay 0 and are passed to GetCommissMonthLedger, so the progress position always
        /// starts at 0.
        /// </summary>
        int k = 0;
        int DataCount = 0;
        /// <summary>
        /// Defaults to 1 and is replaced only when the request carries a FeesDateType column; the
        /// value is passed unchanged to every recalculation procedure.
        /// </summary>
        int iFeesDateType = 1;

        /// <summary>
        /// 操作数据
        /// </summary>
        /// <param name="OpType">类型</param>
        /// <param name="Data">查询或保存的数据</param>
        /// <returns></returns>
        public override string Operate(string OpType, DataTable Data)
        {
            string retValue = "";
            // Only the first row is read, so Data must hold at least one row; filters and paging
            // values all come from it.
            DataRow dr = Data.Rows[0];

            #region 声明变量
            EasyUiTree easyuiTree = new EasyUiTree();
            DataSet Ds = new DataSet();

            string strCondition = "";
            int pageCount;//总页数
            int totalCount;//总记录数


            string strView = "";//取数据的视图

            // Three modes: "-1" returns an empty popup shell, "0" pages through results already
            // stored for this user, and any other value recalculates first and then pages.
            string hiIsSQLData = dr["hiIsSQLData"].ToString();//-1 弹出框 0=取值页面内的数据 1=获取数据库数据     

            #endregion

            // Connection, corporation, community and user come from the login session, not the
            // request, so results are always scoped to the caller.
            strOptUserCode = Bp.LoginUserCode;
            SQLConnStr = Bp.LoginSQLConnStr;
            iCorpID = AppGlobal.StrToInt(Bp.LoginCorpID);
            iCommID = AppGlobal.StrToInt(Bp.LoginCommID);
            strUserCode = Bp.LoginUserCode;

            //以下是公共的
            strFeeDueDate1 = dr["EditBeginDate"].ToString() + " 00:00:00";
            // Edit dates carry only a date part, so appending start- and end-of-day times makes
            // the range cover both whole days; charge dates reuse the same bounds.
            strFeeDueDate2 = dr["EditEndDate"].ToString() + " 23:59:59";
            strChargeDate1 = strFeeDueDate1;
            strChargeDate2 = strFeeDueDate2;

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

            //收费统计方式 ， 默认为时间段方式  如果参数为1=应收日期方式统计 （统计产品比较特殊，可根据参数来设置的 *****）  如果参数为2 = 收费时间方式统计 
            if (Data.Columns.Contains("FeesDateType"))
            {
                iFeesDateType = AppGlobal.StrToInt(dr["FeesDateType"].ToString());  
            }

             
             
            // Only "CommissMonthLedger" is handled; any other OpType returns an empty string.
            switch (OpType) //每个界面的逻辑大致相同，只有弹出框下的有所不同 所以可以点击 搜索按钮 弹出默认查询全部的框架结构
            {                
                case "CommissMonthLedger": 
                    // Starts the caller's progress record with position k (0) out of 99 before the
                    // popup or recalculation branch runs.
                    BaseRunProcProcess.Current.SetProcess(Bp.LoginUserCode, k, 99, AppGlobal.StrToInt(Bp.LoginCorpID), iCommID);
 



                    if (hiIsSQLData == "-1")
                    {//弹出框   统计合成中。。。 等待  
                        #region 弹出框
                        // 1<0 is always false in SQL; because strCondition is reused at the
                        // cost-item query below, popup mode also gets no per-cost columns, only
                        // the fixed ones.
                        strCondition = "  and 1<0 ";//构造让查询为空的查询条件 
                        ELBELIA.Model.M_view_HSPR_FeesCommissMonthLedger_Filter t = new ELBELIA.Model.M_view_HSPR_FeesCommissMonthLedger_Filter();
                        // The popup path yields one default model row plus a TotalSize table
                        // holding "0", which satisfies the Tables[1] read below.
                        GetEasyUiDs(t, ref Ds);
                        #endregion
                    }
                    else
                    {//hiIsSQLData 0 =取值页面内的数据 1=获取数据库数据 需要直接 统计数据  
                        // Recalculation must finish before the paged read, because the view is
                        // filtered to this community and user and shows only rows the procedures
                        // wrote.
                        if (hiIsSQLData != "0")
                        {//1=获取数据库数据
                            //获取数据
                            GetCommissMonthLedger(k, DataCount);
                        }

                        //取数据
                        strCondition = "  and CommID = " + iCommID.ToString() + " and UserCode = '" + SqlText(Bp.LoginUserCode) + "' ";
                        strView = "view_HSPR_FeesCommissMonthLedger_Filter";

                        // Sorted ascending by StatID with StatID as the key; page and rows come
                        // straight from the grid request and are converted without checks, so both
                        // must be numeric.
                        Ds = GetList(out pageCount, out totalCount, strCondition, Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "StatID", 0, strView, "StatID");
                    }
 

                    // Requires a second table whose first row has TotalSize; this number, not the
                    // row count of the page, becomes the grid's total.
                    int iTotalSize = AppGlobal.StrToInt(Ds.Tables[1].Rows[0]["TotalSize"].ToString());
                    
                    // Column order here sets the export layout: three fixed customer columns, then
                    // per-cost prior-arrears and period pairs, prior totals, per-cost current
                    // dues, current totals, per-cost current arrears and closing totals.
                    DataTable dtMixExcelT = new DataTable();
		            dtMixExcelT.Columns.Add("客户名称", typeof(string));
		            dtMixExcelT.Columns.Add("房屋编号", typeof(string));
                    dtMixExcelT.Columns.Add("建筑面积", typeof(string));

                        // Uses the same condition as the paged read, so cost columns match the
                        // cost items stored for this user; the row order here is also what the
                        // b/c/d/e suffixes follow below.
                        DataTable dtExcel = 
                            new BusinessRule.VelneRo(Bp.LoginSQLConnStr).HSPR_FeesCommissMonthLedger_MultiCostItem_Filter(strCondition);
		                // Duplicate cost names get the cost number appended. Example: two items
		                // named Water with numbers 01 and 02 produce "Water前期欠收" and
		                // "Water(02)前期欠收"; an empty name adds no column.
		                foreach (DataRow dr2 in dtExcel.Rows)
		                {
			                string drv = dr2["CostName"].ToString();
			                if (dtMixExcelT.Columns.Contains(drv + "前期欠收"))
			                {
				                drv = dr2["CostName"].ToString() + "(" + dr2["CostSNum"].ToString() + ")";
			                }
			                if (drv != "")
			                {
				                dtMixExcelT.Columns.Add(drv + "前期欠收", typeof(string));
                                dtMixExcelT.Columns.Add(drv + "欠费期间", typeof(string));
			                }
		                }
                        dtMixExcelT.Columns.Add("前期欠收金额", typeof(string));
                        dtMixExcelT.Columns.Add("前期欠费期间", typeof(string));
                        dtMixExcelT.Columns.Add("前期预交余额", typeof(string));

		                // Same naming rule as the first loop, checked against the 本期应收 suffix so
		                // each section stays consistent with the others.
		                foreach (DataRow dr2 in dtExcel.Rows)
		                {
			                string drv = dr2["CostName"].ToString();
			                if (dtMixExcelT.Columns.Contains(drv + "本期应收"))
			                {
				                drv = dr2["CostName"].ToString() + "(" + dr2["CostSNum"].ToString() + ")";
			                }
			                if (drv != "")
			                {
				                dtMixExcelT.Columns.Add(drv + "本期应收", typeof(string));
			                }
		                }
                        dtMixExcelT.Columns.Add("本期应收金额", typeof(string));
                        dtMixExcelT.Columns.Add("本期减免金额", typeof(string));
                        dtMixExcelT.Columns.Add("本期预交冲抵", typeof(string));
                        dtMixExcelT.Columns.Add("本期实收金额", typeof(string));
                        dtMixExcelT.Columns.Add("本期预收金额", typeof(string));
                        dtMixExcelT.Columns.Add("本期预存金额", typeof(string));


		                foreach (DataRow dr2 in dtExcel.Rows)
		                {
			                string drv = dr2["CostName"].ToString();
			                if (dtMixExcelT.Columns.Contains(drv + "本期欠收"))
			                {
				                drv = dr2["CostName"].ToString() + "(" + dr2["CostSNum"].ToString() + ")";
			                }
			                if (drv != "")
			                {
				                dtMixExcelT.Columns.Add(drv + "本期欠收", typeof(string));
			                }
		                }
                        dtMixExcelT.Columns.Add("本期欠收金额", typeof(string));
                        dtMixExcelT.Columns.Add("累计欠收金额", typeof(string));
                        dtMixExcelT.Columns.Add("本期实收退款", typeof(string));
                        dtMixExcelT.Columns.Add("本期预交退款", typeof(string));
                        dtMixExcelT.Columns.Add("期末预交余额", typeof(string));
                            


		                // Each result row becomes one output row, with every value copied as a
		                // string so the grid shows it exactly as the view returns it.
		                foreach (DataRow dr1 in Ds.Tables[0].Rows)
		                {
			                DataRow dtRow = dtMixExcelT.NewRow();
                                dtRow["客户名称"] = dr1["CustName"].ToString();
                                dtRow["房屋编号"] = dr1["RoomSign"].ToString();
                                dtRow["建筑面积"] = dr1["BuildArea"].ToString();

                                dtRow["前期欠收金额"] = dr1["BefDebtsAmount"].ToString();
                                dtRow["前期欠费期间"] = dr1["BefDebtsPeriod"].ToString();
                                dtRow["前期预交余额"] = dr1["BefPrecAmount"].ToString();

			            // i tracks each cost item's position in dtExcel, including skipped ones,
			            // and picks the matching b{i}, c{i}, d{i} and e{i} columns of the result
			            // row.
			            int i = 1;
			            HashSet<string> usedNames = new HashSet<string>();
			            foreach (DataRow dr2 in dtExcel.Rows)
			            {
				            string strCostName = dr2["CostName"].ToString();
				            string strCostSNum = dr2["CostName"].ToString() + "(" + dr2["CostSNum"].ToString() + ")";
				
				            // HashSet.Add returns false for a repeated name, so only the first
				            // item with a given name fills the unsuffixed columns.
				            if (strCostName != "" && usedNames.Add(strCostName))
				            {
					            // 空值报错
					            dtRow[strCostName + "本期应收"] = dr1["b" + i.ToString()].ToString();
					            dtRow[strCostName + "本期欠收"] = dr1["d" + i.ToString()].ToString();
                                dtRow[strCostName + "前期欠收"] = dr1["c" + i.ToString()].ToString();
                                dtRow[strCostName + "欠费期间"] = dr1["e" + i.ToString()].ToString();
				            }
				            // The name(number) columns exist only for the later duplicates. For
				            // the first Water item, "Water(01)" columns are absent, so the first
				            // assignment throws and the catch skips the rest; the second item
				            // (i=2) fills "Water(02)…" from b2, d2, c2 and e2.
				            if (strCostSNum != "")
				            {// 该列存在时才添加数据 （名称和计费编号重名时）
					            try
					            {
					                dtRow[strCostSNum + "本期应收"] = dr1["b" + i.ToString()].ToString();
					                dtRow[strCostSNum + "本期欠收"] = dr1["d" + i.ToString()].ToString();
					                dtRow[strCostSNum + "前期欠收"] = dr1["c" + i.ToString()].ToString();
					                dtRow[strCostSNum + "欠费期间"] = dr1["e" + i.ToString()].ToString();
					            }
					            catch
					            {
					            }
				            }
				            i = i + 1;
			            }

                            dtRow["本期应收金额"] = dr1["DueAmount"].ToString();
                            dtRow["本期减免金额"] = dr1["ThisWaivAmount"].ToString();
                            dtRow["本期预交冲抵"] = dr1["ThisOffsetAmount"].ToString();
                            dtRow["本期实收金额"] = dr1["ThisPaidAmount"].ToString();
                            dtRow["本期预收金额"] = dr1["ThisPrecPaidAmount"].ToString();
                            dtRow["本期预存金额"] = dr1["ThisPrecAmount"].ToString();

                            dtRow["本期欠收金额"] = dr1["CurDebtsAmount"].ToString();
                            dtRow["累计欠收金额"] = dr1["TotalDebtsAmount"].ToString();
                            dtRow["本期实收退款"] = dr1["ThisRefundAmount"].ToString();
                            dtRow["本期预交退款"] = dr1["ThisRefundPrecAmount"].ToString();
                            dtRow["期末预交余额"] = dr1["TotalPrecAmount"].ToString();
				            dtMixExcelT.Rows.Add(dtRow);
		                }
                        // The total from the second table goes with the built table so EasyUI can
                        // page across the full result set.
                        retValue = JSONHelper.DataTableToEasyUiJson(iTotalSize, dtMixExcelT);
                    break;
            }
            return retValue;
        }

        /// <summary>
        /// 普通 分页查询
        /// </summary>
        /// <param name="Counts">总记录数</param>
        /// <param name="StrCondition">条件语句</param>
        /// <param name="PageIndex">当前页数</param>
        /// <param name="PageSize">每页大小</param>
        /// <param name="SortField">以什么排序</param>
        /// <param name="Sort">0正序，1反序</param>
        /// <param name="SQLView">数据源</param>
        /// <param name="PageCount">总页数</param>
        /// <param name="SQLParaKey">数据ID的名称</param>
        /// <returns></returns>
        public DataSet GetList(out int PageCount, out int Counts,
            string StrCondition, int PageIndex, int PageSize, string SortField, int Sort, string SQLView,
            string SQLParaKey)
        {
            // Sets a static connection string on the shared helper, which affects every later user
            // of that class, while the query below runs on a separately configured connection.
            BusinessRule.DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr.ToString();

            SqlParameter[] _Param ={
                                         new SqlParameter("@FldName",SqlDbType.VarChar,255),
                                        new SqlParameter("@PageSize",SqlDbType.Int),
                                         new SqlParameter("@PageIndex",SqlDbType.Int),
                                         new SqlParameter("@FldSort",SqlDbType.VarChar,1000),
                                         new SqlParameter("@Sort",SqlDbType.Int),
                                         new SqlParameter("@StrCondition",SqlDbType.VarChar,8000),
                                         new SqlParameter("@Id",SqlDbType.VarChar,50),
                                         new SqlParameter("@PageCount",SqlDbType.Int,4,ParameterDirection.Output,false,0,0,string.Empty,
                                         DataRowVersion.Default,null),
                                         new SqlParameter("@Counts",SqlDbType.Int,4,ParameterDirection.Output,false,0,0,string.Empty,
                                         DataRowVersion.Default,null)
            };
             _Param[0].Value ="*";
             _Param[1].Value = PageSize;
             _Param[2].Value = PageIndex;
             _Param[3].Value = SortField; 
             _Param[4].Value = Sort;
             // The whole query is passed as text to the paging procedure, so StrCondition must
             // start with " and " to follow WHERE 1=1.
             _Param[5].Value = "SELECT * FROM " + SQLView + " WHERE 1=1 " + StrCondition;
             _Param[6].Value = SQLParaKey;
            ELBELIA.DBUtility.DbHelperSQLP dw = new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString);
            DataSet ds = dw.RunProcedure("Proc_System_TurnPage", _Param, "RetDataSet");
            // Output parameters are read only after RunProcedure returns, because that is when the
            // procedure has set them.
            PageCount = Convert.ToInt32(_Param[7].Value);
            Counts = Convert.ToInt32(_Param[8].Value);
            
            return ds;
        }


        /// <summary>
        /// 取得报表资料的服务器端程序
        /// </summary> 
        private void GetCommissMonthLedger(int m, int dataCount)
        {
            //执行前先清空表*****
            string guid1 = Guid.NewGuid().ToString();
            // Registers a statistics run under a new GUID and removes it with Statist_Del at the
            // end; if an earlier step throws, that removal does not run.
            AppGlobal.Statist_Insert(guid1, iCorpID, iCommID, strUserCode, "明细统计");

            string strOptCode = Guid.NewGuid().ToString();
            strOptUserCode = strUserCode;
            // Removes this user's earlier ledger rows and selected cost items first, so the steps
            // below work only with rows written during this run.
            new BusinessRule.VelneRo(SQLConnStr).HSPR_FeesCommissMonthLedger_MultiDeleteMain(iCommID, strUserCode);
            new BusinessRule.VelneRo(SQLConnStr).HSPR_CostItemOpt_DeleteMain(strOptUserCode);

            // The selected cost items must be stored under strOptCode before the cost-item insert,
            // which receives the same user and operation code.
            InsCostID(strCostIDs, strOptUserCode, strOptCode, SQLConnStr);


            //#1.明细统计插入     1.插入账务统计明细数据（类型：计算）更新  INS8  INS9
            new BusinessRule.VelneRo(SQLConnStr).HSPR_FeesCommissMonthLedger_MultiInsCostItem(iCommID, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, strBuildSNums, RegionSNums,
                        iCustTypeID, iChargeTypeID, iRoomState, iSelCustID, iSelRoomID,            
                        iFeesDateType, strOptUserCode, strOptCode);

            // Re-reads the cost items the insert just produced; their count sets the length of the
            // progress bar and the per-fee loop below.
            string strCondition = "  and CommID = " + iCommID.ToString() + " and UserCode = '" + SqlText(strUserCode) + "' ";
            DataTable dtFeeNames = new BusinessRule.VelneRo(SQLConnStr).HSPR_FeesCommissMonthLedger_MultiCostItem_Filter(strCondition);
                
                //费用项数据
            int iCostCount = dtFeeNames.Rows.Count;

            int pos = m;
            // Counts the single calls, the 37 account steps and one slot per cost item. Example
            // with 5 cost items: 3+5+37=45; the position reaches 38 after the steps and 43 at the
            // final report.
            int pos_max = 3 + iCostCount + 37;

            // First progress report at position 0, before the initial fees are inserted.
            BaseRunProcProcess.Current.UpdateProcess(Bp.LoginUserCode, pos, pos_max, "");

            //insCommissMonthLedgerInitFees  
            new BusinessRule.VelneRo(SQLConnStr).HSPR_FeesCommissMonthLedger_MultiInsInitFees(iCommID, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, strBuildSNums, RegionSNums,
                            iCustTypeID, iChargeTypeID, iRoomState, iSelCustID, iSelRoomID,            
                            iFeesDateType, strOptUserCode, strOptCode);            
 
            // The account steps must run in order 1 to 37, after the initial fees, each reporting
            // its position before it runs.
            pos = pos + 1;
             
            //insMixExcelAccountStep               
            for (int i = 1; i <= 37; i++)
            {
             
                BaseRunProcProcess.Current.UpdateProcess(Bp.LoginUserCode, pos, pos_max, "");
                new BusinessRule.VelneRo(SQLConnStr).HSPR_FeesCommissMonthLedger_MultiAccountUpdateStep(iCommID, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, strBuildSNums, RegionSNums,
                                iCustTypeID, iChargeTypeID, iRoomState, iSelCustID, iSelRoomID,            
                                iFeesDateType, strOptUserCode, strOptCode, i);
                pos = pos + 1;
            }

            //insMixExcelFees  应收金额
            int iRow = 0;
            foreach (DataRow dr in dtFeeNames.Rows)
            {
             
                 // Reports progress for every cost row, including rows with CostID 0 that do no
                 // work, so the position still advances once per row.
                 BaseRunProcProcess.Current.UpdateProcess(Bp.LoginUserCode, pos, pos_max, "");

                long costID = AppGlobal.StrToLong(dr["CostID"].ToString());
                // Only rows with a nonzero CostID get a column slot; iRow counts those rows from 1
                // and is passed as the slot that receives the item's due amounts.
                if (costID != 0)
                {
                    //先更新应收
                    iRow = iRow + 1;

                    new BusinessRule.VelneRo(SQLConnStr).HSPR_FeesCommissMonthLedger_MultiFeesUpdateOne(iCommID, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2, strBuildSNums, RegionSNums,
                                iCustTypeID, iChargeTypeID, iRoomState, iSelCustID, iSelRoomID,            
                                iFeesDateType, strOptUserCode, strOptCode, costID, iRow);
                    
                }
                pos = pos + 1;
            }
            dtFeeNames.Dispose();

            BaseRunProcProcess.Current.UpdateProcess(Bp.LoginUserCode, pos, pos_max, "");
            // Runs last, after every per-fee update, using only the community, user and the two
            // date ranges.
            new BusinessRule.VelneRo(SQLConnStr).HSPR_FeesCommissMonthLedger_MultiUpdateStatist( iCommID,  strUserCode, strFeeDueDate1, strFeeDueDate2, strChargeDate1, strChargeDate2);

            pos = pos + 1;
            AppGlobal.Statist_Del(guid1);
        }
        /// <summary>
        /// 把费用项存入固定表中 strOptUserCode  strOptCode
        /// </summary>
        private void InsCostID(string strCostIDs, string strOptUserCode, string strOptCode, string ConnStr)//1 费用项目 ConnStr
        {
            // Accepts a comma list such as "12,,34": empty and non-numeric entries convert to 0
            // and are skipped, so only 12 and 34 are inserted, each with 0 as the second argument
            // and tagged with the user and operation code.
            if (strCostIDs != "")
            {
                string[] strArray = strCostIDs.Split(',');
                for (int i = 0; i <= strArray.Length - 1; i++)
                {
                    long CostID = AppGlobal.StrToLong(strArray[i]);
                    if (CostID != 0)
                    {
                        new BusinessRule.VelneRo(ConnStr).HSPR_CostItemOpt_Insert(CostID, 0, strOptUserCode, strOptCode);
                    }
                }
            }
        }




        /// <summary>
        /// Builds a one-row table with TotalSize "0", the shape Operate reads from Tables[1].
        /// </summary>
        private DataTable DataTableTotalSize()
        {

            DataTable dt = new DataTable();
            dt.Columns.Add("TotalSize", typeof(string));
            DataRow dr = dt.NewRow();
            dr["TotalSize"] = "0";
            dt.Rows.Add(dr);
            return dt;

        }

        #region 公共方法 ***


        /// <summary>
        /// Converts a single model object into a one-row "RetDataSet" table and appends the
        /// TotalSize table, so Tables[0] and Tables[1] follow the layout of the paged path.
        /// </summary>
        private void GetEasyUiDs<T>(T t, ref DataSet Ds)
        {
            List<T> listNew = new List<T>();
            listNew.Add(t);
            Ds = Common.AppUitls.Current.ToDataSet1(listNew, "RetDataSet");
            //添加表

            Ds.Tables.Add(DataTableTotalSize());
        }

        private static string SqlText(string value)
        {
            // Doubles single quotes so a value like O'Neil becomes O''Neil inside a quoted SQL
            // literal; null becomes an empty string.
            return value == null ? "" : value.Replace("'", "''");
        }

        #endregion
    }
}
