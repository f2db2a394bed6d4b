/*
 * Wraps database access for audit cost items and their waiver and fee variants, room states and
 * per-community room states, corporation cost standards with their edit history and conditions,
 * and cost items. Each method fills a DbParamters, either through an RDA helper's SQLParamters
 * with a DbParamtersEnum operation or by naming a stored procedure directly. It then runs the
 * command through DAccess.Excute or DAccess.DataTable. Several inserts first read a key from a
 * GetMaxNum helper and write it into the item. The CutPage methods hand a view and a key column to
 * GetProcCutPages. Many public methods end by calling this.Dispose; the GetMaxNum helpers, the
 * CutPage methods and a few filters do not.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using KernelDev;
using KernelDev.DataAccess;
using RuleDataAchieve;
using RuleDataAchieve.Charges;
using RuleDataAchieve.House;




using DBComTables;


namespace BusinessRule
{
    public partial class VelneRo
    {
        /// <summary>
        /// Runs the helper's GetMaxNum query with strSQL placed in Item.SQLEx and returns the first
        /// cell of the first row as a long. An empty table leaves the result at 0. A cell that will
        /// not parse is swallowed by the catch and also gives 0; a DBNull, for example, turns into
        /// an empty string, which Convert rejects. Unlike most public methods here, it does not
        /// call this.Dispose.
        /// </summary>
        private long HSPR_AuditCorpCostItem_GetMaxNum(string strSQL)
        {
            long MaxNum = 0;

            RDAHSPRAuditCorpCostItem RDA = new RDAHSPRAuditCorpCostItem();

            RDA.Item.SQLEx = strSQL;

            DbParamters DbPar = RDA.SQLParamters(DbParamtersEnum.GetMaxNum);
            DataTable dt = DAccess.DataTable(DbPar);
            if (dt.Rows.Count > 0)
            {
                try
                {
                    // The value goes through ToString before Convert, so any column type whose
                    // text is an integer is accepted. Example: a cell holding 57 becomes "57" and
                    // then 57L.
                    MaxNum = Convert.ToInt64(dt.Rows[0][0].ToString());
                }
                catch { }
            }
            // Only the DataTable is disposed here; the method hands back the parsed number and
            // never the table.
            dt.Dispose();
            return MaxNum;
        }


        /// <summary>
        /// Counts rows through the helper's GetSNum query, with only CorpCostID set on a fresh
        /// item. The first cell is parsed to an int. An empty table or an unparsable value gives 0.
        /// It calls this.Dispose before returning.
        /// </summary>
        public int HSPR_AuditCorpCostItem_GetSNum(long CorpCostID)
        {
            int RowCount = 0;

            RDAHSPRAuditCorpCostItem RDA = new RDAHSPRAuditCorpCostItem();
            RDA.Item.CorpCostID = CorpCostID;
            DbParamters DbPar = RDA.SQLParamters(DbParamtersEnum.GetSNum);
            DataTable dt = DAccess.DataTable(DbPar);
            if (dt.Rows.Count > 0)
            {
                try
                {
                    RowCount = Convert.ToInt32(dt.Rows[0][0].ToString());
                }
                catch { }
            }
            dt.Dispose();

            this.Dispose();

            return RowCount;
        }

        /// <summary>
        /// Returns one page of view_HSPR_AuditCorpCostItem_Filter through GetProcCutPages, using
        /// AuditID as both the ID and the record key; GetProcCutPages also fills the two counts.
        /// The call passes Counts before pageCount and PageSize before PageNo, which is the reverse
        /// of this method's own parameter order. Any change to either signature has to keep those
        /// positions matched.
        /// </summary>
        public DataTable HSPR_AuditCorpCostItem_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;

            string ViewName = "view_HSPR_AuditCorpCostItem_Filter";
            string FldName = "*";
            string ID = "AuditID";
            int bSort = 0;
            string SortStr = "";
            string recID = "AuditID";
            int bRecOC = 0;

            // SQLEx becomes the sort string with a leading space. An empty SQLEx therefore becomes
            // a single space rather than an empty string.
            SortStr = " " + SQLEx;


            dt = this.GetProcCutPages(out Counts, out pageCount, ViewName, FldName, PageSize, PageNo, ID, bSort, SortStr, recID, bRecOC);

            return dt;
        }

        /// <summary>
        /// Inserts a waiver row after setting Item.AuditID to the value
        /// HSPR_AuditCorpCostItemWaiv_GetMaxNum returns for an empty filter. When that lookup finds
        /// no row or cannot parse, the key written is 0. The caller's Item carries the assigned
        /// AuditID afterwards.
        /// </summary>
        public void HSPR_AuditCorpCostItemWaiv_Base_Insert(ref DBComTables.Charges.TbHSPRAuditCorpCostItemWaiv Item)
        {

            // The key is written into Item before Item is attached to the helper and SQLParamters
            // is called, so the Insert parameters are built from an item that already holds it.
            long newkey = HSPR_AuditCorpCostItemWaiv_GetMaxNum("");

            Item.AuditID = newkey;

            RDAHSPRAuditCorpCostItemWaiv RDA = new RDAHSPRAuditCorpCostItemWaiv();
            RDA.Item = Item;
            DbParamters DbPar = RDA.SQLParamters(DbParamtersEnum.Insert);

            DAccess.Excute(DbPar);

            this.Dispose();

        }
        /// <summary>
        /// Unlike the insert, this leaves Item.AuditID exactly as the caller set it and builds the
        /// Update parameters from the item as given.
        /// </summary>
        public void HSPR_AuditCorpCostItemWaiv_Base_Update(ref DBComTables.Charges.TbHSPRAuditCorpCostItemWaiv Item)
        {

            RDAHSPRAuditCorpCostItemWaiv RDA = new RDAHSPRAuditCorpCostItemWaiv();
            RDA.Item = Item;
            DbParamters DbPar = RDA.SQLParamters(DbParamtersEnum.Update);

            DAccess.Excute(DbPar);

            this.Dispose();

        }
        /// <summary>
        /// Only AuditID is set on a fresh helper item before the Delete parameters are built; every
        /// other field keeps the default the helper gives it.
        /// </summary>
        public void HSPR_AuditCorpCostItemWaiv_Base_Delete(long AuditID)
        {
            RDAHSPRAuditCorpCostItemWaiv RDA = new RDAHSPRAuditCorpCostItemWaiv();
            RDA.Item.AuditID = AuditID;

            DbParamters DbPar = RDA.SQLParamters(DbParamtersEnum.Delete);

            DAccess.Excute(DbPar);

            this.Dispose();

        }
        /// <summary>
        /// Returns the table from the Filter operation built from the caller's Item. this.Dispose
        /// runs before the return, and the returned table is left for the caller to dispose.
        /// </summary>
        public DataTable HSPR_AuditCorpCostItemWaiv_Base_Filter(ref DBComTables.Charges.TbHSPRAuditCorpCostItemWaiv Item)
        {

            RDAHSPRAuditCorpCostItemWaiv RDA = new RDAHSPRAuditCorpCostItemWaiv();
            RDA.Item = Item;

            DbParamters DbPar = RDA.SQLParamters(DbParamtersEnum.Filter);

            DataTable dt = DAccess.DataTable(DbPar);

            this.Dispose();

            return dt;
        }

        /// <summary>
        /// Follows the same read-first-cell pattern as the audit item helper; its result becomes
        /// the AuditID assigned in HSPR_AuditCorpCostItemWaiv_Base_Insert.
        /// </summary>
        private long HSPR_AuditCorpCostItemWaiv_GetMaxNum(string strSQL)
        {
            long MaxNum = 0;

            RDAHSPRAuditCorpCostItemWaiv RDA = new RDAHSPRAuditCorpCostItemWaiv();

            // The waiver insert always passes an empty string here, so the max query runs with an
            // empty SQLEx.
            RDA.Item.SQLEx = strSQL;

            DbParamters DbPar = RDA.SQLParamters(DbParamtersEnum.GetMaxNum);
            DataTable dt = DAccess.DataTable(DbPar);
            if (dt.Rows.Count > 0)
            {
                try
                {
                    MaxNum = Convert.ToInt64(dt.Rows[0][0].ToString());
                }
                catch { }
            }
            dt.Dispose();
            return MaxNum;
        }


        /// <summary>
        /// Counts waiver rows for one CorpCostID, parsing the first cell to an int with 0 on an
        /// empty or unparsable result, then disposes this instance.
        /// </summary>
        public int HSPR_AuditCorpCostItemWaiv_GetSNum(long CorpCostID)
        {
            int RowCount = 0;

            RDAHSPRAuditCorpCostItemWaiv RDA = new RDAHSPRAuditCorpCostItemWaiv();
            RDA.Item.CorpCostID = CorpCostID;
            DbParamters DbPar = RDA.SQLParamters(DbParamtersEnum.GetSNum);
            DataTable dt = DAccess.DataTable(DbPar);
            if (dt.Rows.Count > 0)
            {
                try
                {
                    RowCount = Convert.ToInt32(dt.Rows[0][0].ToString());
                }
                catch { }
            }
            dt.Dispose();

            this.Dispose();

            return RowCount;
        }

        /// <summary>
        /// Pages view_HSPR_AuditCorpCostItemWaiv_Filter keyed by AuditID, with the same argument
        /// order and leading-space sort string as the audit item CutPage.
        /// </summary>
        public DataTable HSPR_AuditCorpCostItemWaiv_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;

            string ViewName = "view_HSPR_AuditCorpCostItemWaiv_Filter";
            string FldName = "*";
            string ID = "AuditID";
            int bSort = 0;
            string SortStr = "";
            string recID = "AuditID";
            int bRecOC = 0;

            SortStr = " " + SQLEx;


            dt = this.GetProcCutPages(out Counts, out pageCount, ViewName, FldName, PageSize, PageNo, ID, bSort, SortStr, recID, bRecOC);

            return dt;
        }


        /// <summary>
        /// Inserts a fee row after assigning Item.AuditID from HSPR_AuditCorpCostItemFees_GetMaxNum
        /// with an empty filter. As with the waiver insert, a failed or empty lookup writes 0 as
        /// the key.
        /// </summary>
        public void HSPR_AuditCorpCostItemFees_Base_Insert(ref DBComTables.Charges.TbHSPRAuditCorpCostItemFees Item)
        {

            long newkey = HSPR_AuditCorpCostItemFees_GetMaxNum("");

            Item.AuditID = newkey;

            RDAHSPRAuditCorpCostItemFees RDA = new RDAHSPRAuditCorpCostItemFees();
            RDA.Item = Item;
            DbParamters DbPar = RDA.SQLParamters(DbParamtersEnum.Insert);

            DAccess.Excute(DbPar);

            this.Dispose();

        }
        public void HSPR_AuditCorpCostItemFees_Base_Update(ref DBComTables.Charges.TbHSPRAuditCorpCostItemFees Item)
        {

            RDAHSPRAuditCorpCostItemFees RDA = new RDAHSPRAuditCorpCostItemFees();
            RDA.Item = Item;
            DbParamters DbPar = RDA.SQLParamters(DbParamtersEnum.Update);

            DAccess.Excute(DbPar);

            this.Dispose();

        }
        public void HSPR_AuditCorpCostItemFees_Base_Delete(long AuditID)
        {
            RDAHSPRAuditCorpCostItemFees RDA = new RDAHSPRAuditCorpCostItemFees();
            RDA.Item.AuditID = AuditID;

            DbParamters DbPar = RDA.SQLParamters(DbParamtersEnum.Delete);

            DAccess.Excute(DbPar);

            this.Dispose();

        }
        public DataTable HSPR_AuditCorpCostItemFees_Base_Filter(ref DBComTables.Charges.TbHSPRAuditCorpCostItemFees Item)
        {

            RDAHSPRAuditCorpCostItemFees RDA = new RDAHSPRAuditCorpCostItemFees();
            RDA.Item = Item;

            DbParamters DbPar = RDA.SQLParamters(DbParamtersEnum.Filter);

            DataTable dt = DAccess.DataTable(DbPar);

            this.Dispose();

            return dt;
        }

        /// <summary>
        /// Read-first-cell helper for the fee table; its result becomes the AuditID in
        /// HSPR_AuditCorpCostItemFees_Base_Insert.
        /// </summary>
        private long HSPR_AuditCorpCostItemFees_GetMaxNum(string strSQL)
        {
            long MaxNum = 0;

            RDAHSPRAuditCorpCostItemFees RDA = new RDAHSPRAuditCorpCostItemFees();

            RDA.Item.SQLEx = strSQL;

            DbParamters DbPar = RDA.SQLParamters(DbParamtersEnum.GetMaxNum);
            DataTable dt = DAccess.DataTable(DbPar);
            if (dt.Rows.Count > 0)
            {
                try
                {
                    MaxNum = Convert.ToInt64(dt.Rows[0][0].ToString());
                }
                catch { }
            }
            dt.Dispose();
            return MaxNum;
        }


        /// <summary>
        /// The fee count is filtered by AuditType, where the audit item and waiver variants set
        /// CorpCostID instead. The parse rules are the same: the first cell becomes an int, or 0 on
        /// failure.
        /// </summary>
        public int HSPR_AuditCorpCostItemFees_GetSNum(int AuditType)
        {
            int RowCount = 0;

            RDAHSPRAuditCorpCostItemFees RDA = new RDAHSPRAuditCorpCostItemFees();
            RDA.Item.AuditType = AuditType;
            DbParamters DbPar = RDA.SQLParamters(DbParamtersEnum.GetSNum);
            DataTable dt = DAccess.DataTable(DbPar);
            if (dt.Rows.Count > 0)
            {
                try
                {
                    RowCount = Convert.ToInt32(dt.Rows[0][0].ToString());
                }
                catch { }
            }
            dt.Dispose();

            this.Dispose();

            return RowCount;
        }

        /// <summary>
        /// Pages view_HSPR_AuditCorpCostItemFees_Filter keyed by AuditID, with the same argument
        /// order as the other CutPage methods.
        /// </summary>
        public DataTable HSPR_AuditCorpCostItemFees_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;

            string ViewName = "view_HSPR_AuditCorpCostItemFees_Filter";
            string FldName = "*";
            string ID = "AuditID";
            int bSort = 0;
            string SortStr = "";
            string recID = "AuditID";
            int bRecOC = 0;

            SortStr = " " + SQLEx;


            dt = this.GetProcCutPages(out Counts, out pageCount, ViewName, FldName, PageSize, PageNo, ID, bSort, SortStr, recID, bRecOC);

            return dt;
        }




        /// <summary>
        /// Inserts a room state row from Item as given. Unlike the audit inserts, it does not call
        /// a GetMaxNum helper or assign any key first.
        /// </summary>
        public void HSPR_RoomState_Insert(ref DBComTables.House.TbHSPRRoomState Item)
        {
            RDAHSPRRoomState RDA = new RDAHSPRRoomState();
            RDA.Item = Item;
            DbParamters DbPar = RDA.SQLParamters(DbParamtersEnum.Insert);

            DAccess.Excute(DbPar);

            this.Dispose();

        }
        public void HSPR_RoomState_Update(ref DBComTables.House.TbHSPRRoomState Item)
        {

            RDAHSPRRoomState RDA = new RDAHSPRRoomState();
            RDA.Item = Item;
            DbParamters DbPar = RDA.SQLParamters(DbParamtersEnum.Update);

            DAccess.Excute(DbPar);

            this.Dispose();

        }
        /// <summary>
        /// The delete is keyed only by the RoomState value, which is set on a fresh helper item.
        /// </summary>
        public void HSPR_RoomState_Delete(int RoomState)
        {
            RDAHSPRRoomState RDA = new RDAHSPRRoomState();
            RDA.Item.RoomState = RoomState;

            DbParamters DbPar = RDA.SQLParamters(DbParamtersEnum.Delete);

            DAccess.Excute(DbPar);

            this.Dispose();

        }
        public DataTable HSPR_RoomState_Filter(ref DBComTables.House.TbHSPRRoomState Item)
        {

            RDAHSPRRoomState RDA = new RDAHSPRRoomState();
            RDA.Item = Item;

            DbParamters DbPar = RDA.SQLParamters(DbParamtersEnum.Filter);

            DataTable dt = DAccess.DataTable(DbPar);
            this.Dispose();

            return dt;
        }


        /// <summary>
        /// Public int variant of the max lookup for room states. SQLEx is fixed to an empty string
        /// and the cell is parsed with Convert.ToInt32. A value above int.MaxValue, such as
        /// 3000000000, throws inside the try and returns 0 rather than a truncated number. This
        /// method does not call this.Dispose.
        /// </summary>
        public int HSPR_RoomState_GetMaxNum()
        {
            int MaxNum = 0;

            RDAHSPRRoomState RDA = new RDAHSPRRoomState();

            RDA.Item.SQLEx = "";

            DbParamters DbPar = RDA.SQLParamters(DbParamtersEnum.GetMaxNum);
            DataTable dt = DAccess.DataTable(DbPar);
            if (dt.Rows.Count > 0)
            {
                try
                {
                    MaxNum = Convert.ToInt32(dt.Rows[0][0].ToString());
                }
                catch { }
            }
            dt.Dispose();
            return MaxNum;
        }

        /// <summary>
        /// 获取机构对应病房状态分类关系
        /// </summary>
        public DataTable HSPR_RoomState_FilterOrgan(int CommID)
        {
            // The command is built by hand instead of through an RDA helper. CommandText names the
            // procedure, ProcParamters lists its parameter names, and each Add supplies a value
            // with its SQL type. The result table goes straight to the caller, and this.Dispose is
            // not called.
            DbParamters DbPar = new DbParamters();
            DbPar.CommandText = "proc_HSPR_RoomState_FilterOrgan";
            DbPar.CommandType = CommandType.StoredProcedure;
            DbPar.ProcParamters = "@CommID";
            DbPar.Add("CommID", CommID, SqlDbType.Int);

            return DAccess.DataTable(DbPar);
        }

        /// <summary>
        /// 系统数据转换
        /// </summary>  
        public void HSPR_RoomState_Transfer(int CommID)
        {
            // Runs the transfer procedure for one CommID through Excute and returns nothing; the
            // method then disposes this instance.
            DbParamters DbPar = new DbParamters();
            DbPar.CommandText = "Proc_HSPR_RoomState_Transfer";
            DbPar.CommandType = CommandType.StoredProcedure;
            DbPar.ProcParamters = "@CommID";
            DbPar.Add("CommID", CommID, SqlDbType.Int);

            DAccess.Excute(DbPar);

            this.Dispose();

        }


        /// <summary>
        /// 数据初次导入
        /// </summary>      
        public void HSPR_RoomState_InitInsert()
        {
            DbParamters DbPar = new DbParamters();
            DbPar.CommandText = "Proc_HSPR_RoomState_InitInsert";
            DbPar.CommandType = CommandType.StoredProcedure;
            // ProcParamters is empty and no value is added, so the procedure is called with no
            // arguments.
            DbPar.ProcParamters = "";

            DAccess.Excute(DbPar);

            this.Dispose();

        }

        /// <summary>
        /// Takes Item by value, while the update and filter methods for this table take it by ref.
        /// No key is assigned before the insert.
        /// </summary>
        public void HSPR_RoomStateComm_Insert(DBComTables.House.TbHSPRRoomStateComm Item)
        {
            RDAHSPRRoomStateComm RDA = new RDAHSPRRoomStateComm();
            RDA.Item = Item;
            DbParamters DbPar = RDA.SQLParamters(DbParamtersEnum.Insert);

            DAccess.Excute(DbPar);

            this.Dispose();

        }
        public void HSPR_RoomStateComm_Update(ref DBComTables.House.TbHSPRRoomStateComm Item)
        {

            RDAHSPRRoomStateComm RDA = new RDAHSPRRoomStateComm();
            RDA.Item = Item;
            DbParamters DbPar = RDA.SQLParamters(DbParamtersEnum.Update);

            DAccess.Excute(DbPar);

            this.Dispose();

        }
        /// <summary>
        /// The delete is keyed only by IID, which is set on a fresh helper item.
        /// </summary>
        public void HSPR_RoomStateComm_Delete(long IID)
        {
            RDAHSPRRoomStateComm RDA = new RDAHSPRRoomStateComm();
            RDA.Item.IID = IID;

            DbParamters DbPar = RDA.SQLParamters(DbParamtersEnum.Delete);

            DAccess.Excute(DbPar);

            this.Dispose();

        }
        public DataTable HSPR_RoomStateComm_Filter(ref DBComTables.House.TbHSPRRoomStateComm Item)
        {

            RDAHSPRRoomStateComm RDA = new RDAHSPRRoomStateComm();
            RDA.Item = Item;

            DbParamters DbPar = RDA.SQLParamters(DbParamtersEnum.Filter);

            DataTable dt = DAccess.DataTable(DbPar);
            this.Dispose();

            return dt;
        }



        /// <summary>
        /// 删除机构病房状态
        /// </summary>      
        public void HSPR_RoomStateComm_DeleteEx(int CommID, int RoomState)
        {
            // Deletes by the pair of CommID and RoomState. The names in ProcParamters follow the
            // same order as the Add calls below.
            DbParamters DbPar = new DbParamters();
            DbPar.CommandText = "Proc_HSPR_RoomStateComm_DeleteEx";
            DbPar.CommandType = CommandType.StoredProcedure;
            DbPar.ProcParamters = "@CommID,@RoomState";
            DbPar.Add("CommID", CommID, SqlDbType.Int);
            DbPar.Add("RoomState", RoomState, SqlDbType.Int);

            DAccess.Excute(DbPar);

            this.Dispose();

        }

        /// <summary>
        /// Pages view_HSPR_RoomStateComm_Filter using SortNum as both the ID and the record key. It
        /// is the only CutPage here keyed on SortNum.
        /// </summary>
        public DataTable HSPR_RoomStateComm_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;

            string ViewName = "view_HSPR_RoomStateComm_Filter";
            string FldName = "*";
            string ID = "SortNum";
            int bSort = 0;
            string SortStr = "";
            string recID = "SortNum";
            int bRecOC = 0;

            SortStr = " " + SQLEx;


            dt = this.GetProcCutPages(out Counts, out pageCount, ViewName, FldName, PageSize, PageNo, ID, bSort, SortStr, recID, bRecOC);

            return dt;
        }

        /// <summary>
        /// 数据初次导入
        /// </summary>      
        public void HSPR_RoomStateComm_InitInsert(int CommID)
        {
            // Runs the per-community initial import procedure for one CommID, then disposes this
            // instance.
            DbParamters DbPar = new DbParamters();
            DbPar.CommandText = "Proc_HSPR_RoomStateComm_InitInsert";
            DbPar.CommandType = CommandType.StoredProcedure;
            DbPar.ProcParamters = "@CommID";
            DbPar.Add("CommID", CommID, SqlDbType.Int);


            DAccess.Excute(DbPar);

            this.Dispose();

        }

        /// <summary>
        /// 获取机构病房状态
        /// </summary>      
        public DataTable HSPR_RoomState_TreeFilter(int CommID)
        {
            // Returns the procedure's rows for one CommID and calls this.Dispose before handing
            // the table back.
            DbParamters DbPar = new DbParamters();
            DbPar.CommandText = "Proc_HSPR_RoomState_TreeFilter";
            DbPar.CommandType = CommandType.StoredProcedure;
            DbPar.ProcParamters = "@CommID";
            DbPar.Add("CommID", CommID, SqlDbType.Int);

            DataTable dt = DAccess.DataTable(DbPar);
            this.Dispose();

            return dt;
        }



        /// <summary>
        /// 新增
        /// </summary>
        /// <param name="iCorpStanID">返回新的机构统一标准ID</param>
        public long HSPR_CorpCostStandard_Base_Insert(ref DBComTables.Charges.TbHSPRCorpCostStandard Item, ref long iCorpStanID)
        {
            // Inserts a standard and returns two values produced by the procedure: the new
            // CorpStanID through the ref parameter, and the history ID as the return value. The
            // command goes through PrepareCall and RegisterOutParameter instead of Excute so that
            // the output parameters can be read back after it runs.
            long HisID = 0;

            RDAHSPRCorpCostStandard RDA = new RDAHSPRCorpCostStandard();
            RDA.Item = Item;
            DbParamters DbPar = RDA.SQLParamters(DbParamtersEnum.Insert);

            // PrepareCall comes first, the output parameters are then registered on the prepared
            // call, and only then does DAccess.DataTable run it. Reordering these steps leaves the
            // outputs unregistered when the command executes.
            DAccess.PrepareCall(DbPar);

            DAccess.RegisterOutParameter("@NewCorpStanID", SqlDbType.BigInt, 0);

            DAccess.RegisterOutParameter("@HisID", SqlDbType.BigInt, 0);

            // The returned table is not used; this call only executes the prepared command so that
            // GetInt64 can read the outputs.
            DataTable dtR = DAccess.DataTable();

            // Output values are read back by name without the @ prefix used when they were
            // registered.
            iCorpStanID = DAccess.GetInt64("NewCorpStanID");

            HisID = DAccess.GetInt64("HisID");

            this.Dispose();

            // Example: if the procedure sets @NewCorpStanID to 120 and @HisID to 35, the caller's
            // iCorpStanID becomes 120 and the method returns 35.
            return HisID;
        }

        /// <summary>
        /// 修改
        /// </summary>
        public long HSPR_CorpCostStandard_Base_Update(ref DBComTables.Charges.TbHSPRCorpCostStandard Item)
        {
            // Same prepared-call sequence as the insert, but only @HisID is registered and
            // returned, since the standard's ID is already known.
            long HisID = 0;

            RDAHSPRCorpCostStandard RDA = new RDAHSPRCorpCostStandard();
            RDA.Item = Item;
            DbParamters DbPar = RDA.SQLParamters(DbParamtersEnum.Update);

            DAccess.PrepareCall(DbPar);

            DAccess.RegisterOutParameter("@HisID", SqlDbType.BigInt, 0);

            DataTable dtR = DAccess.DataTable();

            HisID = DAccess.GetInt64("HisID");

            this.Dispose();

            return HisID;
        }

        /// <summary>
        /// The delete is keyed only by CorpStanID, which is set on a fresh helper item.
        /// </summary>
        public void HSPR_CorpCostStandard_Base_Delete(long CorpStanID)
        {
            RDAHSPRCorpCostStandard RDA = new RDAHSPRCorpCostStandard();
            RDA.Item.CorpStanID = CorpStanID;

            DbParamters DbPar = RDA.SQLParamters(DbParamtersEnum.Delete);

            DAccess.Excute(DbPar);

            this.Dispose();

        }
        public DataTable HSPR_CorpCostStandard_Base_Filter(ref DBComTables.Charges.TbHSPRCorpCostStandard Item)
        {

            RDAHSPRCorpCostStandard RDA = new RDAHSPRCorpCostStandard();
            RDA.Item = Item;

            DbParamters DbPar = RDA.SQLParamters(DbParamtersEnum.Filter);

            DataTable dt = DAccess.DataTable(DbPar);
            this.Dispose();

            return dt;
        }

        /// <summary>
        /// Pages view_HSPR_CorpCostStandard_Filter with the ID argument listing CostCode, StanSign
        /// and CorpStanID, while recID stays the single CorpStanID column.
        /// </summary>
        public DataTable HSPR_CorpCostStandard_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;

            string ViewName = "view_HSPR_CorpCostStandard_Filter";
            string FldName = "*";
            string ID = "CostCode,StanSign,CorpStanID";
            int bSort = 0;
            string SortStr = "";
            string recID = "CorpStanID";
            int bRecOC = 0;

            SortStr = " " + SQLEx;


            dt = this.GetProcCutPages(out Counts, out pageCount, ViewName, FldName, PageSize, PageNo, ID, bSort, SortStr, recID, bRecOC);

            return dt;
        }

        /// <summary>
        /// Read-first-cell helper for the standards table; an empty or unparsable result gives 0.
        /// </summary>
        private long HSPR_CorpCostStandard_GetMaxNum(string strSQL)
        {
            long MaxNum = 0;

            RDAHSPRCorpCostStandard RDA = new RDAHSPRCorpCostStandard();

            RDA.Item.SQLEx = strSQL;

            DbParamters DbPar = RDA.SQLParamters(DbParamtersEnum.GetMaxNum);
            DataTable dt = DAccess.DataTable(DbPar);
            if (dt.Rows.Count > 0)
            {
                try
                {
                    MaxNum = Convert.ToInt64(dt.Rows[0][0].ToString());
                }
                catch { }
            }
            dt.Dispose();
            return MaxNum;
        }


        /// <summary>
        /// Counts without setting any field on the helper item, so the GetSNum query is built from
        /// a fresh item's defaults.
        /// </summary>
        public int HSPR_CorpCostStandard_GetSNum()
        {
            int RowCount = 0;

            RDAHSPRCorpCostStandard RDA = new RDAHSPRCorpCostStandard();

            DbParamters DbPar = RDA.SQLParamters(DbParamtersEnum.GetSNum);
            DataTable dt = DAccess.DataTable(DbPar);
            if (dt.Rows.Count > 0)
            {
                try
                {
                    RowCount = Convert.ToInt32(dt.Rows[0][0].ToString());
                }
                catch { }
            }
            dt.Dispose();

            this.Dispose();

            return RowCount;
        }

        /// <summary>
        /// CommID is an int parameter but is added with SqlDbType.BigInt, alongside CorpCostID. The
        /// table is returned without calling this.Dispose.
        /// </summary>
        public DataTable HSPR_CorpCostStandard_FilterOrgan(long CorpCostID, int CommID)
        {
            DbParamters DbPar = new DbParamters();
            DbPar.CommandText = "Proc_HSPR_CorpCostStandard_FilterOrgan";
            DbPar.CommandType = CommandType.StoredProcedure;
            DbPar.ProcParamters = "@CorpCostID,@CommID";
            DbPar.Add("CorpCostID", CorpCostID, SqlDbType.BigInt);
            DbPar.Add("CommID", CommID, SqlDbType.BigInt);

            return DAccess.DataTable(DbPar);
        }
        /// <summary>
        /// 获取机构统一标准对应的机构列表
        /// </summary>
        public DataTable HSPR_CorpCostStandard_FilterComm(long CorpStanID)
        {
            // Returns the procedure's rows for one CorpStanID without calling this.Dispose.
            DbParamters DbPar = new DbParamters();
            DbPar.CommandText = "Proc_HSPR_CorpCostStandard_FilterComm";
            DbPar.CommandType = CommandType.StoredProcedure;
            DbPar.ProcParamters = "@CorpStanID";
            DbPar.Add("CorpStanID", CorpStanID, SqlDbType.BigInt);

            return DAccess.DataTable(DbPar);
        }

        /// <summary>
        /// 系统数据转换
        /// </summary>  
        public void HSPR_CorpCostStandard_Transfer(long CorpStanID, int CommID, int Opt)
        {
            // Opt is passed through to the procedure as an int with no checking here, together
            // with the standard and community IDs.
            DbParamters DbPar = new DbParamters();
            DbPar.CommandText = "Proc_HSPR_CorpCostStandard_Transfer";
            DbPar.CommandType = CommandType.StoredProcedure;
            DbPar.ProcParamters = "@CorpStanID,@CommID,@Opt";
            DbPar.Add("CorpStanID", CorpStanID, SqlDbType.BigInt);
            DbPar.Add("CommID", CommID, SqlDbType.Int);
            DbPar.Add("Opt", Opt, SqlDbType.Int);

            DAccess.Excute(DbPar);

            this.Dispose();

        }


        /// <summary>
        /// 检查机构统一标准是否使用
        /// </summary>
        public bool HSPR_CorpCostStandard_CheckUse(long CorpStanID)
        {
            // Result starts true and becomes false as soon as the procedure returns any row.
            // Example: zero rows returns true; one or more rows returns false.
            bool Result = true;
            DbParamters DbPar = new DbParamters();
            DbPar.CommandText = "Proc_HSPR_CorpCostStandard_CheckUse";
            DbPar.CommandType = CommandType.StoredProcedure;
            DbPar.ProcParamters = "@CorpStanID";
            DbPar.Add("CorpStanID", CorpStanID, SqlDbType.BigInt);

            DataTable dt = DAccess.DataTable(DbPar);

            if (dt.Rows.Count > 0)
                Result = false;

            dt.Dispose();
            this.Dispose();

            return Result;
        }

        /// <summary>
        /// 检查机构统一标准是否使用
        /// </summary>
        public bool HSPR_CostStandard_CheckUse(long CorpStanID, int CommID)
        {
            // Same row-count rule as HSPR_CorpCostStandard_CheckUse, with CommID added as a second
            // argument.
            bool Result = true;
            DbParamters DbPar = new DbParamters();
            DbPar.CommandText = "Proc_HSPR_CostStandard_CheckUse";
            DbPar.CommandType = CommandType.StoredProcedure;
            DbPar.ProcParamters = "@CorpStanID,@CommID";
            DbPar.Add("CorpStanID", CorpStanID, SqlDbType.BigInt);
            DbPar.Add("CommID", CommID, SqlDbType.Int);


            DataTable dt = DAccess.DataTable(DbPar);

            if (dt.Rows.Count > 0)
                Result = false;

            dt.Dispose();
            this.Dispose();

            return Result;
        }

        /// <summary>
        /// 锁住或解锁标准
        /// </summary>
        public void HSPR_CorpCostStandard_UpdateIsLock(long CorpStanID, int IsLock)
        {
            // IsLock is sent as SmallInt, so the int argument is expected to fit that type's
            // range.
            DbParamters DbPar = new DbParamters();
            DbPar.CommandText = "Proc_HSPR_CorpCostStandard_UpdateIsLock";
            DbPar.CommandType = CommandType.StoredProcedure;
            DbPar.ProcParamters = "@CorpStanID,@IsLock";
            DbPar.Add("CorpStanID", CorpStanID, SqlDbType.BigInt);
            DbPar.Add("IsLock", IsLock, SqlDbType.SmallInt);


            DAccess.Excute(DbPar);

            this.Dispose();

        }

        /// <summary>
        /// Links a history ID, such as the one returned by the standard's Base_Insert or
        /// Base_Update, with a CorpStanID in a single procedure call.
        /// </summary>
        public void HSPR_CorpCostStandardEditHis_UpdateStanCondition(long HisID, long CorpStanID)
        {
            DbParamters DbPar = new DbParamters();
            DbPar.CommandText = "Proc_HSPR_CorpCostStandardEditHis_UpdateStanCondition";
            DbPar.CommandType = CommandType.StoredProcedure;
            DbPar.ProcParamters = "@HisID,@CorpStanID";
            DbPar.Add("HisID", HisID, SqlDbType.BigInt);
            DbPar.Add("CorpStanID", CorpStanID, SqlDbType.BigInt);


            DAccess.Excute(DbPar);

            this.Dispose();

        }

        /// <summary>
        /// bSort is 1 here, while every other CutPage in this file passes 0; ID and recID are both
        /// HisID.
        /// </summary>
        public DataTable HSPR_CorpCostStandardEditHis_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;

            string ViewName = "view_HSPR_CorpCostStandardEditHis_Filter";
            string FldName = "*";
            string ID = "HisID";
            int bSort = 1;
            string SortStr = "";
            string recID = "HisID";
            int bRecOC = 0;

            SortStr = " " + SQLEx;


            dt = this.GetProcCutPages(out Counts, out pageCount, ViewName, FldName, PageSize, PageNo, ID, bSort, SortStr, recID, bRecOC);

            return dt;
        }
        /// <summary>
        /// SQLEx is handed to the procedure unchanged, without the leading space the CutPage
        /// methods add. this.Dispose runs before the table is returned.
        /// </summary>
        public DataTable HSPR_CorpCostStandardEditHis_Filter(string SQLEx)
        {
            DbParamters DbPar = new DbParamters();
            DbPar.CommandText = "Proc_HSPR_CorpCostStandardEditHis_Filter";
            DbPar.CommandType = CommandType.StoredProcedure;
            DbPar.ProcParamters = "@SQLEx";
            DbPar.Add("SQLEx", SQLEx, 1000);

            DataTable dt = DAccess.DataTable(DbPar);

            this.Dispose();

            return dt;
        }


        /// <summary>
        /// Takes Item by value and inserts it as given, with no key assigned first.
        /// </summary>
        public void HSPR_CorpCostStanCondition_Base_Insert(DBComTables.Charges.TbHSPRCorpCostStanCondition Item)
        {
            RDAHSPRCorpCostStanCondition RDA = new RDAHSPRCorpCostStanCondition();
            RDA.Item = Item;
            DbParamters DbPar = RDA.SQLParamters(DbParamtersEnum.Insert);

            DAccess.Excute(DbPar);

            this.Dispose();

        }
        public void HSPR_CorpCostStanCondition_Base_Update(ref DBComTables.Charges.TbHSPRCorpCostStanCondition Item)
        {

            RDAHSPRCorpCostStanCondition RDA = new RDAHSPRCorpCostStanCondition();
            RDA.Item = Item;
            DbParamters DbPar = RDA.SQLParamters(DbParamtersEnum.Update);

            DAccess.Excute(DbPar);

            this.Dispose();

        }
        /// <summary>
        /// The delete is keyed only by IID, which is set on a fresh helper item.
        /// </summary>
        public void HSPR_CorpCostStanCondition_Base_Delete(long IID)
        {
            RDAHSPRCorpCostStanCondition RDA = new RDAHSPRCorpCostStanCondition();
            RDA.Item.IID = IID;

            DbParamters DbPar = RDA.SQLParamters(DbParamtersEnum.Delete);

            DAccess.Excute(DbPar);

            this.Dispose();

        }
        public DataTable HSPR_CorpCostStanCondition_Base_Filter(ref DBComTables.Charges.TbHSPRCorpCostStanCondition Item)
        {

            RDAHSPRCorpCostStanCondition RDA = new RDAHSPRCorpCostStanCondition();
            RDA.Item = Item;

            DbParamters DbPar = RDA.SQLParamters(DbParamtersEnum.Filter);

            DataTable dt = DAccess.DataTable(DbPar);
            this.Dispose();

            return dt;
        }

        /// <summary>
        /// Runs the condition transfer for one CorpStanID and then disposes this instance.
        /// </summary>
        public void HSPR_CorpCostStanCondition_Transfer(long CorpStanID)
        {
            DbParamters DbPar = new DbParamters();
            DbPar.CommandText = "Proc_HSPR_CorpCostStanCondition_Transfer";
            DbPar.CommandType = CommandType.StoredProcedure;
            DbPar.ProcParamters = "@CorpStanID";
            DbPar.Add("CorpStanID", CorpStanID, SqlDbType.BigInt);

            DAccess.Excute(DbPar);

            this.Dispose();
        }




        /// <summary>
        /// Gets a key from HSPR_CostItem_GetMaxNum, scoped by the item's CommID with an empty
        /// filter, writes it into Item.CostID, and then inserts. The caller's Item carries the
        /// assigned CostID afterwards.
        /// </summary>
        public void HSPR_CostItem_Base_Insert(ref DBComTables.Charges.TbHSPRCostItem Item)
        {

            long newkey = HSPR_CostItem_GetMaxNum(Item.CommID, "");

            Item.CostID = newkey;

            RDAHSPRCostItem RDA = new RDAHSPRCostItem();
            RDA.Item = Item;
            DbParamters DbPar = RDA.SQLParamters(DbParamtersEnum.Insert);

            DAccess.Excute(DbPar);

            this.Dispose();

        }
    }
}
