/*
 * Holds the statistics query's filter state and the helpers that prepare per-operator option rows
 * and result sets. InsCostID and InsRoomID each first delete the operator's existing option rows,
 * keyed on the user code. They then insert one row per nonzero ID parsed from a comma list.
 * GetEasyUiDs turns one object into a DataSet named "RetDataSet" and appends a TotalSize table
 * fixed at "0".
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Collections;

namespace Libraries
{
    public partial class MultiFeesColligateStatist : PubInfo
    {
        #region 统计查询

        private string strStatCode = "", StatID = "";
        private int iCorpID = 0, iCommID = 0;
        private string strOptUserCode = "";
        private string SQLConnStr = "";

        private string strFeeDueDate1 = "", strFeeDueDate2 = "", strChargeDate1 = "", strChargeDate2 = "", strUserCode = "";
        private string RegionSNums = "";
        private int iRoomState = 0;
        public long iSelCustID = 0;
        private long iSelRoomID = 0;
        private int iListType = 0;
        private int iFeesDateType = 1;
        private string strBuildSNums = "", strCommIDs = "", strCostNames = "", strCommNames = "", strCostIDs = "", strStanIDs = "", strCorpCostIDs = "", strCarparkIDs = "", strRoomIDs = "", strParkIDs = "";
        private string strOptCode = "";
        private string strRoomStates = "";
        private int iIsPrec = 1;
        private string DetailType = "";
        #endregion




        /// <summary>
        /// The parameters shadow the same-named fields, so this method reads only its arguments and
        /// never the class state. Each nonzero community ID is paired with every nonzero corporate
        /// cost ID: "1,2" with "7,8,9" gives six inserts.
        /// </summary>
        private void InsCostID(string strCommIDs, string strCorpCostIDs, string strOptUserCode, string strOptCode, string SQLConnStr)
        {
            // This local also shadows the field iCommID, so assigning it leaves the field
            // unchanged.
            int iCommID = 0;
            // The delete runs before any insert and also when both lists are empty, so every call
            // clears the operator's earlier rows.
            new BusinessRule.VelneRo(SQLConnStr).HSPR_CostItemOpt_DeleteMain(strOptUserCode);
            if (strCommIDs != "")
            {
                string[] arrCom = strCommIDs.Split(',');
                foreach (var Commstr in arrCom)
                {
                    iCommID = AppGlobal.StrToInt(Commstr);
                    if (iCommID != 0)
                    {
                        if (strCorpCostIDs != "")
                        {
                            string[] arrList = strCorpCostIDs.Split(',');
                            foreach (var str in arrList)
                            {
                                long iCorpCostID = AppGlobal.StrToLong(str);
                                if (iCorpCostID != 0)
                                {
                                    new BusinessRule.VelneRo(SQLConnStr).HSPR_CostItemOpt_CorpInsert(iCommID, iCorpCostID, strOptUserCode, strOptCode);
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // With no communities given, each cost is inserted once with community ID 0.
                iCommID = 0;
                if (strCorpCostIDs != "")
                {
                    string[] arrList = strCorpCostIDs.Split(',');
                    foreach (var str in arrList)
                    {
                        long iCorpCostID = AppGlobal.StrToLong(str);
                        if (iCorpCostID != 0)
                        {
                            new BusinessRule.VelneRo(SQLConnStr).HSPR_CostItemOpt_CorpInsert(iCommID, iCorpCostID, strOptUserCode, strOptCode);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Uses the same clear-then-insert pattern for rooms. For example, "3,0,5" clears the rows
        /// and then inserts rooms 3 and 5, skipping the entry that converts to 0.
        /// </summary>
        private void InsRoomID(string strRoomIDs, string strOptUserCode, string strOptCode, string ConnStr)
        {
            long iRoomID = 0;
            new BusinessRule.VelneRo(ConnStr).HSPR_RoomOpt_DeleteMain(strOptUserCode);
            if (strRoomIDs != "")
            {
                string[] arrList = strRoomIDs.Split(',');
                foreach (var str in arrList)
                {
                    iRoomID = AppGlobal.StrToLong(str);
                    if (iRoomID != 0)
                    {
                        new BusinessRule.VelneRo(ConnStr).HSPR_RoomOpt_Insert(iRoomID, strOptUserCode, strOptCode);
                    }
                }
            }
        }
        /// <summary>
        /// Builds a one-column, one-row table whose TotalSize value is the string "0".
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
        private void GetEasyUiDs<T>(T t, ref DataSet Ds)
        {
            List<T> list = new List<T>();
            list.Add(t);
            // Replaces whatever DataSet the caller passed in; the ref parameter is how the new one
            // reaches the caller.
            Ds = Common.AppUitls.Current.ToDataSet1((IList)list, "RetDataSet");
            // The list table stays first, and TotalSize becomes the second table.
            Ds.Tables.Add(DataTableTotalSize());
        }
    }
}
