/*
 * Manages corporate charge standards and WeChat fee types and items. Operate routes the request
 * table by operation name to handlers for listing, saving, locking, granting standards to
 * communities and deleting; each handler reads only the first row. Most writes are calls on
 * BusinessRule.VelneRo opened with the login connection string. List handlers assemble SQL filter
 * text, page through views with BaseGetData.GetList and return EasyUI grid JSON. Grant and lock
 * handlers parse a JSON array held in one field and make the same call for each entry. Success is
 * "true"; failures return "false" strings with differing separators, or surface as exceptions
 * where nothing catches them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using ELBELIA.DBUtility;
using Common;
using System.Transactions;
using System.Data.Common;
using ELBELIA.Model;

namespace Libraries
{
    public class CostStan : PubInfo
    {
        /// <summary>
        /// Bp carries the login session: the connection string, user code, corp ID and community ID
        /// used throughout.
        /// </summary>
        BasePage Bp = new BasePage();

        /// <summary>
        /// Every handler receives the whole table but reads only Rows[0]; an OpType not listed
        /// returns an empty string.
        /// </summary>
        public override string Operate(string OpType, DataTable Data)
        {
            string ReturnStr = "";
            Libraries.EasyUiTree op = new EasyUiTree();
            System.Data.DataSet ds = new DataSet();
            DataRow Row = Data.Rows[0];
            StringBuilder sb = new StringBuilder();

            switch (OpType)
            {
                case "Del":
                    ReturnStr = Del(Data);
                    break;
                case "List":
                    ReturnStr = List(Data);

                    break;
                case "Save":
                    ReturnStr = Save(Data);
                    break;

                case "SaveComm":
                    ReturnStr = SaveComm(Data);
                    break;

                case "LockStan":
                    ReturnStr = LockStan(Data);
                    break;

                case "UnLockStan":
                    ReturnStr = UnLockStan(Data);
                    break;

                case "ConditionList":
                    ReturnStr = ConditionList(Data);
                    break;
                case "ConditionListStandard":
                    ReturnStr = ConditionListStandard(Data);
                    break;
                case "StanGrant":
                    ReturnStr = StanGrant(Data);
                    break;

                case "StanUnGrant":
                    ReturnStr = StanUnGrant(Data);
                    break;
                case "WeChatCorpCostTypeList":
                    ReturnStr = WeChatCorpCostTypeList(Data);
                    break;
                case "WeChatCorpCostTypeDel":
                    ReturnStr = WeChatCorpCostTypeDel(Data);
                    break;
                case "WeChatCorpCostItemList":
                    ReturnStr = WeChatCorpCostItemList(Data);
                    break;
                case "WeChatCostItemDel":
                    ReturnStr = WeChatCostItemDel(Data);
                    break;
                case "CorpCostItemList":
                    ReturnStr = CorpCostItemList(Data);
                    break;
            }
            return ReturnStr;
        }

        /// <summary>
        /// 在多个园区授权当前标准
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string StanGrant(DataTable Data)
        {
            DataRow Row = Data.Rows[0];
            string GrantCommRows = Row["GrantCommRows"].ToString();
            string GrantStanRows = Row["GrantStanRows"].ToString();
            // GrantCommRows and GrantStanRows arrive as JSON arrays; every community is paired
            // with every standard, so 2 communities and 3 standards give 6 transfer calls.
            DataTable GrantCommRowsTable = JSONHelper.JsonToDataTable(Row["GrantCommRows"].ToString());
            DataTable GrantStanRowsTable = JSONHelper.JsonToDataTable(Row["GrantStanRows"].ToString());

            foreach (DataRow tmpRow in GrantCommRowsTable.Rows)       //循环园区
            {
                int CommID = AppGlobal.StrToInt(tmpRow["InPopedom"].ToString());
                foreach (DataRow tmpStanRow in GrantStanRowsTable.Rows)  //循环标准
                {
                    // A community whose InPopedom does not parse to a positive ID is skipped for
                    // all standards.
                    if (CommID > 0)
                    {
                        int CorpStanID = AppGlobal.StrToInt(tmpStanRow["CorpStanID"].ToString());
                        // Mode 1 is passed here for granting; StanUnGrant passes 3 to the same
                        // transfer call.
                        new BusinessRule.VelneRo(Bp.LoginSQLConnStr).HSPR_CorpCostStandard_Transfer(CorpStanID, CommID, 1);
                    }
                }
            }
            return "true";
        }

        /// <summary>
        ///  在多个园区取消授权当前标准
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string StanUnGrant(DataTable Data)
        {
            DataRow Row = Data.Rows[0];
            string GrantCommRows = Row["GrantCommRows"].ToString();
            string GrantStanRows = Row["GrantStanRows"].ToString();
            DataTable GrantCommRowsTable = JSONHelper.JsonToDataTable(Row["GrantCommRows"].ToString());
            DataTable GrantStanRowsTable = JSONHelper.JsonToDataTable(Row["GrantStanRows"].ToString());

            foreach (DataRow tmpRow in GrantCommRowsTable.Rows)       //循环园区
            {
                int CommID = AppGlobal.StrToInt(tmpRow["InPopedom"].ToString());
                foreach (DataRow tmpStanRow in GrantStanRowsTable.Rows)  //循环标准
                {
                    if (CommID > 0)
                    {
                        int CorpStanID = AppGlobal.StrToInt(tmpStanRow["CorpStanID"].ToString());
                        string ConnectionString = "";
                        // If looking up the community's own connection string throws, the error is
                        // swallowed and the use check runs with ConnectionString as it was
                        // initialised.
                        if (CommID > 0)
                        {
                            try
                            {
                                ConnectionString = 核心.Burst.GetCommBurstConnectonStr(CommID.ToString(), Bp.LoginCorpID);
                            }
                            catch
                            {
                            }
                        }
                        // The use check runs on the community's connection, while the transfer
                        // below runs on the login connection.
                        bool CostStandardIsUse = new BusinessRule.VelneRo(ConnectionString).HSPR_CostStandard_CheckUse(CorpStanID, CommID);
                        // A true result lets the mode 3 transfer go ahead; a false result returns
                        // at once, and transfers already made for earlier pairs stay in place.
                        if (CostStandardIsUse)
                        {
                            new BusinessRule.VelneRo(Bp.LoginSQLConnStr).HSPR_CorpCostStandard_Transfer(CorpStanID, CommID, 3);
                        }
                        else
                        {
                            return "false:已使用，不能删除";
                        }
                    }
                }
            }
            return "true";
        }

        /// <summary>
        ///锁定标准
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string LockStan(DataTable Data)
        {
            DataRow Row = Data.Rows[0];
            // LockRows is a JSON array; each entry's CorpStanID gets its own update call, so an
            // exception partway leaves earlier entries already locked.
            DataTable LockRowsTable = JSONHelper.JsonToDataTable(Row["LockRows"].ToString());

            foreach (DataRow tmpRow in LockRowsTable.Rows)
            {
                long CorpStanID = AppGlobal.StrToLong(tmpRow["CorpStanID"].ToString());
                new BusinessRule.VelneRo(Bp.LoginSQLConnStr).HSPR_CorpCostStandard_UpdateIsLock(CorpStanID, 1);//0是解锁，1是锁定
            }
            return "true";
        }
        /// <summary>
        ///解锁标准
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string UnLockStan(DataTable Data)
        {
            DataRow Row = Data.Rows[0];
            DataTable LockRowsTable = JSONHelper.JsonToDataTable(Row["LockRows"].ToString());

            foreach (DataRow tmpRow in LockRowsTable.Rows)
            {
                // Same loop as LockStan, passing 0 instead of 1 for every entry.
                long CorpStanID = AppGlobal.StrToLong(tmpRow["CorpStanID"].ToString());
                new BusinessRule.VelneRo(Bp.LoginSQLConnStr).HSPR_CorpCostStandard_UpdateIsLock(CorpStanID, 0);//0是解锁，1是锁定
            }
            return "true";
        }

        /// <summary>
        /// 是否有使用条件的标准列表
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string ConditionList(DataTable Data)
        {
            DataRow Row = Data.Rows[0];
            string Filter = "  and isnull(IsDelete,0) = 0 ";
            if (Row["CostCode"].ToString().Trim() != "")
            {
                Filter += " And CostCode like '" + AppGlobal.ChkStr(Row["CostCode"].ToString().Trim()) + "%'";
            }
            string[,] Coluns = { { "StanName", "string" }, { "SysCostSign", "string" }, { "CostName", "string" } };
            Filter += BaseFun.ConvertSearchSql(Row, Coluns);
            int totalPage; int total;
            // Only the CorpStanID clause, with its quotes doubled, reaches the query, which
            // returns page 1 with up to 999 condition rows ordered by IID, so a standard's
            // conditions arrive as a single grid page.
            System.Data.DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out totalPage, out total, " AND CorpStanID='" + Data.Rows[0]["CorpStanID"].ToString().Replace("'", "''") + "'", 1, 999, "IID", 1,

                                                      "view_HSPR_CorpCostStanCondition_Filter", "IID");
            String JsonStr = JSONHelper.ToEasyUiGrid(ds);

            return JsonStr;
        }
        /// <summary>
        /// 是否有使用条件的标准列表
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string ConditionListStandard(DataTable Data)
        {
            DataRow Row = Data.Rows[0];
            string Filter = "  and isnull(IsDelete,0) = 0 ";
            if (Row["CorpStanID"].ToString().Trim() != "")
            {
                Filter += " And CorpStanID = '" + AppGlobal.ChkStr(Row["CorpStanID"].ToString().Trim()) + "'";
            }
            int totalPage; int total;
            // Same query as ConditionList: page 1, up to 999 rows ordered by IID for the given
            // CorpStanID.
            System.Data.DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out totalPage, out total, " AND CorpStanID='" + Data.Rows[0]["CorpStanID"].ToString().Replace("'", "''") + "'", 1, 999, "IID", 1,
                                                      "view_HSPR_CorpCostStanCondition_Filter", "IID");
            String JsonStr = JSONHelper.ToEasyUiGrid(ds);

            return JsonStr;
        }

        /// <summary>
        ///删除收费标准
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string Del(DataTable Data)
        {
            DataRow Row = Data.Rows[0];
            bool CanDel = true;

            if (CanDel)
            {
                // The CorpStanID text is parsed with StrToLong before the delete call; any
                // exception from that call is not caught here and reaches the caller.
                new BusinessRule.VelneRo(Bp.LoginSQLConnStr).HSPR_CorpCostStandard_Base_Delete(AppGlobal.StrToLong(Row["CorpStanID"].ToString()));
            }
            else
            {
                return "false:删除失败,当前收费标准已锁定或已使用";
            }
            return "true";
        }

        /// <summary>
        /// 列表
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string List(DataTable Data)
        {
            DataRow Row = Data.Rows[0];
            string CostCode = "";
            // CostCode and IsLock are optional columns; a missing one counts as blank and adds no
            // filter.
            if (Data.Columns.Contains("CostCode"))
                CostCode = Row["CostCode"].ToString().Trim();
            string IsLock = "";
            if (Data.Columns.Contains("IsLock"))
                IsLock = Row["IsLock"].ToString().Trim();

            // Rows flagged IsDelete are always excluded, and a null flag counts as 0; CostCode
            // matches as a prefix.
            string Filter = "  and isnull(IsDelete,0) = 0 ";
            if (CostCode != "")
            {
                Filter += " And CostCode like '" + AppGlobal.ChkStr(CostCode) + "%'";
            }
            if (IsLock != "")
            {
                // IsLock is written as a number, so the text "1" becomes isnull(IsLock,0) = 1.
                Filter += " And isnull(IsLock,0) = " + AppGlobal.StrToInt(IsLock).ToString() + " "; ;
            }

            string[,] Coluns = { { "StanName", "string" }, { "SysCostSign", "string" }, { "CostName", "string" } };
            Filter += BaseFun.ConvertSearchSql(Row, Coluns);

            if (Row.Table.Columns.Contains("CommName"))
            {
                string CommString = "";

                int i = 1;
                if (Row["CommName"].ToString() != "")
                {
                    // CommName is comma-separated; each part becomes a LIKE test on CorpCostComms
                    // and the tests are joined with OR, so "A,B" yields AND (CorpCostComms LIKE
                    // '%A%' OR CorpCostComms LIKE '%B%'). i marks the first part so that no
                    // leading OR is written.
                    string[] CommValues = Row["CommName"].ToString().Split(',');

                    foreach (string Value in CommValues)
                    {
                        if (i == 1)
                        {
                            CommString = CommString + "CorpCostComms LIKE '%" + Value.Replace("'", "''") + "%'";
                        }
                        else
                        {
                            CommString = CommString + " OR CorpCostComms LIKE '%" + Value.Replace("'", "''") + "%'";
                        }
                        i++;
                    }

                    Filter = Filter + " AND (" + CommString + ")";
                }

            }
            string StanName = "";
            if (Data.Columns.Contains("StanSign"))
            {
                StanName = Row["StanSign"].ToString();
            }
            if (StanName.Trim() != "")
            {
                // StanSign matches as a substring, taken from the StanSign column when it exists.
                Filter += " and StanSign like '%" + AppGlobal.ChkStr(StanName.Trim()) + "%'";
            }

            // The finished filter is stored on Bp after every clause is appended, so it holds the
            // same conditions the grid query uses.
            Bp.LoginExcelSQL = Filter;
            int totalPage; int total;
            // Rows sort by CostCode, StanSign, then CorpStanID; page and rows must be numeric or
            // Convert throws.
            System.Data.DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out totalPage, out total, Filter.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "CostCode,StanSign,CorpStanID", 0,
                                                      "view_HSPR_CorpCostStandard_Filter", "CorpStanID");
            String JsonStr = JSONHelper.ToEasyUiGrid(ds);

            return JsonStr;
        }

        /// <summary>
        /// 新建、编辑
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string Save(DataTable Data)
        {
            DataRow Row = Data.Rows[0];
            DBComTables.Charges.TbHSPRCorpCostStandard Model = new DBComTables.Charges.TbHSPRCorpCostStandard();
            // The model is filled from the row, and DelinDay and IsStanRange are then overwritten
            // below.
            Model = BaseModel<DBComTables.Charges.TbHSPRCorpCostStandard>.ToModel(Row);

            long CorpStanID = AppGlobal.StrToLong(Row["CorpStanID"].ToString());
            int Month = AppGlobal.StrToInt(Row["DelinMonth"].ToString());
            int Day = AppGlobal.StrToInt(Row["DelinDay"].ToString());
            // Month and day are packed into one number: DelinMonth 3 and DelinDay 15 give 3 * 100
            // + 15 = 315.
            Model.DelinDay = Month * 100 + Day;
            // IsStanRange keeps the requested value only when IsCondition is 1; otherwise it is
            // forced to 0.
            if (Model.IsCondition == 1)
            {
                Model.IsStanRange = AppGlobal.StrToInt(Row["IsStanRange"].ToString());
            }
            else
            {
                Model.IsStanRange = 0;
            }
            Model.UserCode = Bp.LoginUserCode;

            // Only "edit" updates; any other OpType inserts, and the insert hands the new ID back
            // through CorpStanID by ref, which the condition rows below then use.
            if (Row["OpType"].ToString() == "edit")
            {
                new BusinessRule.VelneRo(Bp.LoginSQLConnStr).HSPR_CorpCostStandard_Base_Update(ref Model);
            }
            else
            {
                new BusinessRule.VelneRo(Bp.LoginSQLConnStr).HSPR_CorpCostStandard_Base_Insert(ref Model, ref CorpStanID);
            }

            // Existing conditions are cleared before the new ones are inserted, so the saved list
            // replaces the old one instead of adding to it.
            HSPR_CorpCostStandardCondition_InsDelete(Row["CorpStanID"].ToString()); //先删除其下的条件

            // The literal text "[]" skips parsing, and no conditions are inserted for the
            // standard.
            if (Row["StanCondition"].ToString() != "[]")
            {
                DataTable StanConditionTable = JSONHelper.JsonToDataTable(Row["StanCondition"].ToString());

                foreach (DataRow tmpRow in StanConditionTable.Rows)
                {
                    DBComTables.Charges.TbHSPRCorpCostStanCondition ConditionModel = new DBComTables.Charges.TbHSPRCorpCostStanCondition();
                    ConditionModel.CorpStanID = CorpStanID;
                    // Each condition stores start and end bounds, an amount and an IsFix flag,
                    // parsed with StrToDec and StrToInt.
                    ConditionModel.StartCondition = AppGlobal.StrToDec(tmpRow["StartCondition"].ToString());
                    ConditionModel.EndCondition = AppGlobal.StrToDec(tmpRow["EndCondition"].ToString());
                    ConditionModel.CondStanAmount = AppGlobal.StrToDec(tmpRow["CondStanAmount"].ToString());
                    ConditionModel.IsFix = AppGlobal.StrToInt(tmpRow["IsFix"].ToString());
                    new BusinessRule.VelneRo(Bp.LoginSQLConnStr).HSPR_CorpCostStanCondition_Base_Insert(ConditionModel);
                }
            }

            //如果CorpStanID没有园区的条件，则根据园区默认标准转换园区条件
            new BusinessRule.VelneRo(Bp.LoginSQLConnStr).HSPR_CorpCostStanCondition_Transfer(CorpStanID);

            return "true";
        }
        private void HSPR_CorpCostStandardCondition_InsDelete(String CorpStanID)
        {
            // This sets the static DbHelperSQL connection string to the login connection, while
            // the procedure itself runs through a DbHelperSQLP on
            // PubConstant.PrivateConnectionString.
            ELBELIA.DBUtility.DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr.ToString();
            SqlParameter[] paras =
            {
                                     new SqlParameter("@CorpStanID", SqlDbType.VarChar, 36),
                                   
                                 };
            // The ID is passed as VarChar text of length 36.
            paras[0].Value = CorpStanID;


            DbHelperSQLP helper = new DbHelperSQLP(PubConstant.PrivateConnectionString);
            helper.RunProcedure("Proc_HSPR_CorpCostStandardCondition_InsDelete", paras, "RetDataSet");

        }
        /// <summary>
        /// 单个园区编辑
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string SaveComm(DataTable Data)
        {
            try
            {
                DataRow Row = Data.Rows[0];
                int month = AppGlobal.StrToInt(Row["DelinMonth"].ToString());
                int day = AppGlobal.StrToInt(Row["DelinDay"].ToString());
                // Updates the standard for the logged-in community (Bp.LoginCommID), with
                // DelinMonth and DelinDay packed as month * 100 + day as in Save; any exception
                // returns a bare "false" with no detail.
                new BusinessRule.VelneRo(Bp.LoginSQLConnStr).HSPR_CostStandard_UpdateStanAmount(AppGlobal.StrToInt(Bp.LoginCommID),
                                AppGlobal.StrToLong(Row["StanID"].ToString()), AppGlobal.StrToDec(Row["StanAmount"].ToString()),
                                Bp.LoginUserCode, AppGlobal.StrToDec(Row["Modulus"].ToString()), AppGlobal.StrToLong(Row["DelinType"].ToString()),
                                 AppGlobal.StrToInt(Row["DelinDelay"].ToString()), month * 100 + day, AppGlobal.StrToDec(Row["DelinRates"].ToString()));
            }
            catch  { return "false"; }
            return "true";
        }

        private string WeChatCorpCostTypeList(DataTable Data)
        {
            DataRow Row = Data.Rows[0];
            string filter = "";
            if (Data.Columns.Contains("FeesTypeName") && !string.IsNullOrEmpty(Row["FeesTypeName"].ToString()))
            {
                // The name filter matches [name] as a substring; quotes are doubled so the value
                // stays inside the literal.
                filter += " and [name] like '%" + Row["FeesTypeName"].ToString().Replace("'", "''") + "%' ";
            }
            if (Data.Columns.Contains("FeesTypeCommIDs") && !string.IsNullOrEmpty(Row["FeesTypeCommIDs"].ToString()))
            {
                // Charindex keeps rows whose CommID, as text, appears anywhere in the given
                // string, so "101,102" matches CommID 101 and 102.
                filter += " and Charindex(Convert(varchar(36),CommID),'" + Row["FeesTypeCommIDs"].ToString().Replace("'", "''") + "')>0 ";
            }

            int totalPage; int total;
            System.Data.DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out totalPage, out total, filter.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "OrganCode", 0,
                                                      "View_Tb_WChat_FeesType", "Id");
            String JsonStr = JSONHelper.ToEasyUiGrid(ds);

            return JsonStr;
        }

        private String WeChatCorpCostTypeDel(DataTable Data)
        {
            String ReturnValue = "";
            try
            {
                DataRow Row = Data.Rows[0];
                string Id = Row["Id"].ToString();


                SqlParameter[] Paras ={
                                         new SqlParameter("Id",SqlDbType.NVarChar),
                                    };
                Paras[0].Value = Id;

                DbHelperSQLP Helper = new DbHelperSQLP(Bp.LoginSQLConnStr);
                // The result is "true|" with a message, or "false|" plus the exception message,
                // using a pipe where StanUnGrant and Del use a colon.
                Helper.RunProcedure("Proc_Tb_WChat_FeesType_Del", Paras, "dSet");
                ReturnValue = "true|成功!";
            }
            catch (Exception err)
            {
                ReturnValue = "false|" + err.Message;
            }
            return ReturnValue;
        }

        private String WeChatCostItemDel(DataTable Data)
        {
            string returnstr = "";
            try
            {
                DataRow Row = Data.Rows[0];
                string Id = Row["Id"].ToString();


                SqlParameter[] Paras ={
                                         new SqlParameter("Id",SqlDbType.NVarChar),
                                    };
                Paras[0].Value = Id;

                DbHelperSQLP Helper = new DbHelperSQLP(Bp.LoginSQLConnStr);
                // Same pipe-separated result format as WeChatCorpCostTypeDel, here for the item
                // procedure.
                Helper.RunProcedure("Proc_Tb_WChat_FeesTypeItem_Del", Paras, "dSet");

                returnstr = "true|成功!";
            }
            catch (Exception ex)
            {
                returnstr = "false|" + ex.Message;
            }
            return returnstr;
        }

        private string WeChatCorpCostItemList(DataTable Data)
        {
            DataRow Row = Data.Rows[0];
            string filter = "";
            if (Data.Columns.Contains("FeesTypeId"))
            {
                // The TypeId clause is added whenever the FeesTypeId column exists, even when its
                // value is blank, unlike the two filters below.
                filter += " and TypeId='" + Row["FeesTypeId"].ToString().Replace("'", "''") + "' ";
            }
            if (Data.Columns.Contains("FeesItemName") && !string.IsNullOrEmpty(Row["FeesItemName"].ToString()))
            {
                filter += " and CostName like '%" + Row["FeesItemName"].ToString().Replace("'", "''") + "%' ";
            }
            if (Data.Columns.Contains("FeesItemCommIDs") && !string.IsNullOrEmpty(Row["FeesItemCommIDs"].ToString()))
            {
                // Same Charindex containment test as in WeChatCorpCostTypeList, applied to the
                // item's CommID.
                filter += " and Charindex(Convert(varchar(36),CommID),'" + Row["FeesItemCommIDs"].ToString().Replace("'", "''") + "')>0 ";
            }

            int totalPage; int total;
            // Items are sorted by OrganCode and keyed on Id, paged by the request's page and rows
            // values.
            System.Data.DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out totalPage, out total, filter.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "OrganCode", 0,
                                                      "View_Tb_WChat_FeesTypeItem", "Id");
            String JsonStr = JSONHelper.ToEasyUiGrid(ds);

            return JsonStr;
        }

        private string CorpCostItemList(DataTable Data)
        {
            DataRow Row = Data.Rows[0];
            // The request row is not used as a filter; the full set of cost items is loaded and
            // turned into tree JSON.
            DataTable dt = new BusinessRule.VelneRo(Bp.LoginSQLConnStr).HSPR_CorpCostItem_GetAllNodes_WeChat();
            Libraries.EasyUiTree op = new EasyUiTree();
            // Nodes are built from CostCode, CostName and PrentCostCode, and the listed columns
            // are passed along as the extra field list.
            string JsonStr = op.GetTreeJsonByTable(dt, "CostCode", "CostName", "PrentCostCode", "", "CorpCostID,CostCode,SysCostSign,RoundingNum,IsTreeRoot,PrentCostCode,spmc,spsm,ggxh,dw,sl");
            return JsonStr;
        }
    }
}
