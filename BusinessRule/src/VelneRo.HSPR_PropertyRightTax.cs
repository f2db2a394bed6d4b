/*
 * Moves property-charge records between callers and the database through the shared DAccess
 * object: residence types, property-right tax settings and lists, credit-grade settings and
 * results, and fee bills. Record methods create an RDA helper, attach the caller's Item, ask it
 * for Insert, Update, Delete, Filter or GetMaxNum parameters, and run them. The remaining methods
 * build DbParamters by hand for a named stored procedure, or hand a view name and sort key to
 * GetProcCutPages for paging. Inserts that need a key call a private GetMaxNum helper first and
 * write its result into the Item. Every public method calls this.Dispose once its database call
 * has returned, while the GetMaxNum helpers leave that to the Insert that called them.
 */
using System;
using System.Data;

using DataAccess = KernelDev.DataAccess;

namespace BusinessRule
{
    public partial class VelneRo
    {
        #region 工作抄送
        /// <summary>
        /// 工作抄送-检索
        /// </summary>
        /// <param name="Item"></param>
        /// <returns></returns>
        public DataTable OAPublicWork_WorkRecordIdea_Filter(ref DBComTables.OAPublicWork.TbOAPublicWorkWorkRecordIdea Item)
        {
            // Item carries the filter values; the RDA helper turns them into Filter parameters,
            // and the rows come back as a DataTable.
            RuleDataAchieve.OAPublicWork.RDAOAPublicWorkWorkRecordIdea TW = new RuleDataAchieve.OAPublicWork.RDAOAPublicWorkWorkRecordIdea();
            TW.Item = Item;
            DataAccess.DbParamters p = TW.SQLParamters(RuleDataAchieve.DbParamtersEnum.Filter);
            DataTable tb = DAccess.DataTable(p);
            // this.Dispose runs only after DAccess.DataTable has returned, so tb is already filled
            // when it is handed back.
            this.Dispose();
            return tb;
        }
        #endregion
        #region 机构
        /// <summary>
        /// 获取有入口权限的机构
        /// </summary>
        /// <param name="UserCode"></param>
        /// <returns></returns>
        public DataTable Sys_Organ_GetEntryNodesIsComp(string UserCode)
        {
            // Built by hand rather than through an RDA helper. ProcParamters names the procedure's
            // arguments with the @ prefix, while Add uses the bare name. String arguments are
            // added with a length, 20 for UserCode, where numeric ones elsewhere in this file are
            // added with a SqlDbType.
            DataAccess.DbParamters p = new KernelDev.DataAccess.DbParamters();
            p.CommandText = "Proc_Sys_Organ_GetEntryNodesIsComp";
            p.CommandType = System.Data.CommandType.StoredProcedure;
            p.ProcParamters = "@UserCode";
            p.Add("UserCode", UserCode, 20);
            DataTable tb = DAccess.DataTable(p);
            this.Dispose();
            return tb;
        }
        #endregion
        #region 物业收费物业类型
        #region 1.1基础操作
        /// <summary>
        /// 物业类型--新增
        /// </summary>
        /// <param name="Item"></param>
        public void HSPR_PropertyResideType_Base_Insert(ref DBComTables.Charges.TbHSPRPropertyResideType Item)
        {
            // 物业类型号不能为空
            int Num = HSPR_PropertyResideType_GetMaxNum("");
            // Whatever ResideType the caller set is replaced by the value GetMaxNum returned.
            // Because Item is passed by ref, the caller sees the assigned type number after the
            // call. If that query returns no rows or an unreadable value, the number written here
            // is 0.
            Item.ResideType = Num;
            RuleDataAchieve.Charges.RDAHSPRPropertyResideType TW = new RuleDataAchieve.Charges.RDAHSPRPropertyResideType();
            TW.Item = Item;
            // The Insert parameters are built only after ResideType has been assigned, so the new
            // number is part of the row written by Excute, which returns no rows.
            DataAccess.DbParamters p = TW.SQLParamters(RuleDataAchieve.DbParamtersEnum.Insert);
            DAccess.Excute(p);
            this.Dispose();
            return;
        }

        /// <summary>
        /// 物业类型--修改
        /// </summary>
        /// <param name="Item"></param>
        public void HSPR_PropertyResideType_Base_Update(ref DBComTables.Charges.TbHSPRPropertyResideType Item)
        {
            // The whole Item is passed, so the Update parameters take both the key and the changed
            // values from the caller's object.
            RuleDataAchieve.Charges.RDAHSPRPropertyResideType TW = new RuleDataAchieve.Charges.RDAHSPRPropertyResideType();
            TW.Item = Item;
            DataAccess.DbParamters p = TW.SQLParamters(RuleDataAchieve.DbParamtersEnum.Update);
            DAccess.Excute(p);
            this.Dispose();
        }

        /// <summary>
        /// 物业类型--删除
        /// </summary>
        /// <param name="ResideType"></param>
        public void HSPR_PropertyResideType_Base_Delete(int ResideType)
        {
            RuleDataAchieve.Charges.RDAHSPRPropertyResideType TW = new RuleDataAchieve.Charges.RDAHSPRPropertyResideType();
            // Only the key is set, on the Item the RDA helper already holds; the Delete parameters
            // are built from that one value.
            TW.Item.ResideType = ResideType;
            DataAccess.DbParamters p = TW.SQLParamters(RuleDataAchieve.DbParamtersEnum.Delete);
            DAccess.Excute(p);
            this.Dispose();
        }

        /// <summary>
        /// 物业类型--检索
        /// </summary>
        /// <param name="Item"></param>
        /// <returns></returns>
        public DataTable HSPR_PropertyResideType_Base_Filter(ref DBComTables.Charges.TbHSPRPropertyResideType Item)
        {
            // Same shape as the other Filter methods: the caller's Item supplies the criteria and
            // the result table is returned as-is.
            RuleDataAchieve.Charges.RDAHSPRPropertyResideType TW = new RuleDataAchieve.Charges.RDAHSPRPropertyResideType();
            TW.Item = Item;
            DataAccess.DbParamters p = TW.SQLParamters(RuleDataAchieve.DbParamtersEnum.Filter);
            DataTable tb = DAccess.DataTable(p);
            this.Dispose();
            return tb;
        }
        /// <summary>
        /// Reads one number through the helper's GetMaxNum parameters, with strSQL as the extra
        /// condition. It is always called before the Insert's own DAccess call, and it disposes
        /// only its own table, not this.
        /// </summary>
        private int HSPR_PropertyResideType_GetMaxNum(string strSQL)
        {

            int Num = 0;
            RuleDataAchieve.Charges.RDAHSPRPropertyResideType TW = new RuleDataAchieve.Charges.RDAHSPRPropertyResideType();
            TW.Item.SQLEx = strSQL;
            DataAccess.DbParamters p = TW.SQLParamters(RuleDataAchieve.DbParamtersEnum.GetMaxNum);
            DataTable tb = DAccess.DataTable(p);
            // An empty result skips the conversion, so Num stays 0.
            if (tb.Rows.Count > 0)
            {
                try
                {
                    // Converts the first column of the first row through its string form. A DBNull
                    // cell gives an empty string, which ToInt32 rejects; the catch then leaves Num
                    // at 0. A cell holding 7 gives 7.
                    Num = System.Convert.ToInt32(tb.Rows[0][0].ToString());
                }
                catch
                {

                }
            }
            // Only the local table is released here; this.Dispose is left to the calling Insert,
            // which still has its own call to run.
            tb.Dispose();
            return Num;
        }

        #endregion

        #region 1.2分页操作

        /// <summary>
        /// Pages the residence-type table. It passes the table name as procName, selects every
        /// column, and sorts and keys on ResideType, with CutType and IsOPPO both 0.
        /// </summary>
        public DataTable HSPR_PropertyResideType_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable Tb = null;
            string procName = "Tb_HSPR_PropertyResideType";
            string Fields = "*";
            string SortName = "ResideType";
            int CutType = 0;
            string SQLOTH = "";
            string FieldKey = "ResideType";
            int IsOPPO = 0;

            // The filter text is a single space followed by SQLEx, so SQLEx " AND ResideType=2"
            // becomes "  AND ResideType=2".
            SQLOTH = " ";
            SQLOTH += SQLEx;
            // The outs are passed as Counts then pageCount, and PageSize comes before PageNo, in
            // the order GetProcCutPages takes them. All four are ints, so a swap would still
            // compile and would silently exchange the total row count with the page count.
            Tb = this.GetProcCutPages(out Counts, out pageCount, procName, Fields, PageSize, PageNo, SortName, CutType, SQLOTH, FieldKey, IsOPPO);
            return Tb;
        }
        #endregion

        #endregion

        #region 产权税费设置
        #region 1.1基础操作
        /// <summary>
        /// 产权税费设置--新增
        /// </summary>
        /// <param name="Item"></param>
        public void HSPR_PropertyRightTaxSet_Base_Insert(ref DBComTables.Charges.TbHSPRPropertyRightTaxSet Item)
        {
            // 设置ID不能为空
            long Num = HSPR_PropertyRightTaxSet_GetMaxNum("");
            // SetID comes from HSPR_PropertyRightTaxSet_GetMaxNum, not from the caller, and the
            // ref Item carries it back out.
            Item.SetID = Num;
            RuleDataAchieve.Charges.RDAHSPRPropertyRightTaxSet TW = new RuleDataAchieve.Charges.RDAHSPRPropertyRightTaxSet();
            TW.Item = Item;
            DataAccess.DbParamters p = TW.SQLParamters(RuleDataAchieve.DbParamtersEnum.Insert);
            // The Insert command runs through DAccess.DataTable rather than Excute, like the other
            // writes for this record type.
            System.Data.DataTable tb = DAccess.DataTable(p);
            this.Dispose();
            return;
        }

        /// <summary>
        /// 产权税费设置--修改
        /// </summary>
        /// <param name="Item"></param>
        public void HSPR_PropertyRightTaxSet_Base_Update(ref DBComTables.Charges.TbHSPRPropertyRightTaxSet Item)
        {
            RuleDataAchieve.Charges.RDAHSPRPropertyRightTaxSet TW = new RuleDataAchieve.Charges.RDAHSPRPropertyRightTaxSet();
            TW.Item = Item;
            DataAccess.DbParamters p = TW.SQLParamters(RuleDataAchieve.DbParamtersEnum.Update);
            System.Data.DataTable tb = DAccess.DataTable(p);
            this.Dispose();
        }

        /// <summary>
        /// 产权税费设置--删除
        /// </summary>
        /// <param name="SetID"></param>
        public void HSPR_PropertyRightTaxSet_Base_Delete(long SetID)
        {
            RuleDataAchieve.Charges.RDAHSPRPropertyRightTaxSet TW = new RuleDataAchieve.Charges.RDAHSPRPropertyRightTaxSet();
            // Only SetID is set before the Delete parameters are built.
            TW.Item.SetID = SetID;
            DataAccess.DbParamters p = TW.SQLParamters(RuleDataAchieve.DbParamtersEnum.Delete);
            System.Data.DataTable tb = DAccess.DataTable(p);
            this.Dispose();
        }

        /// <summary>
        /// 产权税费设置--检索
        /// </summary>
        /// <param name="Item"></param>
        /// <returns></returns>
        public DataTable HSPR_PropertyRightTaxSet_Base_Filter(ref DBComTables.Charges.TbHSPRPropertyRightTaxSet Item)
        {
            RuleDataAchieve.Charges.RDAHSPRPropertyRightTaxSet TW = new RuleDataAchieve.Charges.RDAHSPRPropertyRightTaxSet();
            TW.Item = Item;
            DataAccess.DbParamters p = TW.SQLParamters(RuleDataAchieve.DbParamtersEnum.Filter);
            DataTable tb = DAccess.DataTable(p);
            this.Dispose();
            return tb;
        }
        /// <summary>
        /// Same pattern as the residence-type helper, but with a long result read through ToInt64.
        /// An empty or unreadable result still yields 0.
        /// </summary>
        private long HSPR_PropertyRightTaxSet_GetMaxNum(string strSQL)
        {

            long Num = 0;
            RuleDataAchieve.Charges.RDAHSPRPropertyRightTaxSet TW = new RuleDataAchieve.Charges.RDAHSPRPropertyRightTaxSet();
            TW.Item.SQLEx = strSQL;
            DataAccess.DbParamters p = TW.SQLParamters(RuleDataAchieve.DbParamtersEnum.GetMaxNum);
            DataTable tb = DAccess.DataTable(p);
            if (tb.Rows.Count > 0)
            {
                try
                {
                    Num = System.Convert.ToInt64(tb.Rows[0][0].ToString());
                }
                catch
                {

                }
            }
            tb.Dispose();
            return Num;
        }

        #endregion

        #region 1.2分页操作

        public DataTable HSPR_PropertyRightTaxSet_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable Tb = null;
            // The name handed to the pager as procName is a view here, and paging sorts and keys
            // on SetID.
            string procName = "view_HSPR_PropertyRightTaxSet_Filter";
            string Fields = "*";
            string SortName = "SetID";
            int CutType = 0;
            string SQLOTH = "";
            string FieldKey = "SetID";
            int IsOPPO = 0;

            SQLOTH = " ";
            SQLOTH += SQLEx;
            Tb = this.GetProcCutPages(out Counts, out pageCount, procName, Fields, PageSize, PageNo, SortName, CutType, SQLOTH, FieldKey, IsOPPO);
            return Tb;
        }
        #endregion

        #endregion

        #region 1产权税费清单
        #region 1.1基础操作
        /// <summary>
        /// 产权税费清单--新增
        /// </summary>
        /// <param name="Item"></param>
        public void HSPR_PropertyRightTax_Base_Insert(ref DBComTables.Charges.TbHSPRPropertyRightTax Item)
        {
            // 收取号不能为空
            long Num = HSPR_PropertyRightTax_GetMaxNum(Item.CommID, "");
            // The TaxID number is fetched for the item's own CommID, so the lookup is scoped to
            // one community. For CommID 5, the query runs with CommID 5, and its result becomes
            // TaxID.
            Item.TaxID = Num;
            RuleDataAchieve.Charges.RDAHSPRPropertyRightTax TW = new RuleDataAchieve.Charges.RDAHSPRPropertyRightTax();
            TW.Item = Item;
            DataAccess.DbParamters p = TW.SQLParamters(RuleDataAchieve.DbParamtersEnum.Insert);
            DataTable tb = DAccess.DataTable(p);
            this.Dispose();
            return;
        }

        /// <summary>
        /// 产权税费清单--修改
        /// </summary>
        /// <param name="Item"></param>
        public void HSPR_PropertyRightTax_Base_Update(ref DBComTables.Charges.TbHSPRPropertyRightTax Item)
        {
            RuleDataAchieve.Charges.RDAHSPRPropertyRightTax TW = new RuleDataAchieve.Charges.RDAHSPRPropertyRightTax();
            TW.Item = Item;
            DataAccess.DbParamters p = TW.SQLParamters(RuleDataAchieve.DbParamtersEnum.Update);
            DataTable tb = DAccess.DataTable(p);
            this.Dispose();
        }

        /// <summary>
        /// 产权税费清单--删除
        /// </summary>
        /// <param name="TaxID"></param>
        public void HSPR_PropertyRightTax_Base_Delete(long TaxID, string DelUserCode)
        {
            RuleDataAchieve.Charges.RDAHSPRPropertyRightTax TW = new RuleDataAchieve.Charges.RDAHSPRPropertyRightTax();
            TW.Item.TaxID = TaxID;
            // Besides the key, the Delete parameters carry DelUserCode, so the user performing the
            // delete reaches the data layer with the request.
            TW.Item.DelUserCode = DelUserCode;
            DataAccess.DbParamters p = TW.SQLParamters(RuleDataAchieve.DbParamtersEnum.Delete);
            DataTable tb = DAccess.DataTable(p);
            this.Dispose();
        }

        /// <summary>
        /// 产权税费清单--检索
        /// </summary>
        /// <param name="Item"></param>
        /// <returns></returns>
        public DataTable HSPR_PropertyRightTax_Base_Filter(ref DBComTables.Charges.TbHSPRPropertyRightTax Item)
        {
            RuleDataAchieve.Charges.RDAHSPRPropertyRightTax TW = new RuleDataAchieve.Charges.RDAHSPRPropertyRightTax();
            TW.Item = Item;
            DataAccess.DbParamters p = TW.SQLParamters(RuleDataAchieve.DbParamtersEnum.Filter);
            DataTable tb = DAccess.DataTable(p);
            this.Dispose();
            return tb;
        }
        /// <summary>
        /// Sets CommID on the helper's item before building the GetMaxNum parameters, which is what
        /// ties the returned number to that community. A failed conversion or an empty result gives
        /// 0.
        /// </summary>
        private long HSPR_PropertyRightTax_GetMaxNum(int CommID,string strSQL)
        {

            long Num = 0;
            RuleDataAchieve.Charges.RDAHSPRPropertyRightTax TW = new RuleDataAchieve.Charges.RDAHSPRPropertyRightTax();
            TW.Item.CommID = CommID;
            TW.Item.SQLEx = strSQL;
            DataAccess.DbParamters p = TW.SQLParamters(RuleDataAchieve.DbParamtersEnum.GetMaxNum);
            DataTable tb = DAccess.DataTable(p);
            if (tb.Rows.Count > 0)
            {
                try
                {
                    Num = System.Convert.ToInt64(tb.Rows[0][0].ToString());
                }
                catch
                {

                }
            }
            tb.Dispose();
            return Num;
        }

        #endregion

        #region 1.2分页操作

        public DataTable HSPR_PropertyRightTax_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable Tb = null;
            // Pages the tax-list view, sorting and keying on TaxID, with SQLEx appended after a
            // leading space.
            string procName = "view_HSPR_PropertyRightTax_Filter";
            string Fields = "*";
            string SortName = "TaxID";
            int CutType = 0;
            string SQLOTH = "";
            string FieldKey = "TaxID";
            int IsOPPO = 0;

            SQLOTH = " ";
            SQLOTH += SQLEx;
            Tb = this.GetProcCutPages(out Counts, out pageCount, procName, Fields, PageSize, PageNo, SortName, CutType, SQLOTH, FieldKey, IsOPPO);
            return Tb;
        }
        #endregion
        /// <summary>
        /// 设置税费清单
        /// </summary>
        /// <param name="CommID"></param>
        /// <param name="ResideType"></param>
        /// <param name="SignedDate"></param>
        /// <param name="CondDate"></param>
        /// <param name="TotalAmount"></param>
        /// <param name="LoanAmount"></param>
        /// <param name="BuildArea"></param>
        /// <param name="MortgageRate"></param>
        /// <param name="VolumeRate"></param>
        /// <param name="CustNum"></param>
        /// <param name="IsFirst"></param>
        /// <param name="IsUnit"></param>
        /// <returns></returns>
        public DataTable HSPR_PropertyRightTax_TaxPreAll(int CommID,
            int ResideType,
            string SignedDate,
            string CondDate,
            decimal TotalAmount,
            decimal LoanAmount,
            decimal BuildArea,
            decimal MortgageRate,
            decimal VolumeRate,
            int CustNum,
            int IsFirst,
            int IsUnit)
        {
            // Sends the twelve purchase figures to Proc_HSPR_PropertyRightTax_TaxPreAll and
            // returns whatever table it produces. The names in ProcParamters appear in the same
            // order as the Add calls below.
            DataAccess.DbParamters p = new KernelDev.DataAccess.DbParamters();
            p.CommandText = "Proc_HSPR_PropertyRightTax_TaxPreAll";
            p.CommandType = System.Data.CommandType.StoredProcedure;
            p.ProcParamters = "@CommID,@ResideType,@SignedDate,@CondDate,@TotalAmount,@LoanAmount,@BuildArea,@MortgageRate,@VolumeRate,@CustNum,@IsFirst,@IsUnit";
            p.Add("CommID", CommID, System.Data.SqlDbType.Int);
            // ResideType is an int here but is sent as SmallInt, so only values from -32768 to
            // 32767 fit. IsFirst and IsUnit are sent the same way.
            p.Add("ResideType", ResideType, System.Data.SqlDbType.SmallInt);
            // SignedDate and CondDate arrive as strings but are registered as DateTime, so they
            // must be text the data layer can turn into a date.
            p.Add("SignedDate", SignedDate, System.Data.SqlDbType.DateTime);
            p.Add("CondDate", CondDate, System.Data.SqlDbType.DateTime);
            p.Add("TotalAmount", TotalAmount, System.Data.SqlDbType.Decimal);
            p.Add("LoanAmount", LoanAmount, System.Data.SqlDbType.Decimal);
            p.Add("BuildArea", BuildArea, System.Data.SqlDbType.Decimal);
            p.Add("MortgageRate", MortgageRate, System.Data.SqlDbType.Decimal);
            p.Add("VolumeRate", VolumeRate, System.Data.SqlDbType.Decimal);
            p.Add("CustNum", CustNum, System.Data.SqlDbType.Int);
            p.Add("IsFirst", IsFirst, System.Data.SqlDbType.SmallInt);
            p.Add("IsUnit", IsUnit, System.Data.SqlDbType.SmallInt);
            DataTable tb = DAccess.DataTable(p);
            this.Dispose();
            return tb;
        }
        /// <summary>
        /// 产权税费清单--审核
        /// </summary>
        /// <param name="TaxID"></param>
        /// <returns></returns>
        public bool HSPR_PropertyRightTax_Checked(long TaxID)
        {
            // Returns true only when the procedure's first cell converts to the integer 1. For
            // example, 1 gives true, while 0, 2, an empty result or unreadable text all give
            // false.
            bool IsDel = false;

            int Num = 0;
            DataAccess.DbParamters p = new KernelDev.DataAccess.DbParamters();
            p.CommandText = "Proc_HSPR_PropertyRightTax_Checked";
            p.CommandType = System.Data.CommandType.StoredProcedure;
            p.ProcParamters = "@TaxID";
            p.Add("TaxID", TaxID, System.Data.SqlDbType.BigInt);
            DataTable tb = DAccess.DataTable(p);
            if (tb.Rows.Count > 0)
            {
                try
                {
                    // A failed conversion is caught and leaves Num at 0, which then counts as
                    // false.
                    Num = System.Convert.ToInt32(tb.Rows[0][0].ToString());
                }
                catch
                {

                }
            }
            tb.Dispose();
            this.Dispose();
            // Both tables are released before the result is decided, because only the int Num is
            // needed from here on.
            if (Num == 1)
            {
                IsDel = true;
            }
            else
            {
                IsDel = false;
            }
            return IsDel;
        }



        #endregion


        #region 信用等级等级设置
        #region 1.1基础操作
        /// <summary>
        /// 信用等级等级设置--新增
        /// </summary>
        /// <param name="Item"></param>
        public void HSPR_CreditGradeSet_Base_Insert(ref DBComTables.Charges.TbHSPRCreditGradeSet Item)
        {
            // Unlike the other Inserts, this one does not call a GetMaxNum helper, so SetID is
            // whatever the caller's Item or the Insert parameters supply.
            RuleDataAchieve.Charges.RDAHSPRCreditGradeSet TW = new RuleDataAchieve.Charges.RDAHSPRCreditGradeSet();
            TW.Item = Item;
            DataAccess.DbParamters p = TW.SQLParamters(RuleDataAchieve.DbParamtersEnum.Insert);
            DataTable tb = DAccess.DataTable(p);
            this.Dispose();
            return;
        }

        /// <summary>
        /// 信用等级等级设置--修改
        /// </summary>
        /// <param name="Item"></param>
        public void HSPR_CreditGradeSet_Base_Update(ref DBComTables.Charges.TbHSPRCreditGradeSet Item)
        {
            RuleDataAchieve.Charges.RDAHSPRCreditGradeSet TW = new RuleDataAchieve.Charges.RDAHSPRCreditGradeSet();
            TW.Item = Item;
            DataAccess.DbParamters p = TW.SQLParamters(RuleDataAchieve.DbParamtersEnum.Update);
            DataTable tb = DAccess.DataTable(p);
            this.Dispose();
        }

        /// <summary>
        /// 信用等级等级设置--删除
        /// </summary>
        /// <param name="SetID"></param>
        public void HSPR_CreditGradeSet_Base_Delete(long SetID)
        {
            RuleDataAchieve.Charges.RDAHSPRCreditGradeSet TW = new RuleDataAchieve.Charges.RDAHSPRCreditGradeSet();
            // Only SetID is set before the Delete parameters are built.
            TW.Item.SetID = SetID;
            DataAccess.DbParamters p = TW.SQLParamters(RuleDataAchieve.DbParamtersEnum.Delete);
            DataTable tb = DAccess.DataTable(p);
            this.Dispose();
        }

        /// <summary>
        /// 信用等级等级设置--检索
        /// </summary>
        /// <param name="Item"></param>
        /// <returns></returns>
        public DataTable HSPR_CreditGradeSet_Base_Filter(ref DBComTables.Charges.TbHSPRCreditGradeSet Item)
        {
            RuleDataAchieve.Charges.RDAHSPRCreditGradeSet TW = new RuleDataAchieve.Charges.RDAHSPRCreditGradeSet();
            TW.Item = Item;
            DataAccess.DbParamters p = TW.SQLParamters(RuleDataAchieve.DbParamtersEnum.Filter);
            DataTable tb = DAccess.DataTable(p);
            this.Dispose();
            return tb;
        }


        #endregion

        #region 1.2分页操作

        /// <summary>
        /// Pages the credit-grade settings view, sorting and keying on SetID.
        /// </summary>
        public DataTable HSPR_CreditGradeSet_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable Tb = null;
            string procName = "view_HSPR_CreditGradeSet_Filter";
            string Fields = "*";
            string SortName = "SetID";
            int CutType = 0;
            string SQLOTH = "";
            string FieldKey = "SetID";
            int IsOPPO = 0;

            SQLOTH = " ";
            SQLOTH += SQLEx;
            Tb = this.GetProcCutPages(out Counts, out pageCount, procName, Fields, PageSize, PageNo, SortName, CutType, SQLOTH, FieldKey, IsOPPO);
            return Tb;
        }
        #endregion

        #endregion

        #region 客户信用等级登记
        #region 客户信用等级登记
        /// <summary>
        /// 客户信用等级登记
        /// </summary>
        /// <param name="SQLEx">检索条件 CommID=1</param>
        /// <returns></returns>
        public DataTable HSPR_CreditGrade_Filter(string SQLEx)
        {
            // SQLEx is sent as text of up to 1000 characters. The procedure receives the whole
            // condition, for example CommID=1 as the summary describes.
            DataAccess.DbParamters p = new KernelDev.DataAccess.DbParamters();
            p.CommandText = "Proc_HSPR_CreditGrade_Filter";
            p.CommandType = System.Data.CommandType.StoredProcedure;
            p.ProcParamters = "@SQLEx";
            p.Add("SQLEx", SQLEx, 1000);
            DataTable tb = DAccess.DataTable(p);
            this.Dispose();
            return tb;
        }
        #endregion
        #region 1.2分页操作

        /// <summary>
        /// Pages the credit-grade view, sorting and keying on CreditID.
        /// </summary>
        public DataTable HSPR_CreditGrade_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable Tb = null;
            string procName = "view_HSPR_CreditGrade_Filter";
            string Fields = "*";
            string SortName = "CreditID";
            int CutType = 0;
            string SQLOTH = "";
            string FieldKey = "CreditID";
            int IsOPPO = 0;

            SQLOTH = " ";
            SQLOTH += SQLEx;
            Tb = this.GetProcCutPages(out Counts, out pageCount, procName, Fields, PageSize, PageNo, SortName, CutType, SQLOTH, FieldKey, IsOPPO);
            return Tb;
        }
        #endregion

        #region 信用等级核算

        /// <summary>
        /// 信用等级核算
        /// </summary>
        /// <param name="CommID"></param>
        /// <param name="CreYear"></param>
        /// <param name="CreMonth"></param>
        /// <param name="UserCode"></param>
        public void HSPR_CreditGrade_InsUpdate(int CommID, int CreYear, int CreMonth, string UserCode)
        {
            // Runs Proc_HSPR_CreditGrade_InsUpdate for one community and one year-and-month pair
            // through Excute, so nothing is returned. UserCode is limited to 20 characters.
            DataAccess.DbParamters p = new KernelDev.DataAccess.DbParamters();
            p.CommandText = "Proc_HSPR_CreditGrade_InsUpdate";
            p.CommandType = System.Data.CommandType.StoredProcedure;
            p.ProcParamters = "@CommID,@CreYear,@CreMonth,@UserCode";
            p.Add("CommID", CommID, System.Data.SqlDbType.Int);
            p.Add("CreYear", CreYear, System.Data.SqlDbType.Int);
            p.Add("CreMonth", CreMonth, System.Data.SqlDbType.Int);
            p.Add("UserCode", UserCode, 20);
            DAccess.Excute(p);
            this.Dispose();
            return;
        }
        #endregion
        #endregion

        #region 信用等级统计
        #region 信用等级统计
        /// <summary>
        /// 信用等级统计
        /// </summary>
        /// <param name="UserCode"></param>
        /// <param name="OrganCode"></param>
        /// <param name="CommIDs"></param>
        /// <param name="BeginMonthDate"></param>
        /// <param name="EndMonthDate"></param>
        public void HSPR_CreditGradeStatic_InsUpdate(string UserCode, string OrganCode, string CommIDs, int BeginMonthDate, int EndMonthDate)
        {
            // Runs the statistics procedure through Excute with no result. The organisation, the
            // community list and the month bounds travel as separate parameters.
            DataAccess.DbParamters p = new KernelDev.DataAccess.DbParamters();
            p.CommandText = "Proc_HSPR_CreditGradeStatic_InsUpdate";
            p.CommandType = System.Data.CommandType.StoredProcedure;
            p.ProcParamters = "@UserCode,@OrganCode,@CommIDs,@BeginMonthDate,@EndMonthDate";
            p.Add("UserCode", UserCode, 20);
            p.Add("OrganCode", OrganCode, 20);
            // CommIDs is a single string of up to 4000 characters rather than a list, so every
            // community must fit into that one value.
            p.Add("CommIDs", CommIDs, 4000);
            p.Add("BeginMonthDate", BeginMonthDate, System.Data.SqlDbType.Int);
            p.Add("EndMonthDate", EndMonthDate, System.Data.SqlDbType.Int);
            DAccess.Excute(p);
            this.Dispose();
            return;
        }

        /// <summary>
        /// 信用等级统计检索
        /// </summary>
        /// <param name="SQLEx"></param>
        /// <returns></returns>
        public DataTable HSPR_CreditGradeStatic_Filter(string SQLEx)
        {
            // Same shape as HSPR_CreditGrade_Filter but calls the statistics procedure, with SQLEx
            // again limited to 1000 characters.
            DataAccess.DbParamters p = new KernelDev.DataAccess.DbParamters();
            p.CommandText = "Proc_HSPR_CreditGradeStatic_Filter";
            p.CommandType = System.Data.CommandType.StoredProcedure;
            p.ProcParamters = "@SQLEx";
            p.Add("SQLEx", SQLEx, 1000);
            DataTable tb = DAccess.DataTable(p);
            this.Dispose();
            return tb;
        }
        #endregion
        #endregion

        #region 物业费用清单主表

        /// <summary>
        /// 物业费用清单主表-新增 
        /// </summary>
        public long HSPR_FeesConSign_Base_Insert(ref DBComTables.Charges.TbHSPRFeesConSign Item)
        {
            // ****收取号不能为空（检索当前小区最大收取号，然后+1）
            long Num = HSPR_FeesConSign_GetMaxNum(Item.CommID, "");
            // ReceID is taken from the number HSPR_FeesConSign_GetMaxNum returns for this CommID,
            // and is written into the ref Item before the Insert parameters are built.
            Item.ReceID = Num;
            RuleDataAchieve.Charges.RDAHSPRFeesConSign TW = new RuleDataAchieve.Charges.RDAHSPRFeesConSign();
            TW.Item = Item;
            DataAccess.DbParamters p = TW.SQLParamters(RuleDataAchieve.DbParamtersEnum.Insert);
            DAccess.Excute(p);
            this.Dispose();
            // The same number stored in Item.ReceID is returned, so callers can use either one.
            return Num;
        }

        /// <summary>
        /// 物业费用清单主表-修改
        /// </summary>
        public void HSPR_FeesConSign_Base_Update(ref DBComTables.Charges.TbHSPRFeesConSign Item)
        {
            RuleDataAchieve.Charges.RDAHSPRFeesConSign TW = new RuleDataAchieve.Charges.RDAHSPRFeesConSign();
            TW.Item = Item;
            DataAccess.DbParamters p = TW.SQLParamters(RuleDataAchieve.DbParamtersEnum.Update);
            DAccess.Excute(p);
            this.Dispose();
        }

        /// <summary>
        /// 物业费用清单主表-检索
        /// </summary>
        public DataTable HSPR_FeesConSign_Base_Filter(ref DBComTables.Charges.TbHSPRFeesConSign Item)
        {
            RuleDataAchieve.Charges.RDAHSPRFeesConSign TW = new RuleDataAchieve.Charges.RDAHSPRFeesConSign();
            TW.Item = Item;
            DataAccess.DbParamters p = TW.SQLParamters(RuleDataAchieve.DbParamtersEnum.Filter);
            DataTable tb = DAccess.DataTable(p);
            this.Dispose();
            return tb;
        }
        #region  1.3收取号方法[当前小区的收取号加1]
        /// <summary>
        /// Scopes the lookup to one community by setting CommID on the helper's item. It returns 0
        /// on an empty result or an unreadable cell, and leaves this undisposed for the Insert that
        /// follows.
        /// </summary>
        private long HSPR_FeesConSign_GetMaxNum(int CommID, string strSQL)
        {
            long Num = 0;
            RuleDataAchieve.Charges.RDAHSPRFeesConSign TW = new RuleDataAchieve.Charges.RDAHSPRFeesConSign();
            TW.Item.CommID = CommID;
            TW.Item.SQLEx = strSQL;
            DataAccess.DbParamters p = TW.SQLParamters(RuleDataAchieve.DbParamtersEnum.GetMaxNum);
            DataTable tb = DAccess.DataTable(p);
            if (tb.Rows.Count > 0)
            {
                try
                {
                    // The first cell goes through its string form into a long; any conversion
                    // error leaves Num at 0.
                    Num = System.Convert.ToInt64(tb.Rows[0][0].ToString());
                }
                catch
                {

                }
            }
            tb.Dispose();
            return Num;
        }
        /// <summary>
        /// 物业费用清单主表-分页
        /// </summary>
        public DataTable HSPR_FeesConSign_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable Tb = null;
            string procName = "view_HSPR_FeesConSign_Filter";
            string Fields = "*";
            // Rows are ordered by RoomSign, while ReceID is passed as the key field.
            string SortName = "RoomSign";
            int CutType = 0;
            string SQLOTH = "";
            string FieldKey = "ReceID";
            int IsOPPO = 0;

            SQLOTH = " ";
            // Unlike the other pagers, this one sends a complete SELECT on the view. The 1=1 lets
            // SQLEx begin with AND: " AND CommID=5" gives "SELECT * FROM
            // view_HSPR_FeesConSign_Filter WHERE 1=1  AND CommID=5".
            SQLOTH = "SELECT * FROM view_HSPR_FeesConSign_Filter WHERE 1=1 " + SQLEx;
            // Calls GetProcCutPagesPage rather than GetProcCutPages, with the outs and the page
            // arguments in the same order as the other pagers.
            Tb = this.GetProcCutPagesPage(out Counts, out pageCount, procName, Fields, PageSize, PageNo, SortName, CutType, SQLOTH, FieldKey, IsOPPO);
            return Tb;
        }
        #endregion

        #endregion

        #region 物业费用清单主表(自动插入账单)

        /// <summary>
        /// 物业费用清单主表(自动插入账单)
        /// </summary>
        /// <returns></returns>
        public long HSPR_FeesConSign_InsertAuto(int CommID
            , long CustID
            , long RoomID
            , string BillsSign
            , int PrintTimes
            , string BillsDate
            , string UserCode
            , string ChargeMode
            , int AccountWay
            , string ReceMemo
            , decimal PerSurplus
            , decimal SurplusAmount
            , decimal PrecAmount
            , decimal PaidAmount
            , int IsDelete
            , long UseRepID
            , string InvoiceBill
            , string InvoiceUnit
            , long BillTypeID
            , int IsSurplus
            , int IsAutoSurplus
            , string SQLEx0
            , string SQLEx1
            , string SQLEx2
            , string SQLEx3
            , string SQLEx4
            , string SQLEx5
            , string SQLEx6
            , string SQLEx7
            , string SQLEx8
            , string SQLEx9
            , string SQLEx10
            , string SQLEx11
            , string SQLEx12
            , string SQLEx13
            , string SQLEx14
            , string SQLEx15
            , string SQLEx16
            , string SQLEx17
            , string SQLEx18
            , string SQLEx19
            , string SQLEx20
            , string SQLEx21
            , string SQLEx22
            , string SQLEx23
            , string SQLEx24
            , string SQLEx25
            , string SQLEx26
            , string SQLEx27
            , string SQLEx28
            , string SQLEx29
            , string SQLEx30
            , string SQLEx31
            , string SQLEx32
            , string SQLEx33
            , string SQLEx34
            , string SQLEx35
            , string SQLEx36
            , string SQLEx37
            , string SQLEx38
            , string SQLEx39
            , string SQLEx40
            , string SQLEx41
            , string SQLEx42
            , string SQLEx43
            , string SQLEx44
            , string SQLEx45
            , string SQLEx46
            , string SQLEx47
            , string SQLEx48
            , string SQLEx49
            , string SQLEx50
            , string SQLEx51
            , string SQLEx52
            , string SQLEx53
            , string SQLEx54
            , string SQLEx55
            , string SQLEx56
            , string SQLEx57
            , string SQLEx58
            , string SQLEx59
            )
        {
            // Calls Proc_HSPR_FeesConSign_InsertAuto with 21 bill fields and 60 SQLEx strings, and
            // returns the ReceID that the procedure sends back as an output parameter. Num stays 0
            // only if that output is never read.
            long Num = 0;
            // Holds the names of the 21 fixed arguments; the loop below appends the SQLEx names.
            string ProParam = "@CommID,@CustID,@RoomID,@BillsSign,@PrintTimes,@BillsDate,@UserCode,@ChargeMode,@AccountWay,@ReceMemo,@PerSurplus,@SurplusAmount,@PrecAmount,@PaidAmount,@IsDelete,@UseRepID,@InvoiceBill,@InvoiceUnit,@BillTypeID,@IsSurplus,@IsAutoSurplus";
            // i runs from 0 to 59 and appends ",@SQLEx0" through ",@SQLEx59", which matches the 60
            // Add calls below. Adding or removing a SQLEx argument means changing this bound and
            // the Add calls together.
            for (int i = 0; i < 60; i++)
            {
                ProParam = ProParam + ",@SQLEx" + i ;
            }
            DataAccess.DbParamters p = new KernelDev.DataAccess.DbParamters();
            p.CommandText = "Proc_HSPR_FeesConSign_InsertAuto";
            p.CommandType = System.Data.CommandType.StoredProcedure;
            p.ProcParamters = ProParam;
            // Strings are given lengths (20 for BillsSign, 500 for ReceMemo, 100 for InvoiceUnit),
            // and numbers are given SqlDbTypes matching their C# width, such as BigInt for the
            // long identifiers.
            p.Add("CommID", CommID, System.Data.SqlDbType.Int);
            p.Add("CustID", CustID, System.Data.SqlDbType.BigInt);
            p.Add("RoomID", RoomID, System.Data.SqlDbType.BigInt);
            p.Add("BillsSign", BillsSign, 20);
            p.Add("PrintTimes", PrintTimes, System.Data.SqlDbType.Int);
            p.Add("BillsDate", BillsDate, System.Data.SqlDbType.DateTime);
            p.Add("UserCode", UserCode, 20);
            p.Add("ChargeMode", ChargeMode, 20);
            p.Add("AccountWay", AccountWay, System.Data.SqlDbType.SmallInt);
            p.Add("ReceMemo", ReceMemo, 500);
            p.Add("PerSurplus", PerSurplus, System.Data.SqlDbType.Decimal);
            p.Add("SurplusAmount", SurplusAmount, System.Data.SqlDbType.Decimal);
            p.Add("PrecAmount", PrecAmount, System.Data.SqlDbType.Decimal);
            p.Add("PaidAmount", PaidAmount, System.Data.SqlDbType.Decimal);
            p.Add("IsDelete", IsDelete, System.Data.SqlDbType.SmallInt);
            p.Add("UseRepID", UseRepID, System.Data.SqlDbType.BigInt);
            p.Add("BillTypeID", BillTypeID, System.Data.SqlDbType.BigInt);
            p.Add("InvoiceBill", InvoiceBill, 20);
            p.Add("InvoiceUnit", InvoiceUnit, 100);
            p.Add("IsSurplus", IsSurplus, System.Data.SqlDbType.SmallInt);
            p.Add("IsAutoSurplus", IsAutoSurplus, System.Data.SqlDbType.SmallInt);
            // Each SQLEx value is passed through unchanged under the name the loop generated for
            // it.
            p.Add("SQLEx0", SQLEx0, -1);
            p.Add("SQLEx1", SQLEx1, -1);
            p.Add("SQLEx2", SQLEx2, -1);
            p.Add("SQLEx3", SQLEx3, -1);
            p.Add("SQLEx4", SQLEx4, -1);
            p.Add("SQLEx5", SQLEx5, -1);
            p.Add("SQLEx6", SQLEx6, -1);
            p.Add("SQLEx7", SQLEx7, -1);
            p.Add("SQLEx8", SQLEx8, -1);
            p.Add("SQLEx9", SQLEx9, -1);
            p.Add("SQLEx10", SQLEx10, -1);
            p.Add("SQLEx11", SQLEx11, -1);
            p.Add("SQLEx12", SQLEx12, -1);
            p.Add("SQLEx13", SQLEx13, -1);
            p.Add("SQLEx14", SQLEx14, -1);
            p.Add("SQLEx15", SQLEx15, -1);
            p.Add("SQLEx16", SQLEx16, -1);
            p.Add("SQLEx17", SQLEx17, -1);
            p.Add("SQLEx18", SQLEx18, -1);
            p.Add("SQLEx19", SQLEx19, -1);
            p.Add("SQLEx20", SQLEx20, -1);
            p.Add("SQLEx21", SQLEx21, -1);
            p.Add("SQLEx22", SQLEx22, -1);
            p.Add("SQLEx23", SQLEx23, -1);
            p.Add("SQLEx24", SQLEx24, -1);
            p.Add("SQLEx25", SQLEx25, -1);
            p.Add("SQLEx26", SQLEx26, -1);
            p.Add("SQLEx27", SQLEx27, -1);
            p.Add("SQLEx28", SQLEx28, -1);
            p.Add("SQLEx29", SQLEx29, -1);
            p.Add("SQLEx30", SQLEx30, -1);
            p.Add("SQLEx31", SQLEx31, -1);
            p.Add("SQLEx32", SQLEx32, -1);
            p.Add("SQLEx33", SQLEx33, -1);
            p.Add("SQLEx34", SQLEx34, -1);
            p.Add("SQLEx35", SQLEx35, -1);
            p.Add("SQLEx36", SQLEx36, -1);
            p.Add("SQLEx37", SQLEx37, -1);
            p.Add("SQLEx38", SQLEx38, -1);
            p.Add("SQLEx39", SQLEx39, -1);
            p.Add("SQLEx40", SQLEx40, -1);
            p.Add("SQLEx41", SQLEx41, -1);
            p.Add("SQLEx42", SQLEx42, -1);
            p.Add("SQLEx43", SQLEx43, -1);
            p.Add("SQLEx44", SQLEx44, -1);
            p.Add("SQLEx45", SQLEx45, -1);
            p.Add("SQLEx46", SQLEx46, -1);
            p.Add("SQLEx47", SQLEx47, -1);
            p.Add("SQLEx48", SQLEx48, -1);
            p.Add("SQLEx49", SQLEx49, -1);
            p.Add("SQLEx50", SQLEx50, -1);
            p.Add("SQLEx51", SQLEx51, -1);
            p.Add("SQLEx52", SQLEx52, -1);
            p.Add("SQLEx53", SQLEx53, -1);
            p.Add("SQLEx54", SQLEx54, -1);
            p.Add("SQLEx55", SQLEx55, -1);
            p.Add("SQLEx56", SQLEx56, -1);
            p.Add("SQLEx57", SQLEx57, -1);
            p.Add("SQLEx58", SQLEx58, -1);
            p.Add("SQLEx59", SQLEx59, -1);
            // Unlike the other methods, this one prepares the call first and then registers the
            // output, so PrepareCall has to come before RegisterOutParameter.
            DAccess.PrepareCall(p);
            // @ReceID is not in ProParam; it is registered here as a BigInt output. It is named
            // with the @ prefix here and read back below by the bare name.
            DAccess.RegisterOutParameter("@ReceID", System.Data.SqlDbType.BigInt, 0);
            // The parameterless DataTable call runs the prepared command, so the output value
            // exists only after this line.
            DataTable tb = DAccess.DataTable();
            // The output is read after execution and before this.Dispose, so the new ReceID is
            // captured before cleanup.
            Num = DAccess.GetInt64("ReceID");
            this.Dispose();
            return Num;
        }
        #endregion
    }
}
