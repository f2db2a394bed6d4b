/*
 * Stores per-file sharing settings. Insert, update, delete by IID and filter go through
 * RDACommonFileSharingSet, which builds a command from an item and an operation code; DAccess runs
 * it and Dispose follows. CutPage pages the settings view through GetProcCutPages sorted on IID.
 * InsUpdate skips the helper and passes a file ID, a user code and a setting type straight to a
 * stored procedure.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using KernelDev.DataAccess;
using DBComTables.Common;
using RuleDataAchieve.Common;
namespace BusinessRule
{
    public partial class VelneRo
    {


        #region

        /// <summary>
        /// 插入功能
        /// </summary>
        public void Common_FileSharingSet_Base_Insert(ref TbCommonFileSharingSet Item)
        {
            #region 添加部分

            RDACommonFileSharingSet RDA = new RDACommonFileSharingSet();
            RDA.Item = Item;
            DbParamters parmaters = RDA.SQLParamters(RuleDataAchieve.DbParamtersEnum.Insert);
            // The insert runs through Excute, so no generated key comes back and Item.IID keeps
            // whatever the caller set. The FileSharing insert, by contrast, reads the identity
            // back.
            DAccess.Excute(parmaters);
            Dispose();

            #endregion
        }


        /// <summary>
        /// 修改功能
        /// </summary>
        public void Common_FileSharingSet_Base_Update(ref TbCommonFileSharingSet Item)
        {
            #region 修改部分

            RDACommonFileSharingSet RDA = new RDACommonFileSharingSet();
            RDA.Item = Item;
            DbParamters parmaters = RDA.SQLParamters(RuleDataAchieve.DbParamtersEnum.Update);
            DAccess.Excute(parmaters);
            Dispose();

            #endregion
        }

        /// <summary>
        /// 删除操作
        /// </summary>
        /// <param name="IID">ID</param>

        public void Common_FileSharingSet_Base_Delete(Int64 IID)
        {
            #region "删除操作"

            RDACommonFileSharingSet RDA = new RDACommonFileSharingSet();
            // The delete command is built from a helper item whose only assigned field is IID.
            RDA.Item.IID = IID;
            DbParamters parmaters = RDA.SQLParamters(RuleDataAchieve.DbParamtersEnum.Delete);
            DAccess.Excute(parmaters);
            Dispose();

            #endregion
        }

        /// <summary>
        /// 符合条件的记录
        /// </summary>
        /// <returns>DataTable</returns>       
        public DataTable Common_FileSharingSet_Base_Filter(ref TbCommonFileSharingSet Item)
        {
            RDACommonFileSharingSet RDA = new RDACommonFileSharingSet();
            RDA.Item = Item;
            // The caller's Item supplies the values for the generated Filter command.
            DbParamters parmaters = RDA.SQLParamters(RuleDataAchieve.DbParamtersEnum.Filter);
            DataTable tb = DAccess.DataTable(parmaters);
            Dispose();
            return tb;
        }

        /// <summary>
        /// 存储过程分页:默认排序IID
        /// </summary>
        /// <param name="pageCount">总页数</param>
        /// <param name="Counts">总记录数</param>
        /// <param name="SQLEx">条件</param>
        /// <param name="PageNo">页号</param>
        /// <param name="PageSize">单页记录数</param>
        /// <returns>DataTable</returns>
        public DataTable Common_FileSharingSet_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable tb = null;
            string tableName = "view_Common_FileSharingSet_Filter";
            string fields = "*";
            // This listing is ordered on IID rather than IssueDate; whereField is also IID.
            string orderField = "IID";
            int reverse = 1;
            string filter = "";
            string whereField = "IID";
            int isReorder = 0;

            // The leading space is always present, so an empty or null SQLEx still yields a
            // one-space filter, and " " + "X" gives " X".
            filter = " ";
            filter = filter + SQLEx;

            // Counts and pageCount, and PageSize and PageNo, are passed in the reverse of this
            // method's parameter order; the binding is by position.
            tb = GetProcCutPages(out Counts, out pageCount, tableName, fields, PageSize, PageNo, orderField, reverse, filter, whereField, isReorder);
            return tb;
        }

        /// <summary>
        /// 更新设置
        /// </summary>
        public void Common_FileSharingSet_InsUpdate(Int64 FileID, string UserCode, int SetType)
        {
            // The command is built by hand rather than through the RDA helper. The three names in
            // ProcParamters line up with the three Add calls below.
            DbParamters parmaters = new DbParamters();
            parmaters.CommandText = "Proc_Common_FileSharingSet_InsUpdate";
            parmaters.CommandType = CommandType.StoredProcedure;
            parmaters.ProcParamters = "@FileID,@UserCode,@SetType";

            parmaters.Add("FileID", FileID, SqlDbType.BigInt);
            parmaters.Add("UserCode", UserCode, 20);
            // SetType is sent as SmallInt, so although the method takes an int, only -32768 to
            // 32767 fit.
            parmaters.Add("SetType", SetType, SqlDbType.SmallInt);

            // How an existing FileID and UserCode pair is treated is decided inside the procedure;
            // this method only runs it and then calls Dispose.
            DAccess.Excute(parmaters);
            Dispose();
        }

        #endregion
    }
}
