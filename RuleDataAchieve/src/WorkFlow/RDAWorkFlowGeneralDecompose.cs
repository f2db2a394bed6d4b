/*
 * Produces DbParamters for decomposition rows of TbWorkFlowGeneralDecompose. The child-node query
 * treats each DecomposeCode as its parent's code plus two characters, within one GeneralMainCode.
 * SQLParamters reads the length of Item.DecomposeCode first, picks a stored procedure and @ list
 * by operation, and then adds all nineteen entity fields as parameters. Filter sends the
 * GetFilterFields fragment as @SQLEx, while GetTreeNodeMaxChildNum builds a fragment that selects
 * the direct children of the current node. Item must be set before either method runs.
 */
using System;
using System.Text;
using KernelDev.DataAccess;
using System.Data.SqlClient;
using System.Data;
using DBComTables.WorkFlow;
using DBComTables.House;

namespace RuleDataAchieve.WorkFlow
{
    /// <summary>
    /// Rda数据规则类：工作流分解
    /// </summary>
    public class RDAWorkFlowGeneralDecompose
    {

 
        #region 实体构造
        //-----------------------------公用属性操作------------------------------
        private TbWorkFlowGeneralDecompose mItem;
        public RDAWorkFlowGeneralDecompose()
        {
            Item = new TbWorkFlowGeneralDecompose();
        }
        public TbWorkFlowGeneralDecompose Item
        {
            set
            {
                mItem = value;
            }
            get
            {
                return mItem;
            }

        }
 
        /// <summary>
        /// SQL参数列表
        /// </summary>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {

            StringBuilder strSQL = new StringBuilder("");
            DbParamters myPar = new DbParamters();
            string strFilter = "";
            int ChildNum = 0;
            int iCodeLength = 0;
            // A null code counts as length 0, which makes the child query below match top-level
            // codes of length 2.
            if (Item.DecomposeCode == null)
            {
                iCodeLength = 0;
            }
            else
            {
                iCodeLength = Item.DecomposeCode.Length;
            }

            #region 执行参数集
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    myPar.CommandText = "Proc_WorkFlow_GeneralDecompose_Insert";
                    myPar.CommandType = System.Data.CommandType.StoredProcedure;
                    myPar.ProcParamters = "@GeneralDecomposeCode, @GeneralMainCode, @DecomposeCode,@DisposeMan, @DisposePope, @IsFinishPope, @IsRemind, @RemindTime,@RemindMode,@DisposeState,@TYPE,@DisposeDepCode";
                    break;
                case DbParamtersEnum.Update:
                    myPar.CommandText = "Proc_WorkFlow_GeneralDecompose_Update";
                    myPar.CommandType = System.Data.CommandType.StoredProcedure;
                    // Update lists only the key and the pope, remind and department fields;
                    // GeneralMainCode, DecomposeCode, DisposeMan and the rest are still added but
                    // not named.
                    myPar.ProcParamters = "@GeneralDecomposeCode, @DisposePope, @IsFinishPope, @IsRemind, @RemindTime,@RemindMode,@DisposeDepCode";
                    break;
                case DbParamtersEnum.Delete:
                    myPar.CommandText = "Proc_WorkFlow_GeneralDecompose_Delete";
                    myPar.CommandType = System.Data.CommandType.StoredProcedure;
                    myPar.ProcParamters = "@GeneralDecomposeCode";
                    break;
                case DbParamtersEnum.Filter://简单自定义条件查询
                    #region SQL语句支持
                    //拼写实体属性过滤条件
                    myPar.CommandText = "Proc_WorkFlow_GeneralDecompose_Filter";
                    myPar.CommandType = System.Data.CommandType.StoredProcedure;
                    myPar.ProcParamters = "@SQLEx";

                    strFilter = GetFilterFields();
                    myPar.Add("SQLEx", strFilter, 1000);
                    #endregion
                    break;
                case DbParamtersEnum.GetTreeNodeMaxChildNum://得到节点最大的子节点编码
                    #region SQL语句支持
                    //拼写实体属性过滤条件
                    myPar.CommandText = "Proc_WorkFlow_GeneralDecompose_GetMaxChildNum";
                    myPar.CommandType = System.Data.CommandType.StoredProcedure;
                    myPar.ProcParamters = "@SQLEx";

                    // A direct child is two characters longer than its parent: parent "0102" gives
                    // iCodeLength 4 and ChildNum 6.
                    ChildNum = iCodeLength + 2;
                    // For parent "0102" this yields " And (SUBSTRING(DecomposeCode,1,4) = '0102')
                    // AND (LEN(DecomposeCode) = 6)", which matches codes such as "010203". With a
                    // null parent, SUBSTRING(...,1,0) is '' for every row, so only LEN = 2 limits
                    // the match; quotes in the code are doubled.
                    strFilter = " And (SUBSTRING(DecomposeCode,1," + iCodeLength.ToString() + ") = '" + (Item.DecomposeCode ?? "").Replace("'", "''") + "') AND (LEN(DecomposeCode) = " + ChildNum.ToString() + ")";
                    // Restricts children to the same main record, so equal codes under other
                    // GeneralMainCode values are not matched.
                    strFilter = strFilter + " and GeneralMainCode='" + Item.GeneralMainCode.ToString().Replace("'", "''") + "'";
                    strSQL.Append(strFilter);
                    myPar.Add("SQLEx", strSQL.ToString(), 1000);
                    #endregion
                    break;
            }
            #endregion


            // Added for every operation, and the chosen procedure's @ list names the ones it
            // takes. Memo is sent as NText and DisposeDepCode as NVarChar, both with no explicit
            // size.
            myPar.Add("GeneralDecomposeCode", Item.GeneralDecomposeCode, SqlDbType.UniqueIdentifier);
            myPar.Add("GeneralMainCode", Item.GeneralMainCode, System.Data.SqlDbType.UniqueIdentifier);
            myPar.Add("CutID", Item.CutID, SqlDbType.BigInt);
            myPar.Add("DecomposeCode", Item.DecomposeCode, 50);
            myPar.Add("DisposeMan", Item.DisposeMan, 20);
            myPar.Add("DisposePope", Item.DisposePope, SqlDbType.SmallInt);
            myPar.Add("IsFinishPope", Item.IsFinishPope, SqlDbType.SmallInt);
            myPar.Add("IsRemind", Item.IsRemind, SqlDbType.SmallInt);
            myPar.Add("RemindTime", Item.RemindTime, SqlDbType.DateTime);
            myPar.Add("RemindMode", Item.RemindMode, 30);
            myPar.Add("InstTime", Item.InstTime, SqlDbType.DateTime);
            myPar.Add("SignTime", Item.SignTime, SqlDbType.DateTime);
            myPar.Add("Memo", Item.Memo, SqlDbType.NText);
            myPar.Add("RemindState", Item.RemindState, SqlDbType.SmallInt);
            myPar.Add("DisposeResult", Item.DisposeResult, SqlDbType.SmallInt);
            myPar.Add("DisposeTime", Item.DisposeTime, System.Data.SqlDbType.DateTime);
            myPar.Add("DisposeState", Item.DisposeState, System.Data.SqlDbType.SmallInt);
            myPar.Add("DisposeDepCode", Item.DisposeDepCode, System.Data.SqlDbType.NVarChar);
            myPar.Add("TYPE", Item.TYPE, 20);
        
            return myPar;
        }
        /// <summary>
        /// 构建查询过滤器
        /// </summary>
        private string GetFilterFields()
        {
            StringBuilder strWhere = new StringBuilder("");


            // Null means no key condition; otherwise the text form is quoted with single quotes
            // doubled.
            if (mItem.GeneralDecomposeCode != null)
            {
                strWhere.Append(" And GeneralDecomposeCode='" + mItem.GeneralDecomposeCode.ToString().Replace("'", "''") + "'");
            }


            if (mItem.SQLEx != null)
            {
                // The caller's text is appended as is, after the key condition.
                strWhere.Append(mItem.SQLEx.ToString());
            }

            return strWhere.ToString();
        } 
    	#endregion
    }
 
}
