/*
 * Wraps the database calls for fee management: pre-store offsets and registrations, billing
 * settings, receivable and input fees with their detail lines, and fee calculation and splitting.
 * Most record methods follow one path: create a RuleDataAchieve.Charges builder, put the item or
 * key fields on its Item, ask SQLParamters for the command matching a DbParamtersEnum value, run
 * it through DAccess, then call Dispose. The other methods fill a DbParamters object by hand with
 * a stored procedure name, a parameter list string and typed values. The inserts for billing
 * settings, receivable fees and input fees first run a GetMaxNum query for the item's community
 * and write the result into the item as its key. Methods that read output parameters call
 * PrepareCall, RegisterOutParameter, the argument-less DataTable() and then the typed getters, in
 * that order.
 */
using System;
using System.Text;
using System.Data;
namespace BusinessRule
{
    #region

    /// <summary>
    /// 类名：VelneRo
    /// 说明：业务规则处理类 
    /// 功能：
    ///     1、各类逻辑处理
    /// </summary>
    #endregion
    public partial class VelneRo
    {

        #region 费用管理计费方法

        #region 预存冲减费用

        /// <summary>
        /// Writes the offset item's fields through the offset builder's Update command. Nothing is
        /// returned to the caller, and the item itself is not changed here.
        /// </summary>
        public void HSPR_PreCostsCan_Base_Update(ref DBComTables.Charges.TbHSPRPreCostsCan Item)
        {
            RuleDataAchieve.Charges.RDAHSPRPreCostsCan BL = new RuleDataAchieve.Charges.RDAHSPRPreCostsCan();

            BL.Item = Item;

            // SQLParamters picks the statement from the enum value. The same builder class serves
            // Update, Delete and Filter, so the enum is the only thing that differs between these
            // offset methods.
            KernelDev.DataAccess.DbParamters Parser = BL.SQLParamters(RuleDataAchieve.DbParamtersEnum.Update);

            DAccess.Excute(Parser);

            // Most public methods here end with Dispose once the command has run. The paging
            // methods and the private GetMaxNum helpers do not call it.
            Dispose();
        }

        /// <summary>
        /// BL.Item is read without being assigned, so the builder supplies its own item instance,
        /// and only IID is set on it before the Delete command is built.
        /// </summary>
        public void HSPR_PreCostsCan_Base_Delete(long IID)
        {
            RuleDataAchieve.Charges.RDAHSPRPreCostsCan BL = new RuleDataAchieve.Charges.RDAHSPRPreCostsCan();

            BL.Item.IID = IID;
            KernelDev.DataAccess.DbParamters Parser = BL.SQLParamters(RuleDataAchieve.DbParamtersEnum.Delete);

            DAccess.Excute(Parser);

            Dispose();
        }

        /// <summary>
        /// Returns the rows for the given offset item. Which of its fields act as conditions is
        /// decided by the builder's Filter command, and the table comes straight from
        /// DAccess.DataTable.
        /// </summary>
        public DataTable HSPR_PreCostsCan_Base_Filter(ref DBComTables.Charges.TbHSPRPreCostsCan Item)
        {
            DataTable Tble;

            RuleDataAchieve.Charges.RDAHSPRPreCostsCan BL = new RuleDataAchieve.Charges.RDAHSPRPreCostsCan();

            BL.Item = Item;

            KernelDev.DataAccess.DbParamters Parser = BL.SQLParamters(RuleDataAchieve.DbParamtersEnum.Filter);
            // The table is taken from DAccess before Dispose runs, so the caller still receives
            // it.
            Tble = DAccess.DataTable(Parser);
            Dispose();

            return Tble;
        }

        /// <summary>
        /// Second Delete overload, keyed on the pair PrecID and CanCostID instead of IID. Both
        /// overloads request the same Delete command and differ only in the fields set on the item.
        /// For example, PrecID 12 with CostID 3 fills those two fields and leaves IID untouched.
        /// </summary>
        public void HSPR_PreCostsCan_Base_Delete(long PrecID, long CostID)
        {
            RuleDataAchieve.Charges.RDAHSPRPreCostsCan BL = new RuleDataAchieve.Charges.RDAHSPRPreCostsCan();

            BL.Item.PrecID = PrecID;
            BL.Item.CanCostID = CostID;
            KernelDev.DataAccess.DbParamters Parser = BL.SQLParamters(RuleDataAchieve.DbParamtersEnum.Delete);

            DAccess.Excute(Parser);

            Dispose();
        }

        #endregion

        #region HSPR_PreCostsHand_Base 预存登记
        /// <summary>
        /// 预存登记新增数据事务处理方法
        /// </summary>
        public void HSPR_PreCostsHand_Base_Insert(ref DBComTables.Charges.TbHSPRPreCostsHand Item)
        {
            // Same builder pattern, using the registration builder with the Insert command. No
            // GetMaxNum call comes before it, so the key fields go in as the caller set them.
            RuleDataAchieve.Charges.RDAHSPRPreCostsHand BL = new RuleDataAchieve.Charges.RDAHSPRPreCostsHand();

            BL.Item = Item;

            KernelDev.DataAccess.DbParamters Parser = BL.SQLParamters(RuleDataAchieve.DbParamtersEnum.Insert);

            DAccess.Excute(Parser);

            Dispose();
        }

        /// <summary>
        /// 预存登记更新数据事务处理方法
        /// </summary>
        public void HSPR_PreCostsHand_Base_Update(ref DBComTables.Charges.TbHSPRPreCostsHand Item)
        {
            // Passes the caller's registration item to the builder unchanged. This method does not
            // modify Item.
            RuleDataAchieve.Charges.RDAHSPRPreCostsHand BL = new RuleDataAchieve.Charges.RDAHSPRPreCostsHand();

            BL.Item = Item;

            KernelDev.DataAccess.DbParamters Parser = BL.SQLParamters(RuleDataAchieve.DbParamtersEnum.Update);

            DAccess.Excute(Parser);

            Dispose();
        }

        /// <summary>
        /// 预存登记按ID删除方法
        /// </summary>
        /// <param name="IID">预存登记ID</param>
        public void HSPR_PreCostsHand_Base_Delete(long IID)
        {
            // Deletes a registration by IID on a builder-supplied item, mirroring the offset
            // Delete by IID.
            RuleDataAchieve.Charges.RDAHSPRPreCostsHand BL = new RuleDataAchieve.Charges.RDAHSPRPreCostsHand();

            BL.Item.IID = IID;
            KernelDev.DataAccess.DbParamters Parser = BL.SQLParamters(RuleDataAchieve.DbParamtersEnum.Delete);

            DAccess.Excute(Parser);

            Dispose();
        }

        /// <summary>
        /// Registration filter: returns the table that DAccess builds from the Filter command for
        /// this item.
        /// </summary>
        public DataTable HSPR_PreCostsHand_Base_Filter(ref DBComTables.Charges.TbHSPRPreCostsHand Item)
        {
            DataTable Tble;

            RuleDataAchieve.Charges.RDAHSPRPreCostsHand BL = new RuleDataAchieve.Charges.RDAHSPRPreCostsHand();

            BL.Item = Item;

            KernelDev.DataAccess.DbParamters Parser = BL.SQLParamters(RuleDataAchieve.DbParamtersEnum.Filter);
            Tble = DAccess.DataTable(Parser);
            Dispose();

            return Tble;
        }

        /// <summary>
        /// 预存登记按ID删除方法
        /// </summary>
        /// <param name="PrecID">预存登记ID</param>
        public void HSPR_PreCostsHand_Base_Delete(long PrecID, long HandID)
        {
            // Overload keyed on PrecID and HandID. HandID fills the item's HandID field, in the
            // same position that CanCostID has in the offset overload.
            RuleDataAchieve.Charges.RDAHSPRPreCostsHand BL = new RuleDataAchieve.Charges.RDAHSPRPreCostsHand();

            BL.Item.PrecID = PrecID;
            BL.Item.HandID = HandID;
            KernelDev.DataAccess.DbParamters Parser = BL.SQLParamters(RuleDataAchieve.DbParamtersEnum.Delete);

            DAccess.Excute(Parser);

            Dispose();
        }


        #endregion

        #region 计费设置

        /// <summary>
        /// 计费设置新增数据事务处理方法
        /// </summary>
        public void HSPR_AuditingSet_Base_Insert(ref DBComTables.Charges.TbHSPRAuditingSet Item)
        {
            // The new SetID comes from the GetMaxNum query scoped to Item.CommID with an empty
            // extra condition. If that query yields no row, or a first cell that does not convert,
            // the key becomes 0.
            long lngTemp = HSPR_AuditingSet_GetMaxNum(Item.CommID, "");

            // Because Item is passed by ref, the caller's variable carries the assigned SetID
            // after the call returns.
            Item.SetID = lngTemp;

            RuleDataAchieve.Charges.RDAHSPRAuditingSet BL = new RuleDataAchieve.Charges.RDAHSPRAuditingSet();

            BL.Item = Item;

            KernelDev.DataAccess.DbParamters Parser = BL.SQLParamters(RuleDataAchieve.DbParamtersEnum.Insert);

            DAccess.Excute(Parser);

            Dispose();
        }

        /// <summary>
        /// 计费设置更新数据事务处理方法
        /// </summary>
        public void HSPR_AuditingSet_Base_Update(ref DBComTables.Charges.TbHSPRAuditingSet Item)
        {
            // No key is fetched for an update, so the builder receives whatever SetID the caller
            // put on the item.
            RuleDataAchieve.Charges.RDAHSPRAuditingSet BL = new RuleDataAchieve.Charges.RDAHSPRAuditingSet();

            BL.Item = Item;

            KernelDev.DataAccess.DbParamters Parser = BL.SQLParamters(RuleDataAchieve.DbParamtersEnum.Update);

            DAccess.Excute(Parser);

            Dispose();
        }

        /// <summary>
        /// 计费设置按ID删除方法
        /// </summary>
        /// <param name="SetID">计费设置ID</param>
        public void HSPR_AuditingSet_Base_Delete(long SetID)
        {
            // Deletes a billing setting by SetID through the builder's Delete command, on a
            // builder-supplied item.
            RuleDataAchieve.Charges.RDAHSPRAuditingSet BL = new RuleDataAchieve.Charges.RDAHSPRAuditingSet();

            BL.Item.SetID = SetID;
            KernelDev.DataAccess.DbParamters Parser = BL.SQLParamters(RuleDataAchieve.DbParamtersEnum.Delete);

            DAccess.Excute(Parser);

            Dispose();
        }

        /// <summary>
        /// Calls the incident-setting procedure directly with two integer flags sent as SmallInt.
        /// No builder is involved, so the procedure name and parameter names here are the whole
        /// contract.
        /// </summary>
        public void HSPR_AuditingSet_IncidentDealSet(int IsCoordinate, int IsDisp)
        {
            KernelDev.DataAccess.DbParamters Parser = new KernelDev.DataAccess.DbParamters();
            Parser.CommandText = "Proc_HSPR_AuditingSet_IncidentDealSet";
            Parser.CommandType = CommandType.StoredProcedure;
            // ProcParamters names each parameter with its @ prefix, in the same order as the Add
            // calls below. The Add calls take the names without the prefix.
            Parser.ProcParamters = "@IsCoordinate,@IsDisp";
            Parser.Add("IsCoordinate", IsCoordinate, System.Data.SqlDbType.SmallInt);
            Parser.Add("IsDisp", IsDisp, System.Data.SqlDbType.SmallInt);
            DAccess.Excute(Parser);

            Dispose();
        }

        /// <summary>
        /// Filters billing settings by item fields, following the same pattern as the other Filter
        /// methods.
        /// </summary>
        public DataTable HSPR_AuditingSet_Base_Filter(ref DBComTables.Charges.TbHSPRAuditingSet Item)
        {
            DataTable Tble;

            RuleDataAchieve.Charges.RDAHSPRAuditingSet BL = new RuleDataAchieve.Charges.RDAHSPRAuditingSet();

            BL.Item = Item;

            KernelDev.DataAccess.DbParamters Parser = BL.SQLParamters(RuleDataAchieve.DbParamtersEnum.Filter);
            Tble = DAccess.DataTable(Parser);
            Dispose();

            return Tble;
        }

        /// <summary>
        /// Overload that takes a condition string and sends it unchanged as the single SQLEx value
        /// of the settings filter procedure. The caller builds the whole condition text.
        /// </summary>
        public DataTable HSPR_AuditingSet_Base_Filter(string strWhere)
        {
            KernelDev.DataAccess.DbParamters Parser = new KernelDev.DataAccess.DbParamters();
            Parser.CommandText = "Proc_HSPR_AuditingSet_Filter";
            Parser.CommandType = CommandType.StoredProcedure;
            Parser.ProcParamters = "@SQLEx";
            // The integer after a string value is the parameter size: 1000 here, against 2000 for
            // the input-fee filter.
            Parser.Add("SQLEx", strWhere, 1000);

            DataTable Tble;

            Tble = DAccess.DataTable(Parser);

            Dispose();

            return Tble;

        }


        /// <summary>
        /// Reads the current maximum key for billing settings in one community. The builder's
        /// GetMaxNum command receives CommID and the extra SQLEx text, and the first column of the
        /// first row is converted to a long.
        /// </summary>
        private long HSPR_AuditingSet_GetMaxNum(int CommID, string strSQL)
        {
            long lngReturn = 0;

            RuleDataAchieve.Charges.RDAHSPRAuditingSet PropClass = new RuleDataAchieve.Charges.RDAHSPRAuditingSet();

            PropClass.Item.CommID = CommID;

            PropClass.Item.SQLEx = strSQL;
            KernelDev.DataAccess.DbParamters Parser = PropClass.SQLParamters(RuleDataAchieve.DbParamtersEnum.GetMaxNum);

            DataTable Tble = DAccess.DataTable(Parser);

            // With an empty result the method skips the conversion and returns 0.
            if (Tble.Rows.Count > 0)
            {
                try
                {
                    // The cell is converted through its string form. A DBNull cell becomes an
                    // empty string, which Convert.ToInt64 rejects, and the catch then leaves
                    // lngReturn at 0. A cell holding 57 returns 57.
                    lngReturn = Convert.ToInt64(Tble.Rows[0][0].ToString());
                }
                catch
                {
                }
            }
            // Only the local table is disposed here. The public caller of this helper ends with
            // Dispose itself.
            Tble.Dispose();

            return lngReturn;
        }

        #endregion

        #region 客户费用应收

        /// <summary>
        /// 客户费用应收新增数据事务处理方法
        /// </summary>
        public long HSPR_AuditingFees_Base_Insert(ref DBComTables.Charges.TbHSPRAuditingFees Item)
        {
            // Assigns the new AuditID from the fees GetMaxNum query for Item.CommID, then inserts.
            // The same value is also returned, so callers can read it either from the result or
            // from Item.AuditID.
            long lngTemp = HSPR_AuditingFees_GetMaxNum(Item.CommID, "");

            Item.AuditID = lngTemp;

            RuleDataAchieve.Charges.RDAHSPRAuditingFees BL = new RuleDataAchieve.Charges.RDAHSPRAuditingFees();

            BL.Item = Item;

            KernelDev.DataAccess.DbParamters Parser = BL.SQLParamters(RuleDataAchieve.DbParamtersEnum.Insert);

            DAccess.Excute(Parser);

            Dispose();

            // Returns the key that was written into Item. For example, it returns 57 when the
            // query returned 57, and 0 when the query gave no usable value.
            return lngTemp;
        }

        /// <summary>
        /// 客户费用应收更新数据事务处理方法
        /// </summary>
        public void HSPR_AuditingFees_Base_Update(ref DBComTables.Charges.TbHSPRAuditingFees Item)
        {
            // Update of a receivable fee: the item is handed to the builder as it is, with no key
            // lookup.
            RuleDataAchieve.Charges.RDAHSPRAuditingFees BL = new RuleDataAchieve.Charges.RDAHSPRAuditingFees();

            BL.Item = Item;

            KernelDev.DataAccess.DbParamters Parser = BL.SQLParamters(RuleDataAchieve.DbParamtersEnum.Update);

            DAccess.Excute(Parser);

            Dispose();
        }

        /// <summary>
        /// 客户费用应收按ID删除方法
        /// </summary>
        /// <param name="AuditID">客户费用应收ID</param>
        public void HSPR_AuditingFees_Base_Delete(long AuditID)
        {
            // Deletes a receivable fee by AuditID, on a builder-supplied item.
            RuleDataAchieve.Charges.RDAHSPRAuditingFees BL = new RuleDataAchieve.Charges.RDAHSPRAuditingFees();

            BL.Item.AuditID = AuditID;
            KernelDev.DataAccess.DbParamters Parser = BL.SQLParamters(RuleDataAchieve.DbParamtersEnum.Delete);

            DAccess.Excute(Parser);

            Dispose();
        }

        /// <summary>
        /// Filters receivable fees by the fields of the given item.
        /// </summary>
        public DataTable HSPR_AuditingFees_Base_Filter(ref DBComTables.Charges.TbHSPRAuditingFees Item)
        {
            DataTable Tble;

            RuleDataAchieve.Charges.RDAHSPRAuditingFees BL = new RuleDataAchieve.Charges.RDAHSPRAuditingFees();

            BL.Item = Item;

            KernelDev.DataAccess.DbParamters Parser = BL.SQLParamters(RuleDataAchieve.DbParamtersEnum.Filter);
            Tble = DAccess.DataTable(Parser);
            Dispose();

            return Tble;
        }

        /// <summary>
        /// Same insert sequence as the receivable-fee insert, but with the input-fee builder and
        /// its own GetMaxNum helper. The two kinds of record therefore draw keys from separate
        /// queries, even though both write a field named AuditID.
        /// </summary>
        public long HSPR_AuditingInputFees_Base_Insert(ref DBComTables.Charges.TbHSPRAuditingInputFees Item)
        {
            long lngTemp = HSPR_AuditingInputFees_GetMaxNum(Item.CommID, "");

            Item.AuditID = lngTemp;

            RuleDataAchieve.Charges.RDAHSPRAuditingInputFees BL = new RuleDataAchieve.Charges.RDAHSPRAuditingInputFees();

            BL.Item = Item;

            KernelDev.DataAccess.DbParamters Parser = BL.SQLParamters(RuleDataAchieve.DbParamtersEnum.Insert);

            DAccess.Excute(Parser);

            Dispose();

            return lngTemp;
        }

        /// <summary>
        /// Excel 费用批量导入
        /// </summary>
        public void Proc_HSPR_TempExcel(string AuditID, string LiveTypeName, string CustName, string BuildName, string RoomSign, DateTime FeesDueDate, DateTime AccountsDueDate, DateTime FeesStateDate, DateTime FeesEndDate, int CostSNum, string CostName, string DueAmount, string ParkName, string FeesMemo, string RoomState, string FeesCheckType, string CustID, int IsSplit)
        {
            // Sends one imported spreadsheet row to the import procedure. AuditID, DueAmount and
            // CustID travel as strings, while the four dates, CostSNum and IsSplit are typed
            // values.
            KernelDev.DataAccess.DbParamters Parser = new KernelDev.DataAccess.DbParamters();
            Parser.CommandText = "Proc_HSPR_TempExcel";
            Parser.CommandType = CommandType.StoredProcedure;
            Parser.ProcParamters = "@AuditID,@LiveTypeName,@CustName,@BuildName,@RoomSign,@FeesDueDate,@AccountsDueDate,@FeesStateDate,@FeesEndDate,@CostSNum,@CostName,@DueAmount,@ParkName,@FeesMemo,@RoomState,@FeesCheckType,@CustID,@IsSplit";
            // Each string parameter has its own size; keep these in step with the procedure's
            // declared lengths when changing them.
            Parser.Add("AuditID", AuditID, 100);
            Parser.Add("LiveTypeName", LiveTypeName, 100);
            Parser.Add("CustName", CustName, 50);
            Parser.Add("BuildName", BuildName, 20);
            Parser.Add("RoomSign", RoomSign, 200);
            Parser.Add("FeesDueDate", FeesDueDate, SqlDbType.DateTime);
            Parser.Add("AccountsDueDate", AccountsDueDate, SqlDbType.DateTime);
            Parser.Add("FeesStateDate", FeesStateDate, SqlDbType.DateTime);
            Parser.Add("FeesEndDate", FeesEndDate, SqlDbType.DateTime);
            Parser.Add("CostSNum", CostSNum, SqlDbType.Int);
            Parser.Add("CostName", CostName, 30);
            Parser.Add("DueAmount", DueAmount, 20);
            Parser.Add("ParkName", ParkName, 30);
            Parser.Add("FeesMemo", FeesMemo, 200);
            Parser.Add("RoomState", RoomState, 200);
            Parser.Add("FeesCheckType", FeesCheckType, 10);
            Parser.Add("CustID", CustID, 50);
            Parser.Add("IsSplit", IsSplit, SqlDbType.SmallInt);
            DAccess.Excute(Parser);
            Dispose();
        }
        #endregion

        #region 私有方法

        /// <summary>
        /// 取得最大识别码数字
        /// </summary>
        private long HSPR_AuditingFees_GetMaxNum(int CommID, string strSQL)
        {
            long lngReturn = 0;

            // Same lookup as the settings helper, but through the fees builder. In this class,
            // HSPR_AuditingFees_Base_Insert is its only caller.
            RuleDataAchieve.Charges.RDAHSPRAuditingFees PropClass = new RuleDataAchieve.Charges.RDAHSPRAuditingFees();

            PropClass.Item.CommID = CommID;

            PropClass.Item.SQLEx = strSQL;
            KernelDev.DataAccess.DbParamters Parser = PropClass.SQLParamters(RuleDataAchieve.DbParamtersEnum.GetMaxNum);

            DataTable Tble = DAccess.DataTable(Parser);

            if (Tble.Rows.Count > 0)
            {
                try
                {
                    // An empty or non-numeric first cell falls into the empty catch, and the
                    // method returns 0.
                    lngReturn = Convert.ToInt64(Tble.Rows[0][0].ToString());
                }
                catch
                {
                }
            }
            Tble.Dispose();

            return lngReturn;
        }


        private long HSPR_AuditingInputFees_GetMaxNum(int CommID, string strSQL)
        {
            long lngReturn = 0;

            // Input-fee counterpart of the lookup. In this class,
            // HSPR_AuditingInputFees_Base_Insert is its only caller.
            RuleDataAchieve.Charges.RDAHSPRAuditingInputFees PropClass = new RuleDataAchieve.Charges.RDAHSPRAuditingInputFees();

            PropClass.Item.CommID = CommID;

            PropClass.Item.SQLEx = strSQL;
            KernelDev.DataAccess.DbParamters Parser = PropClass.SQLParamters(RuleDataAchieve.DbParamtersEnum.GetMaxNum);

            DataTable Tble = DAccess.DataTable(Parser);

            if (Tble.Rows.Count > 0)
            {
                try
                {
                    lngReturn = Convert.ToInt64(Tble.Rows[0][0].ToString());
                }
                catch
                {
                }
            }
            Tble.Dispose();

            return lngReturn;
        }
        #endregion
        #region 分页处理
        /// <summary>
        /// Returns one page of rows from view_HSPR_AuditingFees_Filter, indexed and ordered by
        /// AuditID, by passing fixed view settings and the caller's condition to GetProcCutPages.
        /// The totals come back through the two out parameters.
        /// </summary>
        public DataTable HSPR_AuditingFees_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable _ReturnValue = null;

            #region

            String strViewName;
            String strShowFieldsList;
            string strOrderString;
            int IsAsc;
            string strWhereCondition;
            string IndexFldName;

            int IsShowRecordCount;

            // IsAsc and IsShowRecordCount are set to 1 and 0 and are passed through unchanged.
            IsAsc = 1;

            strShowFieldsList = "*";
            strWhereCondition = "";

            strViewName = "view_HSPR_AuditingFees_Filter";
            IndexFldName = "AuditID";
            IsShowRecordCount = 0;
            strOrderString = "AuditID";
            // The caller's condition is prefixed with one space. For example, "AuditID>10" becomes
            // " AuditID>10", and an empty SQLEx becomes " ".
            strWhereCondition = " " + SQLEx;

            #endregion

            // GetProcCutPages takes Counts before pageCount, and PageSize before PageNo. That is
            // the reverse of this method's own parameter order, so keep the positions as they are
            // when editing.
            _ReturnValue = GetProcCutPages(out Counts, out pageCount, strViewName, strShowFieldsList, PageSize, PageNo, IndexFldName, IsAsc, strWhereCondition, strOrderString, IsShowRecordCount);





            return _ReturnValue;
        }
        #endregion

        /// <summary>
        /// Sets the auditing state of one receivable fee through the audit procedure. It passes the
        /// user code with size 20 and the role text with size 1000.
        /// </summary>
        public void HSPR_AuditingFees_Audit(long AuditID, int IsAuditing, string AuditUserCode, string AuditUserRoles)
        {
            KernelDev.DataAccess.DbParamters Parser = new KernelDev.DataAccess.DbParamters();
            Parser.CommandText = "Proc_HSPR_AuditingFees_Audit";
            Parser.CommandType = CommandType.StoredProcedure;
            Parser.ProcParamters = "@AuditID,@IsAuditing,@AuditUserCode,@AuditUserRoles";
            Parser.Add("AuditID", AuditID, SqlDbType.BigInt);
            Parser.Add("IsAuditing", IsAuditing, SqlDbType.SmallInt);
            Parser.Add("AuditUserCode", AuditUserCode, 20);
            Parser.Add("AuditUserRoles", AuditUserRoles, 1000);
            DAccess.Excute(Parser);

            Dispose();
        }

        /// <summary>
        /// Input-fee version of the audit call. It sends the same ID, flag and user code, but no
        /// role text.
        /// </summary>
        public void HSPR_AuditingInputFees_Audit(long AuditID, int IsAuditing, string AuditUserCode)
        {
            KernelDev.DataAccess.DbParamters Parser = new KernelDev.DataAccess.DbParamters();
            Parser.CommandText = "Proc_HSPR_AuditingInputFees_Audit";
            Parser.CommandType = CommandType.StoredProcedure;
            Parser.ProcParamters = "@AuditID,@IsAuditing,@AuditUserCode";
            Parser.Add("AuditID", AuditID, SqlDbType.BigInt);
            Parser.Add("IsAuditing", IsAuditing, SqlDbType.SmallInt);
            Parser.Add("AuditUserCode", AuditUserCode, 20);
            DAccess.Excute(Parser);

            Dispose();
        }

        #region 分页处理
        /// <summary>
        /// Same paging as the receivable-fee version, over view_HSPR_AuditingInputFees_Filter, also
        /// indexed and ordered by AuditID.
        /// </summary>
        public DataTable HSPR_AuditingInputFees_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable _ReturnValue = null;

            #region

            String strViewName;
            String strShowFieldsList;
            string strOrderString;
            int IsAsc;
            string strWhereCondition;
            string IndexFldName;

            int IsShowRecordCount;

            IsAsc = 1;

            strShowFieldsList = "*";
            strWhereCondition = "";

            strViewName = "view_HSPR_AuditingInputFees_Filter";
            IndexFldName = "AuditID";
            IsShowRecordCount = 0;
            strOrderString = "AuditID";
            // As in the receivable-fee version, a single space is put in front of the caller's
            // condition.
            strWhereCondition = " " + SQLEx;

            #endregion

            // The argument order matches the receivable-fee version: Counts, then pageCount, then
            // PageSize before PageNo.
            _ReturnValue = GetProcCutPages(out Counts, out pageCount, strViewName, strShowFieldsList, PageSize, PageNo, IndexFldName, IsAsc, strWhereCondition, strOrderString, IsShowRecordCount);





            return _ReturnValue;
        }
        #endregion

        /// <summary>
        /// Filters input fees by a condition string sent as SQLEx, with a size of 2000.
        /// </summary>
        public DataTable HSPR_AuditingInputFees_Base_Filter(string strSQL)
        {
            KernelDev.DataAccess.DbParamters Parser = new KernelDev.DataAccess.DbParamters();
            Parser.CommandText = "Proc_HSPR_AuditingInputFees_Base_Filter";
            Parser.CommandType = CommandType.StoredProcedure;
            Parser.ProcParamters = "@SQLEx";
            Parser.Add("SQLEx", strSQL, 2000);
            DataTable _ReturnValue = DAccess.DataTable(Parser);

            ;
            Dispose();

            return _ReturnValue;
        }

        #region 客户费用应收明细

        /// <summary>
        /// Inserts or updates one fee detail line through the procedure and reports two results.
        /// IsPass comes from an output parameter, and the return value is the Result column of the
        /// first returned row.
        /// </summary>
        public string HSPR_AuditingFeesDetail_InsUpdate(long AuditID, int CommID, long CustID, long RoomID, long CostID, long StanID, long HandID, string MeterSign, int CreYear, int CreMonth, int ChargeCycle, int BaseCycle, out int IsPass)
        {
            // Both results start out empty: IsPass as 0 and the returned text as an empty string.
            IsPass = 0;
            string strReturn = "";

            KernelDev.DataAccess.DbParamters Parser = new KernelDev.DataAccess.DbParamters();
            Parser.CommandText = "Proc_HSPR_AuditingFeesDetail_InsUpdate";
            Parser.CommandType = CommandType.StoredProcedure;
            Parser.ProcParamters = "@AuditID,@CommID,@CustID,@RoomID,@CostID,@StanID,@HandID,@MeterSign,@CreYear,@CreMonth,@ChargeCycle,@BaseCycle,@IsPass";
            Parser.Add("AuditID", AuditID, SqlDbType.BigInt);
            Parser.Add("CommID", CommID, SqlDbType.Int);
            Parser.Add("CustID", CustID, SqlDbType.BigInt);
            Parser.Add("RoomID", RoomID, SqlDbType.BigInt);
            Parser.Add("CostID", CostID, SqlDbType.BigInt);
            Parser.Add("StanID", StanID, SqlDbType.BigInt);
            Parser.Add("HandID", HandID, SqlDbType.BigInt);
            Parser.Add("MeterSign", MeterSign, 10);
            Parser.Add("CreYear", CreYear, SqlDbType.Int);
            Parser.Add("CreMonth", CreMonth, SqlDbType.Int);
            Parser.Add("ChargeCycle", ChargeCycle, SqlDbType.Int);
            Parser.Add("BaseCycle", BaseCycle, SqlDbType.Int);
            // The output parameter is registered after PrepareCall and before DataTable() runs the
            // call, and IsPass is read only after DataTable() returns. Keep this order when adding
            // parameters.
            DAccess.PrepareCall(Parser);
            DAccess.RegisterOutParameter("@IsPass", SqlDbType.Int, 0);
            DataTable _ReturnValue = DAccess.DataTable();
            IsPass = DAccess.GetInt32("IsPass");

            // With no rows the method returns an empty string. Otherwise only the first row's
            // Result column is read, so a first row with Result "OK" returns "OK".
            if (_ReturnValue.Rows.Count > 0)
            {
                strReturn = _ReturnValue.Rows[0]["Result"].ToString();
            }
            _ReturnValue.Dispose();

            Dispose();

            return strReturn;
        }


        /// <summary>
        /// Runs the detail audit procedure for one detail line IID under the fee AuditID.
        /// </summary>
        public void HSPR_AuditingFeesDetail_Audit(long IID, long AuditID)
        {
            KernelDev.DataAccess.DbParamters Parser = new KernelDev.DataAccess.DbParamters();
            Parser.CommandText = "Proc_HSPR_AuditingFeesDetail_Audit";
            Parser.CommandType = CommandType.StoredProcedure;
            Parser.ProcParamters = "@IID,@AuditID";
            Parser.Add("IID", IID, SqlDbType.BigInt);
            Parser.Add("AuditID", AuditID, SqlDbType.BigInt);
            DAccess.Excute(Parser);

            Dispose();
        }


        /// <summary>
        /// Runs the builder's DeleteMain command for one community, with only CommID set on the
        /// item.
        /// </summary>
        public void HSPR_AuditingFees_DelHis(int CommID)
        {
            RuleDataAchieve.Charges.RDAHSPRAuditingFees BL = new RuleDataAchieve.Charges.RDAHSPRAuditingFees();

            BL.Item.CommID = CommID;
            KernelDev.DataAccess.DbParamters Parser = BL.SQLParamters(RuleDataAchieve.DbParamtersEnum.DeleteMain);

            DAccess.Excute(Parser);

            Dispose();
        }
        /// <summary>
        /// Input-fee counterpart, using the input-fee builder's DeleteMain command for the given
        /// CommID.
        /// </summary>
        public void HSPR_AuditingInputFees_DelHis(int CommID)
        {
            RuleDataAchieve.Charges.RDAHSPRAuditingInputFees BL = new RuleDataAchieve.Charges.RDAHSPRAuditingInputFees();

            BL.Item.CommID = CommID;
            KernelDev.DataAccess.DbParamters Parser = BL.SQLParamters(RuleDataAchieve.DbParamtersEnum.DeleteMain);

            DAccess.Excute(Parser);

            Dispose();
        }

        #endregion

        /// <summary>
        /// ?年第?月费用试算
        /// </summary>
        /// <param name="CommID">小区ID</param>
        /// <param name="CustID">客户ID</param>
        /// <param name="RoomID">房间ID</param>
        /// <param name="CostID">费用科目ID</param>
        /// <param name="StanID">收费标准ID</param>
        /// <param name="FeesStateDate">时间起</param>
        /// <param name="FeesEndDate">时间止</param>
        /// <param name="Amount">用量</param>
        public DataTable HSPR_AuditingFeesDetail_Calculate(int CommID, long CustID, long RoomID, long CostID, long StanID, string FeesStateDate, string FeesEndDate, decimal Amount, decimal Amount2)
        {
            // Trial calculation. The dates arrive as strings but are sent typed as DateTime, the
            // two usage amounts go as Decimal, and the procedure's whole result set comes back as
            // a DataTable.
            KernelDev.DataAccess.DbParamters Parser = new KernelDev.DataAccess.DbParamters();
            Parser.CommandText = "Proc_HSPR_AuditingFeesDetail_Calculate";
            Parser.CommandType = CommandType.StoredProcedure;
            Parser.ProcParamters = "@CommID,@CustID,@RoomID,@CostID,@StanID,@FeesStateDate,@FeesEndDate,@Amount,@Amount2";
            Parser.Add("CommID", CommID, SqlDbType.Int);
            Parser.Add("CustID", CustID, SqlDbType.BigInt);
            Parser.Add("RoomID", RoomID, SqlDbType.BigInt);
            Parser.Add("CostID", CostID, SqlDbType.BigInt);
            Parser.Add("StanID", StanID, SqlDbType.BigInt);
            Parser.Add("FeesStateDate", FeesStateDate, SqlDbType.DateTime);
            Parser.Add("FeesEndDate", FeesEndDate, SqlDbType.DateTime);
            Parser.Add("Amount", Amount, SqlDbType.Decimal);
            Parser.Add("Amount2", Amount2, SqlDbType.Decimal);
            DataTable _ReturnValue = DAccess.DataTable(Parser);
            Dispose();

            return _ReturnValue;
        }


        /// <summary>
        /// 当期费用试算
        /// </summary>
        /// <param name="CommID">小区ID</param>
        /// <param name="CustID">客户ID</param>
        /// <param name="RoomID">房间ID</param>
        /// <param name="HandID">费用ID</param>
        /// <param name="CostID">费用科目ID</param>
        /// <param name="StanID">收费标准ID</param>
        /// <param name="FeesStateDate">时间起</param>
        /// <param name="FeesEndDate">时间止</param>
        /// <param name="Amount">用量</param>
        public DataTable HSPR_Fees_CalcAmount(int CommID, long CustID, long RoomID, long HandID, long CostID, long StanID, string FeesStateDate, string FeesEndDate, decimal Amount, decimal Amount2)
        {
            // Same call shape as the trial calculation, with HandID added after RoomID.
            KernelDev.DataAccess.DbParamters Parser = new KernelDev.DataAccess.DbParamters();
            Parser.CommandText = "Proc_HSPR_Fees_CalcAmount";
            Parser.CommandType = CommandType.StoredProcedure;
            Parser.ProcParamters = "@CommID,@CustID,@RoomID,@HandID,@CostID,@StanID,@FeesStateDate,@FeesEndDate,@Amount,@Amount2";
            Parser.Add("CommID", CommID, SqlDbType.Int);
            Parser.Add("CustID", CustID, SqlDbType.BigInt);
            Parser.Add("RoomID", RoomID, SqlDbType.BigInt);
            Parser.Add("HandID", HandID, SqlDbType.BigInt);
            Parser.Add("CostID", CostID, SqlDbType.BigInt);
            Parser.Add("StanID", StanID, SqlDbType.BigInt);
            Parser.Add("FeesStateDate", FeesStateDate, SqlDbType.DateTime);
            Parser.Add("FeesEndDate", FeesEndDate, SqlDbType.DateTime);
            Parser.Add("Amount", Amount, SqlDbType.Decimal);
            Parser.Add("Amount2", Amount2, SqlDbType.Decimal);
            DataTable _ReturnValue = DAccess.DataTable(Parser);
            Dispose();

            return _ReturnValue;
        }


        /// <summary>
        /// 计算应收费用公式
        /// </summary>
        /// <param name="CommID">小区ID</param>
        /// <param name="CustID">客户ID</param>
        /// <param name="RoomID">房间ID</param>
        /// <param name="HandID">费用ID</param>
        /// <param name="CostID">费用科目ID</param>
        /// <param name="StanID">收费标准ID</param>
        /// <param name="FeesStateDate">时间起</param>
        /// <param name="FeesEndDate">时间止</param>
        /// <param name="Amount">用量</param>
        public decimal HSPR_Fees_CalcStanAmount(int CommID, long CustID, long RoomID, long HandID, long CostID, long StanID, string FeesStateDate, string FeesEndDate, decimal Amount, decimal Amount2, ref string ErrorMsg)
        {
            // Result starts at 0. The final value comes from the DueAmount output, registered as
            // Money with size 2, and ErrorMsg from an NVarChar output of size 200. Because
            // ErrorMsg is ref, the caller's string is overwritten.
            decimal Result = 0;
            KernelDev.DataAccess.DbParamters Parser = new KernelDev.DataAccess.DbParamters();
            Parser.CommandText = "Proc_HSPR_Fees_CalcStanAmount";
            Parser.CommandType = CommandType.StoredProcedure;
            Parser.ProcParamters = "@CommID,@CustID,@RoomID,@HandID,@CostID,@StanID,@FeesStateDate,@FeesEndDate,@Amount,@Amount2";
            Parser.Add("CommID", CommID, SqlDbType.Int);
            Parser.Add("CustID", CustID, SqlDbType.BigInt);
            Parser.Add("RoomID", RoomID, SqlDbType.BigInt);
            Parser.Add("HandID", HandID, SqlDbType.BigInt);
            Parser.Add("CostID", CostID, SqlDbType.BigInt);
            Parser.Add("StanID", StanID, SqlDbType.BigInt);
            Parser.Add("FeesStateDate", FeesStateDate, SqlDbType.DateTime);
            Parser.Add("FeesEndDate", FeesEndDate, SqlDbType.DateTime);
            Parser.Add("Amount", Amount, SqlDbType.Decimal);
            Parser.Add("Amount2", Amount2, SqlDbType.Decimal);
            DAccess.PrepareCall(Parser);
            // Both outputs are registered after PrepareCall and read back only after DataTable()
            // has run the call.
            DAccess.RegisterOutParameter("@DueAmount", SqlDbType.Money, 2);
            DAccess.RegisterOutParameter("@ErrorMsg", SqlDbType.NVarChar, 200);
            DataTable _ReturnValue = DAccess.DataTable();
            Result = DAccess.GetDecimal("DueAmount");
            ErrorMsg = DAccess.GetString("ErrorMsg");

            Dispose();

            return Result;
        }

        /// <summary>
        /// 周期费用折算公式
        /// </summary>
        public decimal HSPR_Fees_CalcPeriodAmount(decimal CostAmount, string FeesStateDate, string FeesEndDate, string FeesDueDate)
        {
            // Converts a cost amount over a period. One decimal and three dates go in, and the
            // DueAmount output comes back as the result, starting from 0.
            decimal Result = 0;
            KernelDev.DataAccess.DbParamters Parser = new KernelDev.DataAccess.DbParamters();
            Parser.CommandText = "Proc_HSPR_Fees_CalcPeriodAmount";
            Parser.CommandType = CommandType.StoredProcedure;
            Parser.ProcParamters = "@CostAmount,@FeesStateDate,@FeesEndDate,@FeesDueDate";
            Parser.Add("CostAmount", CostAmount, SqlDbType.Decimal);
            Parser.Add("FeesStateDate", FeesStateDate, SqlDbType.DateTime);
            Parser.Add("FeesEndDate", FeesEndDate, SqlDbType.DateTime);
            Parser.Add("@FeesDueDate", FeesDueDate, SqlDbType.DateTime);

            DAccess.PrepareCall(Parser);
            // DueAmount is registered as Money and read with GetDecimal once DataTable() has run
            // the call.
            DAccess.RegisterOutParameter("@DueAmount", SqlDbType.Money, 2);
            DataTable _ReturnValue = DAccess.DataTable();
            Result = DAccess.GetDecimal("DueAmount");

            Dispose();

            return Result;
        }

        /// <summary>
        /// 计算拆分费用公式
        /// </summary>
        public DataTable HSPR_Fees_SplitCalc(long FeesID, string FeesSplitDate)
        {
            // Passes a fee ID and a split date to the split calculation procedure and returns its
            // rows as they are.
            KernelDev.DataAccess.DbParamters Parser = new KernelDev.DataAccess.DbParamters();
            Parser.CommandText = "Proc_HSPR_Fees_SplitCalc";
            Parser.CommandType = CommandType.StoredProcedure;
            Parser.ProcParamters = "@FeesID,@FeesSplitDate";
            Parser.Add("FeesID", FeesID, SqlDbType.BigInt);
            Parser.Add("FeesSplitDate", FeesSplitDate, SqlDbType.DateTime);

            DataTable _ReturnValue = DAccess.DataTable(Parser);
            Dispose();

            return _ReturnValue;
        }


        /// <summary>
        /// 费用拆分插入数据处理
        /// </summary>
        public void HSPR_Fees_SplitInsert(long FeesID, string FeesSplitDate, long CustID1, long CustID2, string AccountsDueDate1, string AccountsDueDate2, decimal DueAmount1, decimal DueAmount2, string UserCode,
            string FeesStateDate1, string FeesEndDate1, string FeesStateDate2, string FeesEndDate2)
        {
            // Writes a split of fee FeesID at FeesSplitDate. Each of the two parts has its own
            // customer, accounts due date, amount and date range, marked by the suffixes 1 and 2.
            // Keep each suffix's values together when calling.
            KernelDev.DataAccess.DbParamters Parser = new KernelDev.DataAccess.DbParamters();
            Parser.CommandText = "Proc_HSPR_Fees_SplitInsert";
            Parser.CommandType = CommandType.StoredProcedure;
            Parser.ProcParamters = "@FeesID,@FeesSplitDate,@CustID1,@CustID2,@AccountsDueDate1,@AccountsDueDate2,@DueAmount1,@DueAmount2,@UserCode,@FeesStateDate1,@FeesEndDate1,@FeesStateDate2,@FeesEndDate2";
            Parser.Add("FeesID", FeesID, SqlDbType.BigInt);
            Parser.Add("FeesSplitDate", FeesSplitDate, SqlDbType.DateTime);
            Parser.Add("CustID1", CustID1, SqlDbType.BigInt);
            Parser.Add("CustID2", CustID2, SqlDbType.BigInt);
            Parser.Add("AccountsDueDate1", AccountsDueDate1, SqlDbType.DateTime);
            Parser.Add("AccountsDueDate2", AccountsDueDate2, SqlDbType.DateTime);
            Parser.Add("DueAmount1", DueAmount1, SqlDbType.Decimal);
            Parser.Add("DueAmount2", DueAmount2, SqlDbType.Decimal);
            // The user code is sent with size 20, the same size the audit methods use.
            Parser.Add("UserCode", UserCode, 20);
            Parser.Add("FeesStateDate1", FeesStateDate1, SqlDbType.DateTime);
            Parser.Add("FeesEndDate1", FeesEndDate1, SqlDbType.DateTime);
            Parser.Add("FeesStateDate2", FeesStateDate2, SqlDbType.DateTime);
            Parser.Add("FeesEndDate2", FeesEndDate2, SqlDbType.DateTime);
            DAccess.Excute(Parser);
            Dispose();

        }
        #endregion
    }
}
