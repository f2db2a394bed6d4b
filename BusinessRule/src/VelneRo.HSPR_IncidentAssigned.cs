/*
 * Sends the incident workflow's database calls for the VelneRo partial class. Each public method
 * packs its arguments into a KernelDev DbParamters command and runs it through the shared DAccess
 * object. The command is built one of two ways: by hand for a named stored procedure, or by an RDA
 * helper whose SQLParamters makes an insert, update, delete, filter, count or max-number command
 * from the fields set on its Item. Results come back in one of three forms: a DataTable, one
 * string read from the first cell or from a column named Result, or nothing for write-only calls.
 * The paging methods differ only in the view or table, sort key and direction they hand to
 * GetProcCutPages, with the caller's filter text appended after a leading space. Most methods call
 * Dispose after their database work; the private max-ID helper does not, and the customer-object
 * insert calls it before building its own insert.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using DBComTables;
using RuleDataAchieve;
using RuleDataAchieve.HSPR;
using DBComTables.TELTEVIA;

namespace BusinessRule
{
    public partial class VelneRo
    {
        #region 故障受理编号查看

        /// <summary>
        /// 根据条件，返回协调编号
        /// 2006-07-07
        /// </summary>
        /// <param name="CommID"></param>
        /// <param name="IncidentType"></param>
        /// <param name="IncidentHead"></param>
        /// <returns>CoordinateNum</returns>
        public string HSPR_IncidentAssigned_GetCoordinateNum(int CommID, int IncidentType, string IncidentHead)
        {
            // The stored-procedure call is built by hand. ProcParamters lists the parameter names
            // in call order, and each Add supplies the value under the same name without the @
            // prefix, plus its SQL type; the two lists must stay in step when a parameter is added
            // or renamed.
            KernelDev.DataAccess.DbParamters parm = new KernelDev.DataAccess.DbParamters();
            parm.CommandText = "Proc_HSPR_IncidentAssigned_GetCoordinateNum";
            parm.CommandType = CommandType.StoredProcedure;
            parm.ProcParamters = "@CommID,@IncidentType,@IncidentHead";
            parm.Add("CommID", CommID, SqlDbType.Int);
            parm.Add("IncidentType", IncidentType, SqlDbType.Int);
            parm.Add("IncidentHead", IncidentHead, SqlDbType.NVarChar);
            // The procedure's rows are loaded into an in-memory table, and only the first cell of
            // the first row is used. Any further rows or columns are ignored.
            DataTable dt = DAccess.DataTable(parm);
            string coordinateNum = "";
            // With no rows the method returns the empty string, not null, so callers test for ""
            // to detect that no number was produced.
            if (dt.Rows.Count > 0)
            {
                coordinateNum = dt.Rows[0][0].ToString();
            }
            // Dispose is called only after the number has been copied into the local string, so
            // the value returned does not depend on the table or connection afterwards.
            Dispose();
            return coordinateNum;
        }

        /// <summary>
        /// 产生协调编号
        /// 2006-07-07
        /// </summary>
        /// <param name="CommID"></param>
        /// <param name="IncidentType"></param>
        /// <param name="IncidentHead"></param>
        /// <returns>CoordinateNum</returns>
        public string HSPR_IncidentAssigned_GetCoordinateNumNew(int CommID, int IncidentType, string IncidentHead)
        {
            // This sends the same procedure name and the same three parameters as
            // HSPR_IncidentAssigned_GetCoordinateNum above, and the rest of the body is identical
            // too. Editing one method does not change the other.
            KernelDev.DataAccess.DbParamters parm = new KernelDev.DataAccess.DbParamters();
            parm.CommandText = "Proc_HSPR_IncidentAssigned_GetCoordinateNum";
            parm.CommandType = CommandType.StoredProcedure;
            parm.ProcParamters = "@CommID,@IncidentType,@IncidentHead";
            parm.Add("CommID", CommID, SqlDbType.Int);
            parm.Add("IncidentType", IncidentType, SqlDbType.Int);
            parm.Add("IncidentHead", IncidentHead, SqlDbType.NVarChar);
            DataTable dt = DAccess.DataTable(parm);
            string coordinateNum = "";
            // As in the lookup method, only row 0, column 0 is read; no rows leaves the result as
            // "".
            if (dt.Rows.Count > 0)
            {
                coordinateNum = dt.Rows[0][0].ToString();
            }
            Dispose();
            return coordinateNum;
        }

        /// <summary>
        /// 故障受理编号查看(根据EQID)
        /// </summary>
        /// <param name="EQID"></param>
        /// <returns></returns>
        public string HSPR_IncidentAssigned_EQ(string EQID)
        {
            // Starts as the empty string, so an EQID with no matching row yields "" rather than
            // null.
            string eqResult = "";
            KernelDev.DataAccess.DbParamters parm = new KernelDev.DataAccess.DbParamters();
            parm.CommandText = "Proc_IncidentAssigned_SearchEQ";
            parm.CommandType = CommandType.StoredProcedure;
            parm.ProcParamters = "@EQID";
            // EQID is sent as VarChar, while most string parameters in this class go as NVarChar.
            parm.Add("EQID", EQID, SqlDbType.VarChar);
            DataTable dt = DAccess.DataTable(parm);
            // Only the first column of the first row is kept as the result; any other rows the
            // search procedure returns are ignored.
            if (dt.Rows.Count > 0)
            {
                eqResult = dt.Rows[0][0].ToString();//得到编号
            }
            // The same command is then run a second time through Excute, which reads nothing back.
            // eqResult was already set from the first call, so the returned value comes only from
            // that first run.
            DAccess.Excute(parm);
            Dispose();
            return eqResult;
        }
        #endregion

        #region 接报故障

        /// <summary>
        /// 接报故障分页查看方法CutPage（带筛选）（不用了）
        /// </summary>
        /// <param name="pageCount"></param>
        /// <param name="Counts"></param>
        /// <param name="SQLEx"></param>
        /// <param name="PageNo"></param>
        /// <param name="PageSize"></param>
        /// <returns></returns>
        public DataTable HSPR_IncidentAccept_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            // Pages view_HSPR_IncidentAccept_Filter, using IncidentID both as the sort column and
            // as the record key passed to the pager.
            DataTable dt = null;
            string tbName = "view_HSPR_IncidentAccept_Filter";
            string fields = "*";//要查询的字段
            string id = "IncidentID";//要排序的字段
            int sc = 1; //1为降序
            string ss = "";//查询条件
            string recid = "IncidentID";
            int show = 0;//统计
            // The condition text starts with a space and SQLEx is appended to it unchanged. For
            // example, SQLEx "and CommID=5" becomes " and CommID=5", and an empty SQLEx leaves a
            // single space.
            ss = " ";
            ss += SQLEx;
            // The argument order differs from this method's own signature: Counts comes before
            // pageCount, and PageSize before PageNo. Both out values are filled by
            // GetProcCutPages, and the table it returns is passed straight through.
            dt = GetProcCutPages(out Counts, out pageCount, tbName, fields, PageSize, PageNo, id, sc, ss, recid, show);
            return dt;
        }

        /// <summary>
        /// 接报故障个数（不用了）
        /// </summary>
        /// <param name="strSQL"></param>
        /// <returns></returns>
        public int HSPR_IncidentAccept_Count(string strSQL)
        {
            int i = 0;
            // The RDA helper carries the caller's condition in Item.SQLEx and builds the count
            // command from it, so no SQL text is assembled in this method.
            RDAHSPRIncidentAccept RDA = new RDAHSPRIncidentAccept();
            RDA.Item.SQLEx = strSQL;
            KernelDev.DataAccess.DbParamters parm = RDA.SQLParamters(DbParamtersEnum.Count);
            DataTable dt = DAccess.DataTable(parm);
            if (dt.Rows.Count > 0)
            {
                // The first cell is converted through its string form. No rows leaves 0, but an
                // empty cell (a DBNull prints as "") or non-numeric text makes Convert.ToInt32
                // throw a FormatException.
                i = Convert.ToInt32(dt.Rows[0][0].ToString());
            }
            dt.Dispose();
            Dispose();
            return i;
        }

        #endregion

        #region 故障单处理情形

        /// <summary>
        /// 处理情形分页查看方法CutPage（带筛选）
        /// </summary>
        /// <param name="pageCount"></param>
        /// <param name="Counts"></param>
        /// <param name="SQLEx"></param>
        /// <param name="PageNo"></param>
        /// <param name="PageSize"></param>
        /// <returns></returns>
        public DataTable HSPR_IncidentContent_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            // Same paging pattern as the accept list, but over view_HSPR_IncidentContent_Filter,
            // sorted on column ct, which is also the record key, with sc 1 as for the accept list.
            DataTable dt = null;
            string tbName = "view_HSPR_IncidentContent_Filter";
            string fields = "*";//要查询的字段
            string id = "ct";//要排序的字段
            int sc = 1; //1为降序
            string ss = "";//查询条件
            string recid = "ct";
            int show = 0;//统计
            ss = " ";
            ss += SQLEx;
            dt = GetProcCutPages(out Counts, out pageCount, tbName, fields, PageSize, PageNo, id, sc, ss, recid, show);
            return dt;
        }
        #endregion

        #region 故障处理情况

        /// <summary>
        /// 故障处理情况分页查看方法CutPage（带筛选）
        /// </summary>
        /// <param name="pageCount"></param>
        /// <param name="Counts"></param>
        /// <param name="SQLEx"></param>
        /// <param name="PageNo"></param>
        /// <param name="PageSize"></param>
        /// <returns></returns>
        public DataTable HSPR_IncidentDealSituation_CutPage(out int pageCount, out int Counts, string SQLEx,
                                                            int PageNo, int PageSize)
        {
            // Same paging pattern over view_HSPR_IncidentDealSituation_Filter, again keyed and
            // sorted on ct with sc 1.
            DataTable dt = null;
            string tbName = "view_HSPR_IncidentDealSituation_Filter";
            string fields = "*";//要查询的字段
            string id = "ct";//要排序的字段
            int sc = 1; //1为降序
            string ss = "";//查询条件
            string recid = "ct";
            int show = 0;//统计
            ss = " ";
            ss += SQLEx;
            dt = GetProcCutPages(out Counts, out pageCount, tbName, fields, PageSize, PageNo, id, sc, ss, recid, show);
            return dt;
        }
        #endregion

        #region 客户投诉情况

        /// <summary>
        /// 客户投诉情况分页查看方法CutPage（带筛选）
        /// </summary>
        /// <param name="pageCount"></param>
        /// <param name="Counts"></param>
        /// <param name="SQLEx"></param>
        /// <param name="PageNo"></param>
        /// <param name="PageSize"></param>
        /// <returns></returns>
        public DataTable HSPR_IncidentCustComments_CutPage(out int pageCount, out int Counts, string SQLEx,
                                                           int PageNo, int PageSize)
        {
            // Same paging pattern over view_HSPR_IncidentCustComments_Filter, keyed and sorted on
            // ct with sc 1.
            DataTable dt = null;
            string tbName = "view_HSPR_IncidentCustComments_Filter";
            string fields = "*";//要查询的字段
            string id = "ct";//要排序的字段
            int sc = 1; //1为降序
            string ss = "";//查询条件
            string recid = "ct";
            int show = 0;//统计
            ss = " ";
            ss += SQLEx;
            dt = GetProcCutPages(out Counts, out pageCount, tbName, fields, PageSize, PageNo, id, sc, ss, recid, show);
            return dt;
        }
        #endregion

        #region 故障受理开单类型

        /// <summary>
        /// 故障受理开单类型添加
        /// </summary>
        /// <param name="Item"></param>
        public void HSPR_IncidentAcceptType_Insert(ref TbHSPRIncidentAcceptType Item)
        {
            // The caller's item is handed to the RDA helper as a whole, and the helper builds the
            // insert command from its fields. The ref parameter itself is never reassigned in this
            // method.
            RDAHSPRIncidentAcceptType RDA = new RDAHSPRIncidentAcceptType();
            RDA.Item = Item;
            KernelDev.DataAccess.DbParamters parm = RDA.SQLParamters(DbParamtersEnum.Insert);
            // The write is run through DAccess.DataTable, the same way as the other RDA-built
            // inserts, updates and deletes in this class.
            DataTable dt = DAccess.DataTable(parm);
            Dispose();
        }

        /// <summary>
        /// 故障受理开单类型修改
        /// </summary>
        /// <param name="Item"></param>
        public void HSPR_IncidentAcceptType_Update(ref TbHSPRIncidentAcceptType Item)
        {
            // Update works like the insert above, but asks the helper for the Update command kind
            // built from the same item fields.
            RDAHSPRIncidentAcceptType RDA = new RDAHSPRIncidentAcceptType();
            RDA.Item = Item;
            KernelDev.DataAccess.DbParamters parm = RDA.SQLParamters(DbParamtersEnum.Update);
            DataTable dt = DAccess.DataTable(parm);
            Dispose();
        }

        /// <summary>
        /// 故障受理开单类型删除
        /// </summary>
        /// <param name="IID"></param>
        public void HSPR_IncidentAcceptType_Delete(long IID)
        {
            // Only IID is set on the helper's own Item, so the delete command is built from that
            // single key. This relies on the helper's constructor having created Item, since it is
            // written to directly.
            RDAHSPRIncidentAcceptType RDA = new RDAHSPRIncidentAcceptType();
            RDA.Item.IID = IID;
            KernelDev.DataAccess.DbParamters parm = RDA.SQLParamters(DbParamtersEnum.Delete);
            DataTable dt = DAccess.DataTable(parm);
            Dispose();
        }

        /// <summary>
        /// 删除故障单的所有类别
        /// </summary>
        /// <param name="CommID"></param>
        /// <param name="IncidentID"></param>
        public void HSPR_IncidentAcceptType_AllDelete(int CommID, long IncidentID)
        {
            // Deletes every type row of one incident in a single procedure call. Both CommID and
            // IncidentID are sent, with IncidentID as BigInt to match the long argument.
            KernelDev.DataAccess.DbParamters parm = new KernelDev.DataAccess.DbParamters();
            parm.CommandText = "Proc_HSPR_IncidentAcceptType_AllDelete";
            parm.CommandType = CommandType.StoredProcedure;
            parm.ProcParamters = "@CommID,@IncidentID";
            parm.Add("CommID", CommID, SqlDbType.Int);
            parm.Add("IncidentID", IncidentID, SqlDbType.BigInt);

            // Excute is used instead of DataTable because nothing is read back from this
            // procedure.
            DAccess.Excute(parm);
            Dispose();

        }

        /// <summary>
        /// 故障受理开单类型查询
        /// </summary>
        /// <param name="Item"></param>
        /// <returns></returns>
        public DataTable HSPR_IncidentAcceptType_Filter(ref TbHSPRIncidentAcceptType Item)
        {
            // The result set depends on which fields the caller has filled on Item, since the
            // helper builds its Filter command from them. The table is returned after Dispose.
            RDAHSPRIncidentAcceptType RDA = new RDAHSPRIncidentAcceptType();
            RDA.Item = Item;
            KernelDev.DataAccess.DbParamters parm = RDA.SQLParamters(DbParamtersEnum.Filter);
            DataTable dt = DAccess.DataTable(parm);
            Dispose();
            return dt;
        }

        #endregion

        #region 故障单报修类型判断

        /// <summary>
        /// 故障单报修类型检查 2010-5-19
        /// </summary>
        /// <param name="CommID"></param>
        /// <param name="TypeID"></param>
        /// <param name="DispType"></param>
        public string HSPR_IncidentAccept_Insert_Check(int CommID, string TypeID, int DispType)
        {

            // Runs the check procedure for one CommID, TypeID and DispType and returns its text
            // verdict. DispType goes as SmallInt, so the int argument must fit that range.
            KernelDev.DataAccess.DbParamters parm = new KernelDev.DataAccess.DbParamters();
            parm.CommandText = "Proc_HSPR_IncidentAccept_Insert_Check";
            parm.CommandType = CommandType.StoredProcedure;
            parm.ProcParamters = "@CommID,@TypeID,@DispType";
            parm.Add("CommID", CommID, SqlDbType.Int);
            parm.Add("TypeID", TypeID, SqlDbType.NVarChar);
            parm.Add("DispType", DispType, SqlDbType.SmallInt);
            string inspection = "";
            DataTable dt = DAccess.DataTable(parm);
            if (dt.Rows.Count > 0)
            {
                // The verdict is read by the column name Result, so the procedure must return a
                // column with that name; when it returns no rows the method returns "".
                inspection = dt.Rows[0]["Result"].ToString();
            }
            return inspection;
        }
        #endregion

        #region 故障受理Excel导出

        /// <summary>
        /// 故障受理Excel导出 
        /// </summary>
        /// <param name="CommID"></param>
        /// <param name="BuildSNum"></param>
        /// <param name="strplace"></param>
        /// <param name="strRegionalIDs"></param>
        /// <param name="strDeviceIDs"></param>
        /// <returns></returns>
        public DataTable HSPR_IncidentAccept_ExcelFilter(int CommID, int BuildSNum, string strplace, string strRegionalIDs, string strDeviceIDs)
        {
            // Returns the export rows exactly as the procedure produces them. The place, regional
            // and device filters are passed as NVarChar text, so their format inside the strings
            // is decided by the procedure.
            KernelDev.DataAccess.DbParamters parm = new KernelDev.DataAccess.DbParamters();
            parm.CommandText = "Proc_HSPR_IncidentAccept_ExcelFilter";
            parm.CommandType = CommandType.StoredProcedure;
            parm.ProcParamters = "@CommID,@BuildSNum,@strplace,@strRegionalIDs,@strDeviceIDs";
            parm.Add("CommID", CommID, SqlDbType.Int);
            parm.Add("BuildSNum", BuildSNum, SqlDbType.Int);
            parm.Add("strplace", strplace, SqlDbType.NVarChar);
            parm.Add("strRegionalIDs", strRegionalIDs, SqlDbType.NVarChar);
            parm.Add("strDeviceIDs", strDeviceIDs, SqlDbType.NVarChar);
            DataTable dt = DAccess.DataTable(parm);

            Dispose();
            return dt;
        }
        #endregion

        #region 故障受理Excel导入Check

        /// <summary>
        /// 故障受理Excel导入Check
        /// </summary>
        /// <param name="CommID"></param>
        /// <param name="IncidentTypeName"></param>
        /// <param name="IncidentPlace"></param>
        /// <param name="CustName"></param>
        /// <param name="RoomSign"></param>
        /// <param name="RegionalPlace"></param>
        /// <param name="DeviceName"></param>
        /// <param name="IncidentDate"></param>
        /// <param name="ReserveDate"></param>
        /// <param name="IncidentContent"></param>
        /// <param name="AdmiMan"></param>
        /// <param name="AdmiDate"></param>
        /// <param name="IsPass"></param>
        /// <returns></returns>
        public string HSPR_IncidentAccept_InputExcelCheck(int CommID, string IncidentTypeName, string IncidentPlace,
            string CustName, string RoomSign, string RegionalPlace, string DeviceName, string IncidentDate,
            string ReserveDate, string IncidentContent, string AdmiMan, string AdmiDate, out int IsPass)
        {
            // IsPass is given 0 up front and is overwritten below from the procedure's output
            // parameter once the call has run.
            IsPass = 0;
            string checkResult = "";
            KernelDev.DataAccess.DbParamters parm = new KernelDev.DataAccess.DbParamters();
            parm.CommandText = "Proc_HSPR_IncidentAccept_InputExcelCheck";
            parm.CommandType = CommandType.StoredProcedure;
            parm.ProcParamters =
                "@CommID,@IncidentTypeName,@IncidentPlace,@CustName,@RoomSign,@RegionalPlace,@DeviceName,@IncidentDate,@ReserveDate,@IncidentContent,,@AdmiMan,@AdmiDate,@IsPass";
            parm.Add("CommID", CommID, SqlDbType.Int);
            // From here the string parameters use an Add overload that takes a number (50, 20 or
            // 500) instead of an SqlDbType.
            parm.Add("IncidentTypeName", IncidentTypeName, 50);
            parm.Add("IncidentPlace", IncidentPlace, 20);
            parm.Add("CustName", CustName, 50);
            parm.Add("RoomSign", RoomSign, 50);
            parm.Add("RegionalPlace", RegionalPlace, 20);
            parm.Add("DeviceName", DeviceName, 50);
            parm.Add("IncidentDate", IncidentDate, 50);
            parm.Add("ReserveDate", ReserveDate, 50);
            parm.Add("IncidentContent", IncidentContent, 500);
            parm.Add("AdmiMan", AdmiMan, 50);
            parm.Add("AdmiDate", AdmiDate, 50);

            // This method takes a different path from the rest of the class. PrepareCall loads the
            // command, RegisterOutParameter adds @IsPass as an Int output, and the parameterless
            // DataTable runs the prepared command. Registration has to come before execution, and
            // the output can be read only after it.
            DAccess.PrepareCall(parm);
            DAccess.RegisterOutParameter("@IsPass", SqlDbType.Int, 0);
            DataTable dt = DAccess.DataTable();
            // The output value is read by name without the @ prefix, after the result table has
            // been fetched.
            IsPass = DAccess.GetInt32("IsPass");
            if (dt.Rows.Count > 0)
            {
                // The check message comes from the Result column of the first row; with no rows,
                // checkResult stays "".
                checkResult = dt.Rows[0]["Result"].ToString();
            }
            dt.Dispose();
            Dispose();
            return checkResult;

        }
        #endregion

        #region 故障受理Excel导入

        /// <summary>
        /// 故障受理Excel导入
        /// </summary>
        /// <param name="CommID"></param>
        /// <param name="IncidentTypeName"></param>
        /// <param name="IncidentPlace"></param>
        /// <param name="CustName"></param>
        /// <param name="RoomSign"></param>
        /// <param name="RegionalPlace"></param>
        /// <param name="DeviceName"></param>
        /// <param name="IncidentDate"></param>
        /// <param name="IncidentMan"></param>
        /// <param name="IncidentMode"></param>
        /// <param name="IncidentContent"></param>
        /// <param name="ReserveDate"></param>
        /// <param name="Phone"></param>
        /// <param name="AdmiMan"></param>
        /// <param name="AdmiDate"></param>
        /// <param name="DispMan"></param>
        /// <param name="DispDate"></param>
        /// <param name="DealMan"></param>
        /// <param name="DealSituation"></param>
        /// <param name="DealState"></param>
        /// <param name="MainEndDate"></param>
        /// <param name="ServiceQuality"></param>
        public void HSPR_IncidentAccept_InputExcel(int CommID, string IncidentTypeName, string IncidentPlace,
            string CustName, string RoomSign, string RegionalPlace, string DeviceName, string IncidentDate,
            string IncidentMan, string IncidentMode, string IncidentContent, string ReserveDate, string Phone,
            string AdmiMan, string AdmiDate, string DispMan, string DispDate, string DealMan, string DealSituation,
            string DealState, string MainEndDate, string ServiceQuality)
        {
            // Writes one imported spreadsheet row through the import procedure. Every field except
            // CommID is passed as text with a length argument, so no date, state or quality value
            // is parsed in C#.
            KernelDev.DataAccess.DbParamters parm = new KernelDev.DataAccess.DbParamters();
            parm.CommandText = "Proc_HSPR_IncidentAccept_InputExcel";
            parm.CommandType = CommandType.StoredProcedure;
            parm.ProcParamters =
                "@CommID,@IncidentTypeName,@IncidentPlace,@CustName,@RoomSign,@RegionalPlace,@DeviceName,@IncidentDate,@IncidentMan,@IncidentMode,@IncidentContent,@ReserveDate,@Phone,@AdmiMan,@AdmiDate,@DispMan,@DispDate,@DealMan,@DealSituation,@DealState,@MainEndDate,@ServiceQuality";
            parm.Add("CommID", CommID, SqlDbType.Int);
            parm.Add("IncidentTypeName", IncidentTypeName, 50);
            parm.Add("IncidentPlace", IncidentPlace, 20);
            parm.Add("CustName", CustName, 50);
            parm.Add("RoomSign", RoomSign, 50);
            // RegionalPlace is given 50 here, while the check method above passes 20 for the same
            // field.
            parm.Add("RegionalPlace", RegionalPlace, 50);
            parm.Add("DeviceName", DeviceName, 50);
            parm.Add("IncidentDate", IncidentDate, 50);
            parm.Add("IncidentMan", IncidentMan, 50);
            parm.Add("IncidentMode", IncidentMode, 50);
            parm.Add("IncidentContent", IncidentContent, 500);
            parm.Add("ReserveDate", ReserveDate, 50);
            parm.Add("Phone", Phone, 50);
            parm.Add("AdmiMan", AdmiMan, 50);
            parm.Add("AdmiDate", AdmiDate, 50);
            parm.Add("DispMan", DispMan, 50);
            parm.Add("DispDate", DispDate, 50);
            parm.Add("DealMan", DealMan, 50);
            parm.Add("DealSituation", DealSituation, 50);
            parm.Add("DealState", DealState, 50);
            parm.Add("MainEndDate", MainEndDate, 50);
            parm.Add("ServiceQuality", ServiceQuality, 50);

            DAccess.Excute(parm);
            Dispose();
        }
        #endregion

        #region 网管中心内部流转
        public DataTable HSPR_IncidentForward_Filter(string UserCode, string Sql, int Num)
        {
            KernelDev.DataAccess.DbParamters parm = new KernelDev.DataAccess.DbParamters();
            parm.CommandText = "PROC_TB_HSPR_IncidentForward_Create";
            parm.CommandType = CommandType.StoredProcedure;
            parm.ProcParamters = "@SQL,@UserCode,@Count";
            // Here the names passed to Add keep the @ prefix, unlike most methods in this class.
            // ProcParamters still gives the order @SQL, @UserCode, @Count.
            parm.Add("@SQL", Sql, SqlDbType.VarChar);
            parm.Add("@UserCode", UserCode, 50);
            parm.Add("@Count", Num, SqlDbType.Int);
            DataTable dt = DAccess.DataTable(parm);
            Dispose();
            return dt;
        }
        #endregion

        #region 催单信息
        /// <summary>
        /// Same call shape as HSPR_IncidentForward_Filter (SQL text, user code, count), aimed at
        /// the reminders procedure.
        /// </summary>
        public DataTable HSPR_IncidentRemindersInfo_Filter(string UserCode, string Sql, int Num)
        {
            KernelDev.DataAccess.DbParamters parm = new KernelDev.DataAccess.DbParamters();
            parm.CommandText = "PROC_TB_HSPR_IncidentRemindersInfo_Create";
            parm.CommandType = CommandType.StoredProcedure;
            parm.ProcParamters = "@SQL,@UserCode,@Count";
            parm.Add("@SQL", Sql, SqlDbType.VarChar);
            parm.Add("@UserCode", UserCode, 50);
            parm.Add("@Count", Num, SqlDbType.Int);
            DataTable dt = DAccess.DataTable(parm);
            Dispose();
            return dt;
        }
        #endregion

        #region 关单退回

        //关单退回
        public DataTable HSPR_IncidentCloseGoBack_Filter(string UserCode, string Sql, int Num)
        {
            // Same three-parameter shape again, sent to the close-return procedure; its rows are
            // returned after Dispose.
            KernelDev.DataAccess.DbParamters parm = new KernelDev.DataAccess.DbParamters();
            parm.CommandText = "PROC_TB_HSPR_IncidentCloseGoBack_Create";
            parm.CommandType = CommandType.StoredProcedure;
            parm.ProcParamters = "@SQL,@UserCode,@Count";
            parm.Add("@SQL", Sql, SqlDbType.VarChar);
            parm.Add("@UserCode", UserCode, 50);
            parm.Add("@Count", Num, SqlDbType.Int);
            DataTable dt = DAccess.DataTable(parm);
            Dispose();
            return dt;
        }
        #endregion

        #region 回单退回
        /// <summary>
        /// Same three-parameter shape, sent to the reply-return procedure.
        /// </summary>
        public DataTable HSPR_IncidentReplyGoBack_Filter(string UserCode, string Sql, int Num)
        {
            KernelDev.DataAccess.DbParamters parm = new KernelDev.DataAccess.DbParamters();
            parm.CommandText = "PROC_TB_HSPR_IncidentReplyGoBack_Create";
            parm.CommandType = CommandType.StoredProcedure;
            parm.ProcParamters = "@SQL,@UserCode,@Count";
            parm.Add("@SQL", Sql, SqlDbType.VarChar);
            parm.Add("@UserCode", UserCode, 50);
            parm.Add("@Count", Num, SqlDbType.Int);
            DataTable dt = DAccess.DataTable(parm);
            Dispose();
            return dt;
        }
        #endregion

        #region 快速转单信息
        /// <summary>
        /// Same three-parameter shape, sent to the quick-transmit procedure.
        /// </summary>
        public DataTable HSPR_IncidentTransmit_Filter(string UserCode, string Sql, int Num)
        {
            KernelDev.DataAccess.DbParamters parm = new KernelDev.DataAccess.DbParamters();
            parm.CommandText = "PROC_TB_HSPR_IncidentTransmit_Create";
            parm.CommandType = CommandType.StoredProcedure;
            parm.ProcParamters = "@SQL,@UserCode,@Count";
            parm.Add("@SQL", Sql, SqlDbType.VarChar);
            parm.Add("@UserCode", UserCode, 50);
            parm.Add("@Count", Num, SqlDbType.Int);
            DataTable dt = DAccess.DataTable(parm);
            Dispose();
            return dt;
        }
        #endregion


        #region 故障受理客户id
        /// <summary>
        /// 故障受理客户id添加
        /// </summary>
        /// <param name="Item"></param>
        public void HSPR_IncidentAcceptObject_Insert(ref TbHSPRIncidentAcceptObject Item)
        {
            // The new ID comes from the private max-ID helper for the same CommID, with an empty
            // extra condition, and is written into Item before the insert command is built. The
            // caller's Item therefore carries this ID after the call; if the helper finds no row
            // or cannot parse it, the ID is 0.
            long maxID = this.HSPR_IncidentAcceptObject_GetMaxID(Item.CommID, "");
            Item.IncidentAcceptObjectID = maxID;
            RDAHSPRIncidentAcceptObject RDA = new RDAHSPRIncidentAcceptObject();
            RDA.Item = Item;
            KernelDev.DataAccess.DbParamters parm = RDA.SQLParamters(DbParamtersEnum.Insert);
            DataTable dt = DAccess.DataTable(parm);
            Dispose();
        }

        /// <summary>
        /// 故障受理客户id获取最大id
        /// </summary>
        /// <param name="CommID"></param>
        /// <param name="strSQL"></param>
        private long HSPR_IncidentAcceptObject_GetMaxID(int CommID, string strSQL)
        {
            // Stays 0 when the query returns no rows or when the first cell does not parse as a
            // long.
            long i = 0;
            RDAHSPRIncidentAcceptObject RDA = new RDAHSPRIncidentAcceptObject();
            // CommID and the extra SQL are set on the helper's own Item, and the GetMaxNum command
            // is built from them.
            RDA.Item.CommID = CommID;
            RDA.Item.SQLEx = strSQL;
            KernelDev.DataAccess.DbParamters parm = RDA.SQLParamters(DbParamtersEnum.GetMaxNum);
            DataTable dt = DAccess.DataTable(parm);
            if (dt.Rows.Count > 0)
            {
                // Parse failures are swallowed, including the empty string that a NULL cell gives,
                // so the method falls back to 0 instead of throwing.
                try
                {
                    i = Convert.ToInt64(dt.Rows[0][0].ToString());
                }
                catch
                {
                }
            }
            // Only the table is disposed here. The class-level Dispose is called by the insert
            // method after it has run its own command.
            dt.Dispose();
            return i;
        }

        /// <summary>
        /// 故障受理客户id修改
        /// </summary>
        /// <param name="Item"></param>
        public void HSPR_IncidentAcceptObject_Update(ref TbHSPRIncidentAcceptObject Item)
        {
            // The update command is built from the full item passed in, so the item's key field
            // has to identify the existing record.
            RDAHSPRIncidentAcceptObject RDA = new RDAHSPRIncidentAcceptObject();
            RDA.Item = Item;
            KernelDev.DataAccess.DbParamters parm = RDA.SQLParamters(DbParamtersEnum.Update);
            DataTable dt = DAccess.DataTable(parm);
            Dispose();
        }

        /// <summary>
        /// 故障受理客户id删除，Delete 根据唯一ID删除一条记录
        /// </summary>
        /// <param name="IncidentAcceptObjectID">唯一ID（每个表都有的唯一标识）</param>
        public void HSPR_IncidentAcceptObject_Delete(long IncidentAcceptObjectID)
        {
            // Only the key is set on the helper, so the delete command is built from
            // IncidentAcceptObjectID alone.
            RDAHSPRIncidentAcceptObject RDA = new RDAHSPRIncidentAcceptObject();
            RDA.Item.IncidentAcceptObjectID = IncidentAcceptObjectID;
            KernelDev.DataAccess.DbParamters parm = RDA.SQLParamters(DbParamtersEnum.Delete);
            DataTable dt = DAccess.DataTable(parm);
            Dispose();
        }

        /// <summary>
        /// 根据IncidentID删除故障受理客户
        /// </summary>
        /// <param name="IncidentID">故障受理编号</param>
        public void HSPR_IncidentAcceptObject_DeleteALL(long IncidentID)
        {
            // Sets IncidentID instead of the object ID and asks for the DeleteAll command kind, so
            // the command is built from the incident number rather than one record's key.
            RDAHSPRIncidentAcceptObject RDA = new RDAHSPRIncidentAcceptObject();
            RDA.Item.IncidentID = IncidentID;
            KernelDev.DataAccess.DbParamters parm = RDA.SQLParamters(DbParamtersEnum.DeleteAll);
            DataTable dt = DAccess.DataTable(parm);
            Dispose();
        }

        /// <summary>
        /// 故障受理客户id查询
        /// </summary>
        /// <param name="Item"></param>
        /// <returns></returns>
        public DataTable HSPR_IncidentAcceptObject_Filter(ref TbHSPRIncidentAcceptObject Item)
        {
            // Filter is built from whichever fields the caller set on Item, and the resulting
            // table is returned after Dispose.
            RDAHSPRIncidentAcceptObject RDA = new RDAHSPRIncidentAcceptObject();
            RDA.Item = Item;
            KernelDev.DataAccess.DbParamters parm = RDA.SQLParamters(DbParamtersEnum.Filter);
            DataTable dt = DAccess.DataTable(parm);
            Dispose();
            return dt;
        }


        /// <summary>
        /// 故障受理客户id分页查看方法CutPage（带筛选）
        /// </summary>
        /// <param name="pageCount"></param>
        /// <param name="Counts"></param>
        /// <param name="SQLEx"></param>
        /// <param name="PageNo"></param>
        /// <param name="PageSize"></param>
        /// <returns></returns>
        public DataTable HSPR_IncidentAcceptObject_CutPage(out int pageCount, out int Counts, string SQLEx,
                                                           int PageNo, int PageSize)
        {
            // Pages the base table Tb_HSPR_IncidentAcceptObject directly instead of a view, sorted
            // on and keyed by IncidentAcceptObjectID.
            DataTable dt = null;
            string tbName = "Tb_HSPR_IncidentAcceptObject";
            string fields = "*";//要查询的字段
            string id = "IncidentAcceptObjectID";//要排序的字段
            // sc is 0 here, while the other paging methods in this class pass 1, which their
            // comment marks as descending.
            int sc = 0; //1为降序
            string ss = "";//查询条件
            string recid = "IncidentAcceptObjectID";
            int show = 0;//统计
            ss = " ";
            ss += SQLEx;
            dt = GetProcCutPages(out Counts, out pageCount, tbName, fields, PageSize, PageNo, id, sc, ss, recid, show);
            return dt;
        }
        #endregion

        #region 任务调度中心故障派单

        /// <summary>
        /// 故障调度时修改
        /// </summary>
        /// <param name="Item"></param>
        public void HSPR_IncidentAssigned_Update(ref TbHSPRIncidentAccept Item)
        {
            // The helper builds an UpdateDown command from the dispatch item's fields; the ref
            // item is not reassigned.
            RDAHSPRIncidentAccept RDA = new RDAHSPRIncidentAccept();
            RDA.Item = Item;
            KernelDev.DataAccess.DbParamters parm = RDA.SQLParamters(DbParamtersEnum.UpdateDown);
            DataTable dt = DAccess.DataTable(parm);
            Dispose();
        }

        /// <summary>
        /// 故障调度时修改
        /// </summary>
        /// <param name="Item"></param>
        public void HSPR_IncidentAssigned_Update(ref TbHSPRIncidentAcceptNew Item)
        {
            // Overload for TbHSPRIncidentAcceptNew. It asks for the same UpdateDown command kind,
            // but through RDAHSPRIncidentAcceptNew.
            RDAHSPRIncidentAcceptNew RDA = new RDAHSPRIncidentAcceptNew();
            RDA.Item = Item;
            KernelDev.DataAccess.DbParamters parm = RDA.SQLParamters(DbParamtersEnum.UpdateDown);
            DataTable dt = DAccess.DataTable(parm);
            Dispose();
        }

        /// <summary>
        /// 故障调度时修改
        /// </summary>
        /// <param name="Item"></param>
        public void HSPR_IncidentAssigned_UpdateNew(ref TbHSPRIncidentAcceptNew Item)
        {
            // Body matches the TbHSPRIncidentAcceptNew overload of HSPR_IncidentAssigned_Update:
            // UpdateDown through the New helper.
            RDAHSPRIncidentAcceptNew RDA = new RDAHSPRIncidentAcceptNew();
            RDA.Item = Item;
            KernelDev.DataAccess.DbParamters parm = RDA.SQLParamters(DbParamtersEnum.UpdateDown);
            DataTable dt = DAccess.DataTable(parm);
            Dispose();
        }

        /// <summary>
        /// 重派报修时修改
        /// </summary>
        /// <param name="Item"></param>
        public void HSPR_IncidentAssigned_Update2(ref TbHSPRIncidentAccept Item)
        {
            // Redispatch asks the helper for UpdateActiveTime instead of UpdateDown, so a
            // different set of columns is written by the generated command.
            RDAHSPRIncidentAccept RDA = new RDAHSPRIncidentAccept();
            RDA.Item = Item;
            KernelDev.DataAccess.DbParamters parm = RDA.SQLParamters(DbParamtersEnum.UpdateActiveTime);
            DataTable dt = DAccess.DataTable(parm);
            Dispose();
        }

        /// <summary>
        /// 重派报修时修改
        /// </summary>
        /// <param name="Item"></param>
        public void HSPR_IncidentAssigned_Update2New(ref TbHSPRIncidentAcceptNew Item)
        {
            // UpdateActiveTime for the TbHSPRIncidentAcceptNew record type, through
            // RDAHSPRIncidentAcceptNew.
            RDAHSPRIncidentAcceptNew RDA = new RDAHSPRIncidentAcceptNew();
            RDA.Item = Item;
            KernelDev.DataAccess.DbParamters parm = RDA.SQLParamters(DbParamtersEnum.UpdateActiveTime);
            DataTable dt = DAccess.DataTable(parm);
            Dispose();
        }

        /// <summary>
        /// 故障受理任务调度中心查询CutPage（带筛选）
        /// </summary>
        /// <param name="pageCount"></param>
        /// <param name="Counts"></param>
        /// <param name="SQLEx"></param>
        /// <param name="PageNo"></param>
        /// <param name="PageSize"></param>
        /// <returns></returns>
        public DataTable HSPR_IncidentAssigned_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            // Pages view_HSPR_IncidentAssigned_Filter, keyed and sorted on IncidentID with sc 1.
            DataTable dt = null;
            string tbName = "view_HSPR_IncidentAssigned_Filter";
            string fields = "*";//要查询的字段
            string id = "IncidentID";//要排序的字段
            int sc = 1; //1为降序
            string ss = "";//查询条件
            string recid = "IncidentID";
            int show = 0;//统计
            ss = " ";
            ss += SQLEx;
            dt = GetProcCutPages(out Counts, out pageCount, tbName, fields, PageSize, PageNo, id, sc, ss, recid, show);
            return dt;
        }

        /// <summary>
        ///  临时故障预警任务调度中心查询CutPage（带筛选）
        /// </summary>
        /// <param name="pageCount"></param>
        /// <param name="Counts"></param>
        /// <param name="SQLEx"></param>
        /// <param name="PageNo"></param>
        /// <param name="PageSize"></param>
        /// <returns></returns>
        public DataTable view_HSPR_TempIncidentWarning_List_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            // Pages view_HSPR_TempIncidentWarning_List on its id column, with the same
            // space-prefixed filter handling as the other paging methods.
            DataTable dt = null;
            string tbName = "view_HSPR_TempIncidentWarning_List";
            string fields = "*";//要查询的字段
            string id = "id";//要排序的字段
            int sc = 1; //1为降序
            string ss = "";//查询条件
            string recid = "id";
            int show = 0;//统计
            ss = " ";
            ss += SQLEx;
            dt = GetProcCutPages(out Counts, out pageCount, tbName, fields, PageSize, PageNo, id, sc, ss, recid, show);
            return dt;
        }

        #endregion

        #region 口头转单
        /// <summary>
        /// 口头转单
        /// </summary>
        /// <param name="Item"></param>
        public void HSPR_IncidentAssignedConversion_Update(ref TbHSPRIncidentAccept Item)
        {
            // Oral transfer asks the helper for the UpdateDocType command kind built from the
            // item's fields.
            RDAHSPRIncidentAccept RDA = new RDAHSPRIncidentAccept();
            RDA.Item = Item;
            KernelDev.DataAccess.DbParamters parm = RDA.SQLParamters(DbParamtersEnum.UpdateDocType);
            DataTable dt = DAccess.DataTable(parm);
            Dispose();
        }


        /// <summary>
        /// Runs the oral-conversion change in one procedure call and returns whatever rows it sends
        /// back. DispDate goes as DateTime, DispType as SmallInt, and TypeID, CoordinateNum and the
        /// text fields as NVarChar.
        /// </summary>
        public DataTable HSPR_IncidentAccept_Update_OralAssignedConversion(long IncidentID, int CommID,
            string TypeID, string IncidentContent, int DispType, string DispMan, DateTime DispDate, string DealMan,
            string CoordinateNum, string Reasons)
        {
            KernelDev.DataAccess.DbParamters parm = new KernelDev.DataAccess.DbParamters();
            parm.CommandText = "Proc_HSPR_IncidentAccept_Update_OralAssignedConversion";
            parm.CommandType = CommandType.StoredProcedure;
            parm.ProcParamters =
                "@IncidentID,@CommID,@TypeID,@IncidentContent,@DispType,@DispMan,@DispDate,@DealMan,@CoordinateNum,@Reasons";
            parm.Add("IncidentID", IncidentID, SqlDbType.BigInt);
            parm.Add("CommID", CommID, SqlDbType.Int);
            parm.Add("TypeID", TypeID, SqlDbType.NVarChar);
            parm.Add("IncidentContent", IncidentContent, SqlDbType.NVarChar);
            parm.Add("DispType", DispType, SqlDbType.SmallInt);
            parm.Add("DispMan", DispMan, SqlDbType.NVarChar);
            parm.Add("DispDate", DispDate, SqlDbType.DateTime);
            parm.Add("DealMan", DealMan, SqlDbType.NVarChar);
            parm.Add("CoordinateNum", CoordinateNum, SqlDbType.NVarChar);
            parm.Add("Reasons", Reasons, SqlDbType.NVarChar);
            DataTable dt = DAccess.DataTable(parm);
            Dispose();
            return dt;
        }


        /// <summary>
        /// Writes the dispatcher's user code and name onto one incident, identified by IncidentID
        /// and CommID. Nothing is read back, so Excute is used.
        /// </summary>
        public void HSPR_IncidentUpdateDispManUserCode(long IncidentID, int CommID, string UserCode, string UserName)
        {
            KernelDev.DataAccess.DbParamters parm = new KernelDev.DataAccess.DbParamters();
            parm.CommandText = "Proc_HSPR_IncidentUpdateDispManUserCode";
            parm.CommandType = CommandType.StoredProcedure;
            parm.ProcParamters = "@IncidentID,@CommID,@UserCode,@UserName";
            parm.Add("IncidentID", IncidentID, SqlDbType.BigInt);
            parm.Add("CommID", CommID, SqlDbType.Int);
            parm.Add("UserCode", UserCode, SqlDbType.NVarChar);
            parm.Add("UserName", UserName, SqlDbType.NVarChar);
            DAccess.Excute(parm);
            Dispose();
        }

        /// <summary>
        /// 增加一个处理对象
        /// </summary>
        /// <param name="CommID"></param>
        /// <param name="IncidentID"></param>
        /// <param name="TypeID"></param>
        /// <param name="UserCode"></param>
        public void HSPR_IncidentAcceptDeal_Insert(int CommID, long IncidentID, long TypeID, string UserCode)
        {
            // Adds one handler row. TypeID here is a long sent as BigInt, whereas the insert check
            // earlier in this class takes TypeID as a string sent as NVarChar.
            KernelDev.DataAccess.DbParamters parm = new KernelDev.DataAccess.DbParamters();
            parm.CommandText = "Proc_HSPR_IncidentAcceptDeal_Insert";
            parm.CommandType = CommandType.StoredProcedure;
            parm.ProcParamters = "@CommID,@IncidentID,@TypeID,@UserCode";
            parm.Add("CommID", CommID, SqlDbType.Int);
            parm.Add("IncidentID", IncidentID, SqlDbType.BigInt);
            parm.Add("TypeID", TypeID, SqlDbType.BigInt);
            parm.Add("UserCode", UserCode, SqlDbType.NVarChar);
            DAccess.Excute(parm);
            Dispose();
        }

        /// <summary>
        /// 删除处理对象
        /// </summary>
        /// <param name="CommID"></param>
        /// <param name="IncidentID"></param>
        public void HSPR_IncidentAcceptDeal_Delete(int CommID, long IncidentID)
        {
            // Removes the handler rows of one incident by CommID and IncidentID in a single call;
            // no type or user code is passed.
            KernelDev.DataAccess.DbParamters parm = new KernelDev.DataAccess.DbParamters();
            parm.CommandText = "Proc_HSPR_IncidentAcceptDeal_Delete";
            parm.CommandType = CommandType.StoredProcedure;
            parm.ProcParamters = "@CommID,@IncidentID";
            parm.Add("CommID", CommID, SqlDbType.Int);
            parm.Add("IncidentID", IncidentID, SqlDbType.BigInt);
            DAccess.Excute(parm);
            Dispose();
        }





        /// <summary>
        /// 客户服务服务类别更新
        /// </summary>
        /// <param name="CommID"></param>
        /// <param name="IncidentID"></param>
        /// <param name="CustID"></param>
        /// <param name="Warranty"></param>
        public void HSPR_IncidentAccept_Insert_ServiceType(int CommID, long IncidentID, long CustID, string Warranty)
        {
            // Sends the customer ID and warranty text for one incident to the service-type
            // procedure. CustID goes as BigInt and Warranty as NVarChar, and nothing is read back.
            KernelDev.DataAccess.DbParamters parm = new KernelDev.DataAccess.DbParamters();
            parm.CommandText = "Proc_IncidentAccept_Insert_ServiceType";
            parm.CommandType = CommandType.StoredProcedure;
            parm.ProcParamters = "@CommID,@IncidentID,@CustID,@Warranty";
            parm.Add("CommID", CommID, SqlDbType.Int);
            parm.Add("IncidentID", IncidentID, SqlDbType.BigInt);
            parm.Add("CustID", CustID, SqlDbType.BigInt);
            parm.Add("Warranty", Warranty, SqlDbType.NVarChar);
            DAccess.Excute(parm);
            Dispose();
        }
        #endregion
    }
}
