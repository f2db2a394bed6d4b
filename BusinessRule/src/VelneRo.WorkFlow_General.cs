/*
 * Handles the workflow's decomposition (approval-opinion) rows, their due-date reminders and their
 * attachments. The approval-opinion insert builds a new tree code in two steps:
 * WorkFlowGeneralDecomposeGetTreeNodeMaxChildNum reads the current highest child code for a main
 * code and parent code, and AppKDev.BulidTreeNumNext derives the next one, which replaces
 * DecomposeCode. Both decomposition inserts extend the generated insert command with an extra
 * @CorpID parameter. The remaining methods use the RDA objects' DbParamtersEnum commands, and a
 * hand-built stored-procedure call returns the top N pending items. Some methods call Dispose
 * after their command and others do not.
 */
using System.Data;
using KernelDev.DataAccess;
using RuleDataAchieve;
using RuleDataAchieve.WorkFlow;
using KernelDev;
using DBComTables.WorkFlow;


namespace BusinessRule
{
    /// <summary>
    /// VelneRo
    /// </summary>
    public partial class VelneRo
    {
        #region 得到树形结点最大序列号
        /// <summary>
        /// 得到树形结点最大序列号
        /// </summary>
        /// <param name="GeneralMainCode"></param>
        /// <param name="DecomposeCode"></param>
        /// <returns></returns>
        public string WorkFlowGeneralDecomposeGetTreeNodeMaxChildNum(string GeneralMainCode, string DecomposeCode)
        {
            RDAWorkFlowGeneralDecompose Base = new RDAWorkFlowGeneralDecompose();
            Base.Item.DecomposeCode = DecomposeCode;
            Base.Item.GeneralMainCode = GeneralMainCode;
            // Both GeneralMainCode and DecomposeCode are set before this call because the command
            // is built from both.
            DbParamters dbp = Base.SQLParamters(DbParamtersEnum.GetTreeNodeMaxChildNum);
            DataTable dt = DAccess.DataTable(dbp);
            if (dt.Rows.Count > 0)
            {
                // Only the first cell of the first row is returned, as a string.
                return dt.Rows[0][0].ToString();
            }
            // An empty string comes back when there are no rows; it is then passed on to
            // BulidTreeNumNext by the insert below.
            return "";
        }
        #endregion

        #region 企业及区域信息分解到企业插入操作
        /// <summary>
        /// 企业及区域信息分解到企业_插入
        /// </summary>
        /// <param name="Item"></param>
        /// <param name="CorpID"></param>
        public void WorkFlow_GeneralDecompose_FlatToCorp_Insert(ref TbWorkFlowGeneralDecompose Item,string CorpID)
        {
            RDAWorkFlowGeneralDecompose Base = new RDAWorkFlowGeneralDecompose();
            Base.Item = Item;
            DbParamters dbp = Base.SQLParamters(DbParamtersEnum.Insert);
            // The generated insert's parameter list is extended by one name, which must match the
            // CorpID value added on the next line.
            dbp.ProcParamters += ",@CorpID";
            // CorpID is a string here and is sent as NVarChar without a declared size.
            dbp.Add("CorpID", CorpID, SqlDbType.NVarChar);
            DAccess.Excute(dbp);
        }
        #endregion

        #region 审批意见插入操作
        /// <summary>
        /// 审批意见_插入
        /// </summary>
        /// <param name="Item"></param>
        /// <param name="CorpID"></param>
        public void WorkFlow_GeneralDecompose_Base_Insert(ref TbWorkFlowGeneralDecompose Item,string CorpID)
        {
            // The lookup has to use the caller's original DecomposeCode as the parent, so it runs
            // before DecomposeCode is overwritten.
            string TreeCode = WorkFlowGeneralDecomposeGetTreeNodeMaxChildNum(Item.GeneralMainCode, Item.DecomposeCode);

            string NewTreeNum = "";
            // The next code is derived from the current maximum child code and the parent code.
            NewTreeNum = AppKDev.BulidTreeNumNext(TreeCode, Item.DecomposeCode);

            // From here on, the caller's item carries the generated code instead of the one it
            // passed in.
            Item.DecomposeCode = NewTreeNum;

            RDAWorkFlowGeneralDecompose Base = new RDAWorkFlowGeneralDecompose();
            Base.Item = Item;
            DbParamters dbp = Base.SQLParamters(DbParamtersEnum.Insert);
            // As in the flat-to-company insert, @CorpID is appended after the generated
            // parameters, so the command gets one more argument than the plain insert.
            dbp.ProcParamters += ",@CorpID";
            dbp.Add("CorpID", CorpID, SqlDbType.NVarChar);
            DAccess.Excute(dbp);
        }
        #endregion

        #region 更新操作
        /// <summary>
        /// 审批意见_更新
        /// </summary>
        /// <param name="Item"></param>
        public void WorkFlow_GeneralDecompose_Base_Update(ref TbWorkFlowGeneralDecompose Item)
        {
            RDAWorkFlowGeneralDecompose Base = new RDAWorkFlowGeneralDecompose();
            Base.Item = Item;
            // Update sends the item unchanged, with no tree-code regeneration.
            DbParamters dbp = Base.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(dbp);

        }
        #endregion

        #region 删除操作
        /// <summary>
        /// 审批意见_删除
        /// </summary>
        /// <param name="GeneralDecomposeCode"></param>
        public void WorkFlow_GeneralDecompose_Base_Delete(string GeneralDecomposeCode)
        {
            RDAWorkFlowGeneralDecompose Base = new RDAWorkFlowGeneralDecompose();
            // Delete is keyed on GeneralDecomposeCode, not on DecomposeCode.
            Base.Item.GeneralDecomposeCode = GeneralDecomposeCode;
            DbParamters dbp = Base.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(dbp);
            Dispose();

        }
        #endregion

        #region 查询操作
        /// <summary>
        /// 审批意见_查询
        /// </summary>
        /// <param name="Item"></param>
        /// <returns>DataTable</returns>
        public DataTable WorkFlow_GeneralDecompose_Base_Filter(ref TbWorkFlowGeneralDecompose Item)
        {
            RDAWorkFlowGeneralDecompose Base = new RDAWorkFlowGeneralDecompose();
            Base.Item = Item;
            DbParamters dbp = Base.SQLParamters(DbParamtersEnum.Filter);
            DataTable dt = DAccess.DataTable(dbp);
            Dispose();
            return dt;

        }
        #endregion

        #region 批注到期提醒插入操作
        /// <summary>
        /// 批注到期提醒_插入
        /// </summary>
        /// <param name="Item"></param>
        public void WorkFlow_GeneralDecompose_Base_Hasten_Insert(ref TbWorkFlowGeneralMainHasten Item)
        {
            RDAWorkFlowGeneralMainHasten Base = new RDAWorkFlowGeneralMainHasten();
            Base.Item = Item;
            // Reminders use RDAWorkFlowGeneralMainHasten, a separate RDA type from the
            // decomposition rows.
            DbParamters dbp = Base.SQLParamters(DbParamtersEnum.Insert);
            DAccess.Excute(dbp);

        }
        #endregion

        #region 查询操作
        /// <summary>
        /// 批注到期提醒_查询
        /// </summary>
        /// <param name="Item"></param>
        /// <returns>DataTable</returns>
        public DataTable WorkFlow_GeneralDecompose_Base_Hasten_Filter(ref TbWorkFlowGeneralMainHasten Item)
        {
            RDAWorkFlowGeneralMainHasten Base = new RDAWorkFlowGeneralMainHasten();
            Base.Item = Item;
            DbParamters dbp = Base.SQLParamters(DbParamtersEnum.Filter);
            // The reminder filter returns its table after Dispose.
            DataTable dt = DAccess.DataTable(dbp);
            Dispose();
            return dt;
        }
        #endregion

        #region 附件信息插入操作
        /// <summary>
        /// 附件信息_插入
        /// </summary>
        /// <param name="Item"></param>
        public void WorkFlow_GeneralAdjunct_Base_Insert(TbWorkFlowGeneralAdjunct Item)
        {
            RDAWorkFlowGeneralAdjunct Base = new RDAWorkFlowGeneralAdjunct();
            Base.Item = Item;
            // This insert takes its item by value, unlike the other item methods here.
            DbParamters dbp = Base.SQLParamters(DbParamtersEnum.Insert);
            DAccess.Excute(dbp);
        }
        #endregion

        #region 更新操作
        /// <summary>
        /// 附件信息_更新
        /// </summary>
        /// <param name="Item"></param>
        public void WorkFlow_GeneralAdjunct_Base_Update(ref TbWorkFlowGeneralAdjunct Item)
        {
            RDAWorkFlowGeneralAdjunct Base = new RDAWorkFlowGeneralAdjunct();
            Base.Item = Item;
            DbParamters dbp = Base.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(dbp);
            Dispose();
        }
        #endregion

        #region 删除操作
        /// <summary>
        /// 附件信息_删除
        /// </summary>
        /// <param name="GeneralAdjunctCode"></param>
        public void WorkFlow_GeneralAdjunct_Base_Delete(string GeneralAdjunctCode)
        {
            RDAWorkFlowGeneralAdjunct Base = new RDAWorkFlowGeneralAdjunct();
            // This removes a single attachment, identified by its own code.
            Base.Item.GeneralAdjunctCode = GeneralAdjunctCode;
            DbParamters dbp = Base.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(dbp);
            Dispose();
        }
        #endregion

        #region 主事物删除操作
        /// <summary>
        /// 附件信息_删除主事物
        /// </summary>
        /// <param name="GeneralCode"></param>
        public void WorkFlow_GeneralAdjunct_Base_DeleteMain(string GeneralCode)
        {
            RDAWorkFlowGeneralAdjunct Base = new RDAWorkFlowGeneralAdjunct();
            Base.Item.GeneralCode = GeneralCode;
            // DeleteMain is keyed on GeneralCode, so it works on the attachments tied to one main
            // record rather than on one attachment.
            DbParamters dbp = Base.SQLParamters(DbParamtersEnum.DeleteMain);
            DAccess.Excute(dbp);
        }
        #endregion

        #region 查询操作
        /// <summary>
        /// 附件信息_查询
        /// </summary>
        /// <param name="Item"></param>
        /// <returns>DataTable</returns>
        public DataTable WorkFlow_GeneralAdjunct_Base_Filter(ref TbWorkFlowGeneralAdjunct Item)
        {
            RDAWorkFlowGeneralAdjunct Base = new RDAWorkFlowGeneralAdjunct();
            Base.Item = Item;
            DbParamters dbp = Base.SQLParamters(DbParamtersEnum.Filter);
            DataTable dt = DAccess.DataTable(dbp);
            Dispose();
            return dt;
        }
        #endregion

        #region 机器——待审批Top N
        /// <summary>
        /// 机器——待审批Top N
        /// </summary>
        /// <param name="TopNum"></param>
        /// <param name="SQLEx"></param>
        /// <returns>DataTable</returns>
       public DataTable WorkFlowGeneralDecomposeTopNum(int TopNum,string SQLEx)
        {
            DbParamters DbParamter = new DbParamters();
            DbParamter.CommandText = "Proc_WorkFlow_GeneralDecompose_TopNum";
            DbParamter.CommandType = CommandType.StoredProcedure;
            // Parameter names here must match the two values added below.
            DbParamter.ProcParamters = "@TopNum,@SQLEx";

            // TopNum is sent as SmallInt, so the value must fit in that SQL type's range of -32768
            // to 32767.
            DbParamter.Add("TopNum", TopNum, SqlDbType.SmallInt);
            // SQLEx is sent with a declared size of 1000.
            DbParamter.Add("SQLEx", SQLEx, 1000);


            DataTable dt = DAccess.DataTable(DbParamter);
            // Dispose runs before the pending-items table is returned.
            Dispose();
            return dt;
           
        }
        #endregion
    }
}
