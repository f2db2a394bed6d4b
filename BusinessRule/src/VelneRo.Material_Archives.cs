/*
 * Wraps the database operations for project-handover records, transfer and equipment-transfer
 * data, rectification records, material archives and archive types, suppliers, clients, inbound
 * batches and lines, and outbound batches on the shared VelneRo class. Each write or filter method
 * creates a fresh RDA helper for its table and copies the caller's Item, or just its key, onto it.
 * It then asks the helper for a DbParamters set for one DbParamtersEnum statement kind. Writes run
 * through DAccess.Excute and reads through DAccess.DataTable, and these methods call
 * this.Dispose() after their single database call. The paging methods instead fix a view or table
 * name, a key column and a sort column, and hand them with the caller's extra SQL to
 * GetProcCutPages. A few inserts first fetch a code with a GetMaxNum query and write it into Item,
 * and because Item is passed by ref, the caller sees that assigned code.
 */
using System;
using System.Data.Sql;
using System.Data;
using System.Data.SqlClient;
using KernelDev.DataAccess;
using RuleDataAchieve;
using RuleDataAchieve.Material;
using RuleDataAchieve.HSPR;
using RuleDataAchieve.ProHandover;
using DBComTables.Material;
using DBComTables.TELTEVIA;
using DBComTables.ProHandover;


namespace BusinessRule
{
    public partial class VelneRo
    {
        /// <summary>
        /// 向工程移交项目信息表中加入数据方法
        /// </summary>
        public void HSPR_Project_Base_Insert(ref TbHSPRProject Item)
        {
            // A new RDAHSPRProject is created for every call and receives the caller's record. Its
            // SQLParamters turns that record into parameters for the Insert statement kind, which
            // DAccess.Excute runs without returning rows.
            RDAHSPRProject dra = new RDAHSPRProject();
            dra.Item = Item;
            DbParamters SqlParamters = dra.SQLParamters(DbParamtersEnum.Insert);
            DAccess.Excute(SqlParamters);

            // Dispose runs only after Excute returns; if the database call throws, this line is
            // skipped, because no try/finally surrounds it.
            this.Dispose();
        }

        /// <summary>
        /// 修改工程移交项目信息表中数据信息方法
        /// </summary>
        public void HSPR_Project_Base_Update(ref TbHSPRProject Item)
        {
            // Same path as the insert, but with the Update statement kind. The fields that pick
            // the row to change are decided inside RDAHSPRProject.SQLParamters, not here.
            RDAHSPRProject dra = new RDAHSPRProject();
            dra.Item = Item;
            DbParamters SqlParamters = dra.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(SqlParamters);
            this.Dispose();
        }
        /// <summary>
        /// 删除工程移交项目信息表中数据方法
        /// </summary>
        /// <param name="InfoID">删除数据主键ID</param>
        public void HSPR_Project_Base_Delete(long InfoID)
        {
            RDAHSPRProject dra = new RDAHSPRProject();
            // Only InfoID is set on the helper's own Item, so the caller passes a bare key instead
            // of a full record. This relies on a freshly built RDAHSPRProject already holding an
            // Item to write into.
            dra.Item.InfoID = InfoID;
            DbParamters SqlParamters = dra.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(SqlParamters);
            this.Dispose();
        }
        /// <summary>
        /// 过滤条件查询数据库,并返回DataTable格式数据信息方法
        /// </summary>
        /// <param name="Item">过滤条件模型</param>
        public DataTable HSPR_Project_Base_Filter(ref TbHSPRProject Item)
        {
            // Item supplies the filter values for the Filter statement kind. The rows are read
            // into a DataTable before Dispose is called, and that table is returned to the caller
            // as is, possibly with no rows.
            RDAHSPRProject dra = new RDAHSPRProject();
            dra.Item = Item;
            DbParamters SqlParamters = dra.SQLParamters(DbParamtersEnum.Filter);
            DataTable resultTable = DAccess.DataTable(SqlParamters);
            this.Dispose();
            return resultTable;
        }

        /// <summary>
        /// 对工程移交项目信息表实现分页显示方法
        /// </summary>
        /// <param name="SQLEx">额外SQL语句</param>
        public DataTable HSPR_Project_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {

            // The paging methods do not call this.Dispose(); their only database work is the
            // single GetProcCutPages call.
            DataTable resultTable = null;
            // Paging runs over this view, selecting all columns ("*"), with InfoID as both the key
            // column and the sort column.
            string vwName = "view_ProHandover_ProjectBrowse_Filter";
            string vwField = "*";
            // Calling ToString on an enum member yields its name, so vwFieldKey and sortfor are
            // both the plain string "InfoID".
            string vwFieldKey = ProHandoverEnumProject.InfoID.ToString();
            // vwCondition stays 1 and sortType stays 0 in every paging method of this class; they
            // are passed through unchanged.
            int vwCondition = 1;
            string cdEx = "";
            string sortfor = ProHandoverEnumProject.InfoID.ToString();
            byte sortType = 0;

            // cdEx becomes one space followed by SQLEx. For SQLEx " and A=1" that gives "  and
            // A=1", and for a null or empty SQLEx the condition passed on is just " ".
            cdEx = " ";
            cdEx += SQLEx;


            // GetProcCutPages takes Counts before pageCount and PageSize before PageNo, the
            // reverse of this method's own parameter order. Keep that mapping when editing the
            // call, or the two outputs and the two paging inputs get swapped.
            resultTable = GetProcCutPages(out Counts, out pageCount, vwName, vwField, PageSize, PageNo, vwFieldKey, vwCondition, cdEx, sortfor, sortType);

            return resultTable;

        }

        /// <summary>
        /// 向物资收发存记录表中加入数据方法
        /// </summary>
        public void HSPR_TransferData_Base_Insert(ref TbHSPRTransferData Item)
        {
            // Transfer records follow the same helper pattern as the project methods, here with
            // RDAHSPRTransferData and the Insert statement kind.
            RDAHSPRTransferData dra = new RDAHSPRTransferData();
            dra.Item = Item;
            DbParamters SqlParamters = dra.SQLParamters(DbParamtersEnum.Insert);
            DAccess.Excute(SqlParamters);

            this.Dispose();
        }

        /// <summary>
        /// 修改物资收发存记录表中数据信息方法
        /// </summary>
        public void HSPR_TransferData_Base_Update(ref TbHSPRTransferData Item)
        {
            // The whole Item is handed to RDAHSPRTransferData for the Update statement kind. Any
            // field left at its default in Item goes into the parameter set the helper builds.
            RDAHSPRTransferData dra = new RDAHSPRTransferData();
            dra.Item = Item;
            DbParamters SqlParamters = dra.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(SqlParamters);
            this.Dispose();
        }
        /// <summary>
        /// 删除物资收发存记录表中数据方法
        /// </summary>
        /// <param name="InfoID">删除数据主键ID</param>
        public void HSPR_TransferData_Base_Delete(long InfoID)
        {
            RDAHSPRTransferData dra = new RDAHSPRTransferData();
            // Only the InfoID key is filled in for the delete. The rest of the helper's Item keeps
            // whatever values a new RDAHSPRTransferData starts with.
            dra.Item.InfoID = InfoID;
            DbParamters SqlParamters = dra.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(SqlParamters);
            this.Dispose();
        }
        /// <summary>
        /// 过滤条件查询数据库,并返回DataTable格式数据信息方法
        /// </summary>
        /// <param name="Item">过滤条件模型</param>
        public DataTable HSPR_TransferData_Base_Filter(ref TbHSPRTransferData Item)
        {
            // This returns whatever rows the Filter statement yields for the values in Item. An
            // empty table is passed back unchanged, and nothing here checks the row count.
            RDAHSPRTransferData dra = new RDAHSPRTransferData();
            dra.Item = Item;
            DbParamters SqlParamters = dra.SQLParamters(DbParamtersEnum.Filter);
            DataTable resultTable = DAccess.DataTable(SqlParamters);
            this.Dispose();
            return resultTable;
        }

        /// <summary>
        /// 对物资收发存记录表实现分页显示方法
        /// </summary>
        /// <param name="SQLEx">额外SQL语句</param>
        public DataTable HSPR_TransData_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {

            DataTable resultTable = null;
            // This has the same paging shape as HSPR_Project_CutPage, but over the transfer-data
            // view. The key comes from ProHandoverEnum instead of ProHandoverEnumProject, yet the
            // name passed is still "InfoID".
            string vwName = "view_ProHandover_TransDataBrowse_Filter";
            string vwField = "*";
            string vwFieldKey = ProHandoverEnum.InfoID.ToString();
            int vwCondition = 1;
            string cdEx = "";
            string sortfor = ProHandoverEnum.InfoID.ToString();
            byte sortType = 0;

            cdEx = " ";
            // A null SQLEx still leaves cdEx as " ", because string concatenation treats null as
            // empty.
            cdEx += SQLEx;


            resultTable = GetProcCutPages(out Counts, out pageCount, vwName, vwField, PageSize, PageNo, vwFieldKey, vwCondition, cdEx, sortfor, sortType);

            return resultTable;

        }

        /// <summary>
        /// 向物资收发存记录表中加入数据方法
        /// </summary>
        public void        HSPR_TransferDataEquipEquip_Base_Insert(ref TbHSPRTransferDataEquip Item)
        {
            // The equipment variant of the transfer insert goes through RDAHSPRTransferDataEquip,
            // with the same sequence of Item, Insert statement, Excute and Dispose.
            RDAHSPRTransferDataEquip dra = new RDAHSPRTransferDataEquip();
            dra.Item = Item;
            DbParamters SqlParamters = dra.SQLParamters(DbParamtersEnum.Insert);
            DAccess.Excute(SqlParamters);

            this.Dispose();
        }

        /// <summary>
        /// 修改物资收发存记录表中数据信息方法
        /// </summary>
        public void HSPR_TransferDataEquip_Base_Update(ref TbHSPRTransferDataEquip Item)
        {
            // This is the update for equipment transfer rows. The caller's Item is passed whole,
            // so every value it carries reaches the helper.
            RDAHSPRTransferDataEquip dra = new RDAHSPRTransferDataEquip();
            dra.Item = Item;
            DbParamters SqlParamters = dra.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(SqlParamters);
            this.Dispose();
        }
        /// <summary>
        /// 删除物资收发存记录表中数据方法
        /// </summary>
        /// <param name="InfoID">删除数据主键ID</param>
        public void HSPR_TransferDataEquip_Base_Delete(long InfoID)
        {
            RDAHSPRTransferDataEquip dra = new RDAHSPRTransferDataEquip();
            // The delete is keyed by InfoID alone, set on the helper's own Item rather than on a
            // caller-supplied record.
            dra.Item.InfoID = InfoID;
            DbParamters SqlParamters = dra.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(SqlParamters);
            this.Dispose();
        }
        /// <summary>
        /// 过滤条件查询数据库,并返回DataTable格式数据信息方法
        /// </summary>
        /// <param name="Item">过滤条件模型</param>
        public DataTable HSPR_TransferDataEquip_Base_Filter(ref TbHSPRTransferDataEquip Item)
        {
            // Filter values come from Item; the table is read before Dispose and returned to the
            // caller.
            RDAHSPRTransferDataEquip dra = new RDAHSPRTransferDataEquip();
            dra.Item = Item;
            DbParamters SqlParamters = dra.SQLParamters(DbParamtersEnum.Filter);
            DataTable resultTable = DAccess.DataTable(SqlParamters);
            this.Dispose();
            return resultTable;
        }

        /// <summary>
        /// 对物资收发存记录表实现分页显示方法
        /// </summary>
        /// <param name="SQLEx">额外SQL语句</param>
        public DataTable HSPR_TransferDataEquip_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {

            DataTable resultTable = null;
            // The equipment paging view is keyed and sorted by ProHandoverEnumE.InfoID, which
            // again becomes the string "InfoID".
            string vwName = "view_ProHandover_TransDataEquipBrowse_Filter";
            string vwField = "*";
            string vwFieldKey = ProHandoverEnumE.InfoID.ToString();
            int vwCondition = 1;
            string cdEx = "";
            string sortfor = ProHandoverEnumE.InfoID.ToString();
            byte sortType = 0;

            cdEx = " ";
            cdEx += SQLEx;


            // The argument order matches the other paging methods: Counts, then pageCount, then
            // PageSize ahead of PageNo.
            resultTable = GetProcCutPages(out Counts, out pageCount, vwName, vwField, PageSize, PageNo, vwFieldKey, vwCondition, cdEx, sortfor, sortType);

            return resultTable;

        }

        /// <summary>
        /// 向质量整改数据表中加入数据方法
        /// </summary>
        public void HSPR_Rectification_Base_Insert(ref TbHSPRRectification Item)
        {
            // Rectification records are inserted through RDAHSPRRectification, with the statement
            // built from the full Item.
            RDAHSPRRectification dra = new RDAHSPRRectification();
            dra.Item = Item;
            DbParamters SqlParamters = dra.SQLParamters(DbParamtersEnum.Insert);
            DAccess.Excute(SqlParamters);

            this.Dispose();
        }

        /// <summary>
        /// 修改质量整改数据表中数据信息方法
        /// </summary>
        public void HSPR_Rectification_Base_Update(ref TbHSPRRectification Item)
        {
            // The Update statement kind is built from the whole rectification Item passed in by
            // ref.
            RDAHSPRRectification dra = new RDAHSPRRectification();
            dra.Item = Item;
            DbParamters SqlParamters = dra.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(SqlParamters);
            this.Dispose();
        }
        /// <summary>
        /// 删除质量整改数据表中数据方法
        /// </summary>
        /// <param name="InfoID">删除数据主键ID</param>
        public void HSPR_Rectification_Base_Delete(long InfoID)
        {
            RDAHSPRRectification dra = new RDAHSPRRectification();
            // Only InfoID identifies the rectification row to delete.
            dra.Item.InfoID = InfoID;
            DbParamters SqlParamters = dra.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(SqlParamters);
            this.Dispose();
        }
        /// <summary>
        /// 过滤条件查询数据库,并返回DataTable格式数据信息方法
        /// </summary>
        /// <param name="Item">过滤条件模型</param>
        public DataTable HSPR_Rectification_Base_Filter(ref TbHSPRRectification Item)
        {
            // This reads rectification rows matching Item through DAccess.DataTable and returns
            // the table after Dispose.
            RDAHSPRRectification dra = new RDAHSPRRectification();
            dra.Item = Item;
            DbParamters SqlParamters = dra.SQLParamters(DbParamtersEnum.Filter);
            DataTable resultTable = DAccess.DataTable(SqlParamters);
            this.Dispose();
            return resultTable;
        }

        /// <summary>
        /// 对质量整改数据表实现分页显示方法
        /// </summary>
        /// <param name="SQLEx">额外SQL语句</param>
        public DataTable HSPR_Rectification_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {

            DataTable resultTable = null;
            // Rectification paging reads from its own view but reuses ProHandoverEnum.InfoID, the
            // same key and sort name as the transfer-data paging.
            string vwName = "view_ProHandover_TransDataRectification_Filter";
            string vwField = "*";
            string vwFieldKey = ProHandoverEnum.InfoID.ToString();
            int vwCondition = 1;
            string cdEx = "";
            string sortfor = ProHandoverEnum.InfoID.ToString();
            byte sortType = 0;

            cdEx = " ";
            // Any text in SQLEx is appended after the leading space exactly as given, so it must
            // already be a valid condition fragment for GetProcCutPages.
            cdEx += SQLEx;


            resultTable = GetProcCutPages(out Counts, out pageCount, vwName, vwField, PageSize, PageNo, vwFieldKey, vwCondition, cdEx, sortfor, sortType);

            return resultTable;

        }



        /// <summary>
        /// 向物资档案表中加入数据方法
        /// </summary>
        public void Material_Archives_Base_Insert(ref TbMaterialArchives Item)
        {
            // Material archive rows are inserted through RDAMaterialArchives, with parameters
            // built from the caller's Item.
            RDAMaterialArchives dra = new RDAMaterialArchives();
            dra.Item = Item;
            DbParamters SqlParamters = dra.SQLParamters(DbParamtersEnum.Insert);
            DAccess.Excute(SqlParamters);

            this.Dispose();
        }

        /// <summary>
        /// 修改物资档案表中数据信息方法
        /// </summary>
        public void Material_Archives_Base_Update(ref TbMaterialArchives Item)
        {
            // The plain archive update uses the Update statement kind on the full Item.
            RDAMaterialArchives dra = new RDAMaterialArchives();
            dra.Item = Item;
            DbParamters SqlParamters = dra.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(SqlParamters);
            this.Dispose();
        }

        /// <summary>
        /// 修改物资档案表中数据类型信息方法
        /// </summary>
        public void Material_Archives_Base_UpdateType(ref TbMaterialArchives Item)
        {
            // This differs from Material_Archives_Base_Update only in the statement kind: it asks
            // for UpdateActiveTime instead of Update, so the set of columns written is whatever
            // that kind defines in RDAMaterialArchives.
            RDAMaterialArchives dra = new RDAMaterialArchives();
            dra.Item = Item;
            DbParamters SqlParamters = dra.SQLParamters(DbParamtersEnum.UpdateActiveTime);
            DAccess.Excute(SqlParamters);
            this.Dispose();
        }

        /// <summary>
        /// 删除物资档案表中数据方法
        /// </summary>
        /// <param name="MaterialCode">删除数据主键ID</param>
        public void Material_Archives_Base_Delete(string MaterialCode)
        {
            RDAMaterialArchives dra = new RDAMaterialArchives();
            // Archive rows are deleted by the string MaterialCode rather than a numeric InfoID.
            dra.Item.MaterialCode = MaterialCode;
            DbParamters SqlParamters = dra.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(SqlParamters);
            this.Dispose();
        }
        /// <summary>
        /// 过滤条件查询数据库,并返回DataTable格式数据信息方法
        /// </summary>
        /// <param name="Item">过滤条件模型</param>
        public DataTable Material_Archives_Base_Filter(ref TbMaterialArchives Item)
        {
            // Item carries the archive filter values; the resulting table is returned to the
            // caller.
            RDAMaterialArchives dra = new RDAMaterialArchives();
            dra.Item = Item;
            DbParamters SqlParamters = dra.SQLParamters(DbParamtersEnum.Filter);
            DataTable resultTable = DAccess.DataTable(SqlParamters);
            this.Dispose();
            return resultTable;
        }

        /// <summary>
        /// 对物资档案表实现分页显示方法(不包含库存中的材料)
        /// </summary>
        /// <param name="SQLEx">额外SQL语句</param>
        public DataTable Material_Archives_CutPage2(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {

            DataTable resultTable = null;
            // This differs from Material_Archives_CutPage only in the view name. Both key on
            // MaterialSign and sort on CutID.
            string vwName = "view_Material_Archives_outFilter";
            string vwField = "*";
            string vwFieldKey = "MaterialSign";
            int vwCondition = 1;
            string cdEx = "";
            string sortfor = "CutID";
            byte sortType = 0;

            cdEx = " ";
            cdEx += SQLEx;


            resultTable = GetProcCutPages(out Counts, out pageCount, vwName, vwField, PageSize, PageNo, vwFieldKey, vwCondition, cdEx, sortfor, sortType);

            return resultTable;

        }


        /// <summary>
        /// 对物资档案表实现分页显示方法(包含库存中的材料)
        /// </summary>
        /// <param name="SQLEx">额外SQL语句</param>
        public DataTable Material_Archives_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {

            DataTable resultTable = null;
            // This is the same key (MaterialSign) and sort column (CutID) as CutPage2, but read
            // from view_Material_Archives_Filter.
            string vwName = "view_Material_Archives_Filter";
            string vwField = "*";
            string vwFieldKey = "MaterialSign";
            int vwCondition = 1;
            string cdEx = "";
            string sortfor = "CutID";
            byte sortType = 0;

            cdEx = " ";
            cdEx += SQLEx;


            resultTable = GetProcCutPages(out Counts, out pageCount, vwName, vwField, PageSize, PageNo, vwFieldKey, vwCondition, cdEx, sortfor, sortType);

            return resultTable;

        }


        /// <summary>
        /// 向物资类型表中加入数据方法
        /// </summary>
        public void Material_ArchivesType_Base_Insert(ref TbMaterialArchivesType Item, out string strDepCode)
        {
            //下级最大编码
            string strnum = m_Material_ArchivesTypeGetMaxNum(Item.TypeCode);
            // strDepCode is an out parameter, so it must be assigned on every path. The empty
            // value here is replaced on the next step.
            strDepCode = "";

            // BulidTreeNumNext receives the maximum code found by the lookup and Item.TypeCode
            // itself. When the lookup finds no row, or a DBNull cell, strnum is an empty string.
            strDepCode = BulidTreeNumNext(strnum, Item.TypeCode);//部門類別Code
            // The generated code replaces Item.TypeCode, so the inserted row carries it. Because
            // Item is passed by ref, the caller's record and strDepCode end up with the same
            // value.
            Item.TypeCode = strDepCode;

            // The insert must follow the code lookup, because the helper copies Item as it stands
            // at this point.
            RDAMaterialArchivesType dra = new RDAMaterialArchivesType();
            dra.Item = Item;
            DbParamters SqlParamters = dra.SQLParamters(DbParamtersEnum.Insert);
            DAccess.Excute(SqlParamters);

            // The lookup helper does not call this.Dispose(), so this single call comes after both
            // the lookup and the insert.
            this.Dispose();
        }


        /// <summary>
        /// 修改物资类型表中数据信息方法
        /// </summary>
        public void Material_ArchivesType_Base_Update(ref TbMaterialArchivesType Item)
        {
            // This updates an archive type from the full Item. TypeCode is passed as given, and no
            // code is regenerated here.
            RDAMaterialArchivesType dra = new RDAMaterialArchivesType();
            dra.Item = Item;
            DbParamters SqlParamters = dra.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(SqlParamters);

            this.Dispose();
        }

        /// <summary>
        /// 删除物资类型表中数据方法
        /// </summary>
        /// <param name="TypeCode">删除数据主键ID</param>
        public void Material_ArchivesType_Base_Delete(string TypeCode, int strCommid)
        {
            RDAMaterialArchivesType dra = new RDAMaterialArchivesType();
            // Both TypeCode and CommID are put on the helper's Item for the delete, so the
            // statement receives the pair rather than the code alone.
            dra.Item.TypeCode = TypeCode;
            dra.Item.CommID = strCommid;
            DbParamters SqlParamters = dra.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(SqlParamters);
            this.Dispose();
        }
        /// <summary>
        /// 过滤条件查询数据库,并返回DataTable格式数据信息方法
        /// </summary>
        /// <param name="Item">过滤条件模型</param>
        public DataTable Material_ArchivesType_Base_Filter(ref TbMaterialArchivesType Item)
        {
            // This returns the archive-type rows matching Item, read before Dispose.
            RDAMaterialArchivesType dra = new RDAMaterialArchivesType();
            dra.Item = Item;
            DbParamters SqlParamters = dra.SQLParamters(DbParamtersEnum.Filter);
            DataTable resultTable = DAccess.DataTable(SqlParamters);
            this.Dispose();
            return resultTable;
        }

        /// <summary>
        /// Runs the GetMaxNum statement for the given TypeCode and returns the first column of the
        /// first row as text. It returns an empty string when no row comes back, and a DBNull cell
        /// also becomes an empty string through ToString.
        /// </summary>
        private string m_Material_ArchivesTypeGetMaxNum(string TypeCode)
        {
            string strnum = "";
            RDAMaterialArchivesType dra = new RDAMaterialArchivesType();
            dra.Item.TypeCode = TypeCode;
            DbParamters SqlParamters = dra.SQLParamters(DbParamtersEnum.GetMaxNum); ;
            DataTable resultTable = DAccess.DataTable(SqlParamters);
            if (resultTable.Rows.Count > 0)
            {
                strnum = resultTable.Rows[0][0].ToString();
            }

            // Only the result table is disposed here. this.Dispose() is left to the calling
            // insert, which calls it once after its own write.
            resultTable.Dispose();
            return strnum;
        }

        /// <summary>
        /// 向物资供应商表中加入数据方法
        /// </summary>
        public void Material_Supply_Base_Insert(ref TbMaterialSupply Item)
        {
            // The value from the GetMaxNum query becomes CorpCode exactly as returned. No
            // increment or formatting is applied in this method, and with no row the code saved is
            // an empty string.
            string CorpCode = m_Material_SupplyGetMaxNum(Item.CorpCode);
            Item.CorpCode = CorpCode;

            RDAMaterialSupply dra = new RDAMaterialSupply();
            dra.Item = Item;
            DbParamters SqlParamters = dra.SQLParamters(DbParamtersEnum.Insert);
            DAccess.Excute(SqlParamters);

            this.Dispose();
        }

        /// <summary>
        /// 修改物资供应商表中数据信息方法
        /// </summary>
        public void Material_Supply_Base_Update(ref TbMaterialSupply Item)
        {
            // Suppliers are updated from the full Item; CorpCode is not regenerated on update.
            RDAMaterialSupply dra = new RDAMaterialSupply();
            dra.Item = Item;
            DbParamters SqlParamters = dra.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(SqlParamters);
            this.Dispose();
        }
        /// <summary>
        /// 删除物资供应商表中数据方法
        /// </summary>
        /// <param name="CorpCode">删除数据主键ID</param>
        public void Material_Supply_Base_Delete(string CorpCode)
        {
            RDAMaterialSupply dra = new RDAMaterialSupply();
            // A supplier is deleted by its CorpCode string.
            dra.Item.CorpCode = CorpCode;
            DbParamters SqlParamters = dra.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(SqlParamters);
            this.Dispose();
        }
        /// <summary>
        /// 过滤条件查询数据库,并返回DataTable格式数据信息方法
        /// </summary>
        /// <param name="Item">过滤条件模型</param>
        public DataTable Material_Supply_Base_Filter(ref TbMaterialSupply Item)
        {
            // Supplier rows matching Item are returned as a DataTable after Dispose.
            RDAMaterialSupply dra = new RDAMaterialSupply();
            dra.Item = Item;
            DbParamters SqlParamters = dra.SQLParamters(DbParamtersEnum.Filter);
            DataTable resultTable = DAccess.DataTable(SqlParamters);
            this.Dispose();
            return resultTable;
        }

        /// <summary>
        /// 对物资供应商表实现分页显示方法
        /// </summary>
        /// <param name="SQLEx">额外SQL语句</param>
        public DataTable Material_Supply_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {

            DataTable resultTable = null;
            // Supplier paging reads the table directly rather than a view, keyed by CorpCode and
            // sorted by CutID.
            string vwName = "Tb_Material_Supply";
            string vwField = "*";
            string vwFieldKey = "CorpCode";
            int vwCondition = 1;
            string cdEx = "";
            string sortfor = "CutID";
            byte sortType = 0;

            cdEx = " ";
            cdEx += SQLEx;


            resultTable = GetProcCutPages(out Counts, out pageCount, vwName, vwField, PageSize, PageNo, vwFieldKey, vwCondition, cdEx, sortfor, sortType);

            return resultTable;

        }
        /// <summary>
        /// Same lookup shape as m_Material_ArchivesTypeGetMaxNum, but through RDAMaterialSupply. It
        /// returns the first cell as text, or an empty string when there are no rows.
        /// </summary>
        private string m_Material_SupplyGetMaxNum(string CorpCode)
        {
            string strnum = "";
            RDAMaterialSupply dra = new RDAMaterialSupply();
            dra.Item.CorpCode = CorpCode;
            DbParamters SqlParamters = dra.SQLParamters(DbParamtersEnum.GetMaxNum);
            DataTable resultTable = DAccess.DataTable(SqlParamters);
            if (resultTable.Rows.Count > 0)
            {
                strnum = resultTable.Rows[0][0].ToString();
            }

            // As in the archive-type helper, only the table is disposed. The supplier insert calls
            // this.Dispose() afterwards.
            resultTable.Dispose();
            return strnum;
        }


        /// <summary>
        /// 向物资客户表中加入数据方法
        /// </summary>
        public void Material_Client_Base_Insert(ref TbMaterialClient Item)
        {
            // Uses the public Material_ClientGetMaxNum, and its result replaces Item.CorpCode
            // unchanged before the insert.
            string CorpCode = Material_ClientGetMaxNum(Item.CorpCode);
            Item.CorpCode = CorpCode;

            RDAMaterialClient dra = new RDAMaterialClient();
            dra.Item = Item;
            DbParamters SqlParamters = dra.SQLParamters(DbParamtersEnum.Insert);
            DAccess.Excute(SqlParamters);

            // This Dispose comes after both the code lookup and the insert, since the lookup does
            // not call it.
            this.Dispose();
        }

        /// <summary>
        /// 修改物资客户表中数据信息方法
        /// </summary>
        public void Material_Client_Base_Update(ref TbMaterialClient Item)
        {
            // Clients are updated from the full Item through RDAMaterialClient with the Update
            // statement kind.
            RDAMaterialClient dra = new RDAMaterialClient();
            dra.Item = Item;
            DbParamters SqlParamters = dra.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(SqlParamters);
            this.Dispose();
        }
        /// <summary>
        /// 删除物资客户表中数据方法
        /// </summary>
        /// <param name="CorpCode">删除数据主键ID</param>
        public void Material_Client_Base_Delete(string CorpCode)
        {
            RDAMaterialClient dra = new RDAMaterialClient();
            // The client delete is keyed only by CorpCode.
            dra.Item.CorpCode = CorpCode;
            DbParamters SqlParamters = dra.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(SqlParamters);
            this.Dispose();
        }
        /// <summary>
        /// 过滤条件查询数据库,并返回DataTable格式数据信息方法
        /// </summary>
        /// <param name="Item">过滤条件模型</param>
        public DataTable Material_Client_Base_Filter(ref TbMaterialClient Item)
        {
            // Client rows matching Item are read into a table, which is returned after Dispose.
            RDAMaterialClient dra = new RDAMaterialClient();
            dra.Item = Item;
            DbParamters SqlParamters = dra.SQLParamters(DbParamtersEnum.Filter);
            DataTable resultTable = DAccess.DataTable(SqlParamters);
            this.Dispose();
            return resultTable;
        }

        /// <summary>
        /// 对物资客户表实现分页显示方法
        /// </summary>
        /// <param name="SQLEx">额外SQL语句</param>
        public DataTable Material_Client_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {

            DataTable resultTable = null;
            // Client paging, like supplier paging, reads the table itself, keyed by CorpCode and
            // sorted by CutID.
            string vwName = "Tb_Material_Client";
            string vwField = "*";
            string vwFieldKey = "CorpCode";
            int vwCondition = 1;
            string cdEx = "";
            string sortfor = "CutID";
            byte sortType = 0;

            cdEx = " ";
            cdEx += SQLEx;


            resultTable = GetProcCutPages(out Counts, out pageCount, vwName, vwField, PageSize, PageNo, vwFieldKey, vwCondition, cdEx, sortfor, sortType);

            return resultTable;

        }


        /// <summary>
        /// Returns the first column of the first row from the client GetMaxNum query as text, or ""
        /// when no rows come back. Unlike the private helpers, it disposes neither the table nor
        /// this.
        /// </summary>
        public string Material_ClientGetMaxNum(string CorpCode)
        {
            RDAMaterialClient dra = new RDAMaterialClient();
            dra.Item.CorpCode = CorpCode;
            DbParamters SqlParamters = dra.SQLParamters(DbParamtersEnum.GetMaxNum);
            DataTable resultTable = DAccess.DataTable(SqlParamters);
            if (resultTable.Rows.Count > 0)
            {
                return resultTable.Rows[0][0].ToString();
            }
            else
            {
                return "";
            }
        }


        /// <summary>
        /// 向材料入库单表中加入数据方法
        /// </summary>
        public void Material_BatchIn_Base_Insert(ref TbMaterialBatchIn Item)
        {
            // Inbound batch headers go through RDAMaterialBatchIn. Dispose is called without the
            // this prefix here, which has the same effect.
            RDAMaterialBatchIn dra = new RDAMaterialBatchIn();
            dra.Item = Item;
            DbParamters SqlParamters = dra.SQLParamters(DbParamtersEnum.Insert);
            DAccess.Excute(SqlParamters);
            Dispose();
        }

        /// <summary>
        /// 修改材料入库单表中数据信息方法
        /// </summary>
        public void Material_BatchIn_Base_Update(ref TbMaterialBatchIn Item)
        {
            // The inbound batch update builds the Update statement from the whole Item.
            RDAMaterialBatchIn dra = new RDAMaterialBatchIn();
            dra.Item = Item;
            DbParamters SqlParamters = dra.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(SqlParamters);
            Dispose();
        }
        /// <summary>
        /// 删除材料入库单表中数据方法
        /// </summary>
        /// <param name="InBatchCode">删除数据主键ID</param>
        public void Material_BatchIn_Base_Delete(string InBatchCode)
        {
            RDAMaterialBatchIn dra = new RDAMaterialBatchIn();
            // The batch header delete is keyed by InBatchCode.
            dra.Item.InBatchCode = InBatchCode;
            DbParamters SqlParamters = dra.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(SqlParamters);
            Dispose();
        }
        /// <summary>
        /// 删除材料入库单表中数据方法(新加)
        /// </summary>
        /// <param name="InBatchCode">删除数据主键ID</param>
        public void Material_BatchIn_two_Base_Delete(string InBatchCode)
        {
            // This issues the same Delete statement keyed by InBatchCode as
            // Material_BatchIn_Base_Delete.
            RDAMaterialBatchIn dra = new RDAMaterialBatchIn();
            dra.Item.InBatchCode = InBatchCode;
            DbParamters SqlParamters = dra.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(SqlParamters);
            Dispose();
        }
        /// <summary>
        /// 过滤条件查询数据库,并返回DataTable格式数据信息方法
        /// </summary>
        /// <param name="Item">过滤条件模型</param>
        public DataTable Material_BatchIn_Base_Filter(ref TbMaterialBatchIn Item)
        {
            // Returns the batch header rows that the Filter statement selects for Item.
            RDAMaterialBatchIn dra = new RDAMaterialBatchIn();
            dra.Item = Item;
            DbParamters SqlParamters = dra.SQLParamters(DbParamtersEnum.Filter);
            DataTable resultTable = DAccess.DataTable(SqlParamters);
            Dispose();
            return resultTable;
        }

        /// <summary>
        /// This follows the same path as Material_BatchIn_Base_Filter except for the FloorFilterAll
        /// statement kind. The table it returns is whatever that statement selects for Item.
        /// </summary>
        public DataTable Material_BatchIn_Base_Sum(ref TbMaterialBatchIn Item)
        {
            RDAMaterialBatchIn dra = new RDAMaterialBatchIn();
            dra.Item = Item;
            DbParamters SqlParamters = dra.SQLParamters(DbParamtersEnum.FloorFilterAll);
            DataTable resultTable = DAccess.DataTable(SqlParamters);
            Dispose();
            return resultTable;
        }


        /// <summary>
        /// 根据仓库获得流水号方法
        /// </summary>
        /// <param name="StoreroomCode">仓库编码</param>
        public string Material_BatchInGetMaxNumComm(string StoreroomCode)
        {
            // Only StoreroomCode is set before the GetMaxNumComm query runs. The result is the
            // first cell as text, or "" when there are no rows.
            string strnum = "";
            RDAMaterialBatchIn dra = new RDAMaterialBatchIn();
            dra.Item.StoreroomCode = StoreroomCode;
            DbParamters SqlParamters = dra.SQLParamters(DbParamtersEnum.GetMaxNumComm);
            DataTable resultTable = DAccess.DataTable(SqlParamters);
            if (resultTable.Rows.Count > 0)
            {
                strnum = resultTable.Rows[0][0].ToString();
            }
            resultTable.Dispose();
            // Unlike the private GetMaxNum helpers, this lookup disposes both the table and this
            // before returning, so it stands alone as a single call.
            this.Dispose();

            return strnum;
        }

        /// <summary>
        /// This differs from Material_BatchInGetMaxNumComm only in using the GetMaxNumCorp
        /// statement kind. It is also keyed by StoreroomCode and returns "" when there are no rows.
        /// </summary>
        public string Material_BatchInGetMaxNumCorp(string StoreroomCode)
        {
            string strnum = "";
            RDAMaterialBatchIn dra = new RDAMaterialBatchIn();
            dra.Item.StoreroomCode = StoreroomCode;
            DbParamters SqlParamters = dra.SQLParamters(DbParamtersEnum.GetMaxNumCorp);
            DataTable resultTable = DAccess.DataTable(SqlParamters);
            if (resultTable.Rows.Count > 0)
            {
                strnum = resultTable.Rows[0][0].ToString();
            }
            resultTable.Dispose();
            this.Dispose();

            return strnum;
        }

        /// <summary>
        /// 对材料入库单实现分页显示方法
        /// </summary>
        /// <param name="SQLEx">额外SQL语句</param>
        public DataTable Material_BatchIn_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {

            DataTable resultTable = null;
            // Inbound batch paging is keyed by InBatchCode and sorted by CutID.
            string vwName = "view_Material_BatchIn_Filter";
            string vwField = "*";
            string vwFieldKey = "InBatchCode";
            int vwCondition = 1;
            string cdEx = "";
            string sortfor = "CutID";
            byte sortType = 0;

            cdEx = " ";
            cdEx += SQLEx;


            resultTable = GetProcCutPages(out Counts, out pageCount, vwName, vwField, PageSize, PageNo, vwFieldKey, vwCondition, cdEx, sortfor, sortType);

            return resultTable;

        }

        /// <summary>
        /// Pages the all-records inbound view, keyed by MaterialSign but sorted by TypeName instead
        /// of CutID or IID.
        /// </summary>
        public DataTable Material_In_CutPage_ALL(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable resultTable = null;
            string vwName = "view_Material_In_Filter_All";
            string vwField = "*";
            string vwFieldKey = "MaterialSign";
            int vwCondition = 1;
            string cdEx = "";
            string sortfor = "TypeName";
            byte sortType = 0;

            cdEx = " ";
            cdEx += SQLEx;
            // The call order of the arguments is the same as in every other paging method: Counts
            // and pageCount first, then PageSize ahead of PageNo.
            resultTable = GetProcCutPages(out Counts, out pageCount, vwName, vwField, PageSize, PageNo, vwFieldKey, vwCondition, cdEx, sortfor, sortType);

            return resultTable;
        }




        /// <summary>
        /// 对材料入库表实现分页显示方法
        /// </summary>
        /// <param name="SQLEx">额外SQL语句</param>
        public DataTable Material_In_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {

            DataTable resultTable = null;
            // Inbound line paging is keyed by MaterialSign and sorted by IID.
            string vwName = "view_Material_In_Filter";
            string vwField = "*";
            string vwFieldKey = "MaterialSign";
            int vwCondition = 1;
            string cdEx = "";
            string sortfor = "IID";
            byte sortType = 0;

            cdEx = " ";
            cdEx += SQLEx;


            resultTable = GetProcCutPages(out Counts, out pageCount, vwName, vwField, PageSize, PageNo, vwFieldKey, vwCondition, cdEx, sortfor, sortType);

            return resultTable;

        }
        /// <summary>
        /// 向材料入库表中加入数据方法
        /// </summary>
        public void Material_In_Base_Insert(ref TbMaterialIn Item)
        {
            // Inbound lines go through RDAMaterialIn with the Insert statement kind built from
            // Item.
            RDAMaterialIn dra = new RDAMaterialIn();
            dra.Item = Item;
            DbParamters SqlParamters = dra.SQLParamters(DbParamtersEnum.Insert);
            DAccess.Excute(SqlParamters);
            Dispose();
        }

        /// <summary>
        /// 修改材料入库表中数据信息方法
        /// </summary>
        public void Material_In_Base_Update(ref TbMaterialIn Item)
        {
            // An inbound line is updated from the full Item.
            RDAMaterialIn dra = new RDAMaterialIn();
            dra.Item = Item;
            DbParamters SqlParamters = dra.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(SqlParamters);
            Dispose();
        }
        /// <summary>
        /// 删除材料入库表中数据方法
        /// </summary>
        /// <param name="IID">删除数据主键ID</param>
        public void Material_In_Base_Delete(long IID)
        {
            RDAMaterialIn dra = new RDAMaterialIn();
            // A single inbound line is deleted by its numeric IID.
            dra.Item.IID = IID;
            DbParamters SqlParamters = dra.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(SqlParamters);
            Dispose();
        }
        /// <summary>
        /// 删除材料入库表中数据方法(新加)
        /// </summary>
        /// <param name="InBatchCode">入库单编码</param>
        public void Material_In_two_Base_Delete(string InBatchCode)
        {
            RDAMaterialIn dra = new RDAMaterialIn();
            // This delete sets only InBatchCode and selects the DeleteMain statement kind. It
            // differs from Material_In_Base_Delete, which uses Delete with IID.
            dra.Item.InBatchCode = InBatchCode;
            DbParamters SqlParamters = dra.SQLParamters(DbParamtersEnum.DeleteMain);
            DAccess.Excute(SqlParamters);
            Dispose();
        }
        /// <summary>
        /// 过滤条件查询数据库,并返回DataTable格式数据信息方法
        /// </summary>
        /// <param name="Item">过滤条件模型</param>
        public DataTable Material_In_Base_Filter(ref TbMaterialIn Item)
        {
            // Returns the inbound lines that the Filter statement selects for Item.
            RDAMaterialIn dra = new RDAMaterialIn();
            dra.Item = Item;
            DbParamters SqlParamters = dra.SQLParamters(DbParamtersEnum.Filter);
            DataTable resultTable = DAccess.DataTable(SqlParamters);
            Dispose();
            return resultTable;
        }
        /// <summary>
        /// 过滤条件查询数据库,并返回DataTable格式数据信息方法(新加)
        /// </summary>
        /// <param name="Item">过滤条件模型</param>
        public DataTable Material_In_Base_Filter_ALL(ref TbMaterialIn Item)
        {
            RDAMaterialIn dra = new RDAMaterialIn();
            dra.Item = Item;
            // This is the same as Material_In_Base_Filter except for the ListFilter statement
            // kind.
            DbParamters SqlParamters = dra.SQLParamters(DbParamtersEnum.ListFilter);
            DataTable resultTable = DAccess.DataTable(SqlParamters);
            Dispose();
            return resultTable;
        }
        /// <summary>
        /// 物资出库表中添加数据方法(新加)
        /// </summary>
        public void Material_BatchOut_Base_Insert(ref TbMaterialBatchOut Item,string strMaxNum)
        {
            // The outbound code comes from the caller as strMaxNum and overwrites
            // Item.OutBatchCode before the helper reads Item. Through ref, the caller's record
            // keeps this code, and nothing here checks it for an empty or repeated value.
            Item.OutBatchCode = strMaxNum;

            RDAMaterialBatchOut dra = new RDAMaterialBatchOut();
            dra.Item = Item;
            DbParamters SqlParamters = dra.SQLParamters(DbParamtersEnum.Insert);
            DAccess.Excute(SqlParamters);
            Dispose();
        }

        /// <summary>
        /// 材料出库表中修改数据信息方法(新加)
        /// </summary>
        public void Material_BatchOut_Base_Update(ref TbMaterialBatchOut Item)
        {
            // The outbound batch update uses the full Item through RDAMaterialBatchOut.
            RDAMaterialBatchOut dra = new RDAMaterialBatchOut();
            dra.Item = Item;
            DbParamters SqlParamters = dra.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(SqlParamters);
            Dispose();
        }
        /// <summary>
        /// 材料出库表中删除数据方法(新加)
        /// </summary>
        /// <param name="OutBatchCode">删除数据主键ID</param>
        public void Material_BatchOut_Base_Delete(string OutBatchCode)
        {
            RDAMaterialBatchOut dra = new RDAMaterialBatchOut();
            // An outbound batch is deleted by its OutBatchCode string.
            dra.Item.OutBatchCode = OutBatchCode;
            DbParamters SqlParamters = dra.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(SqlParamters);
            Dispose();
        }
        /// <summary>
        /// 材料出库表中过滤条件查询数据库,并返回DataTable格式数据信息方法(新加)
        /// </summary>
        /// <param name="Item">过滤条件模型</param>
        public DataTable Material_BatchOut_Base_Filter(ref TbMaterialBatchOut Item)
        {
            // Returns the outbound batch rows that the Filter statement selects for Item, after
            // Dispose has run.
            RDAMaterialBatchOut dra = new RDAMaterialBatchOut();
            dra.Item = Item;
            DbParamters SqlParamters = dra.SQLParamters(DbParamtersEnum.Filter);
            DataTable resultTable = DAccess.DataTable(SqlParamters);
            Dispose();
            return resultTable;
        }
    }
}
