/*
 * Builds stored-procedure call descriptions for Tb_Common_FlowType rows, which are keyed by a text
 * TypeCode and carry a TypeName. SQLParamters maps an operation kind to a procedure and its
 * parameter-name list, then adds TypeCode and TypeName from Item in every case. Filter and
 * GetMaxNum both carry an SQLEx condition from GetFilterFields, so a code or extra condition left
 * on Item goes with either call.
 */
using System;
using System.Data;
using System.Text;
using System.Transactions;
using KernelDev.DataAccess;
using DBComTables.Common;

namespace RuleDataAchieve.Common
{
    ///<summary>
    ///表数据库访问层 Tb_Common_FlowType
    ///</summary>
    public class RDACommonFlowType
    {
        #region 实体对象
        ///<summary>
        ///得到实体对象
        ///</summary>
        private TbCommonFlowType mItem;

        ///<summary>
        /// 构造
        ///</summary>
        public RDACommonFlowType()
        {
             // Item is set at construction, so later reads of mItem find an entity.
             Item = new DBComTables.Common.TbCommonFlowType();
        }

        ///<summary>
        /// 构属性
        ///</summary>
        public TbCommonFlowType Item
        {
            // The entity assigned here is what SQLParamters and GetFilterFields read when they
            // run.
            set { mItem = value; }
            get { return mItem; }
        }
        #endregion
        #region SQL 参数


        ///<summary>
        ///得到参数 新增 修改 删除
        ///</summary>
        ///<param name="DbParamtersEnum">数据库参数访问类型</param>
        ///<returns>参数</returns>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder ObjSql = new StringBuilder("");
            DbParamters ObjParamters = new DbParamters();
            string SQLEx = "";
            // Filter and GetMaxNum are set up the same way except for the procedure name.
            // UpdateState and unlisted kinds set no command.
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    ObjParamters.CommandText = "Proc_Common_FlowType_Insert";
                    ObjParamters.CommandType = CommandType.StoredProcedure;
                    // Insert and Update list both fields in the order they are added after the
                    // switch.
                    ObjParamters.ProcParamters = "@TypeCode,@TypeName"; //存储过程参数
                    break;
                case DbParamtersEnum.Update:
                    ObjParamters.CommandText = "Proc_Common_FlowType_Update";
                    ObjParamters.CommandType = CommandType.StoredProcedure;
                    ObjParamters.ProcParamters = "@TypeCode,@TypeName"; //存储过程参数
                    break;
                case DbParamtersEnum.Delete:
                    ObjParamters.CommandText = "Proc_Common_FlowType_Delete";
                    ObjParamters.CommandType = CommandType.StoredProcedure;
                    // Delete lists only @TypeCode, so the text code identifies the row.
                    ObjParamters.ProcParamters = "@TypeCode"; //存储过程参数
                    break;
                case DbParamtersEnum.Filter:
                    ObjParamters.CommandText = "Proc_Common_FlowType_Filter";
                    ObjParamters.CommandType = CommandType.StoredProcedure;
                    ObjParamters.ProcParamters = "@SQLEx"; //存储过程参数
                    SQLEx = GetFilterFields();
                    ObjParamters.Add("SQLEx", SQLEx, 1000);
                    break;
                case DbParamtersEnum.GetMaxNum:
                    ObjParamters.CommandText = "Proc_Common_FlowType_GetMaxNum";
                    ObjParamters.CommandType = CommandType.StoredProcedure;
                    ObjParamters.ProcParamters = "@SQLEx"; //存储过程参数
                    // GetMaxNum reuses the filter text, so any condition Item yields is sent with
                    // it as well.
                    SQLEx = GetFilterFields();
                    ObjParamters.Add("SQLEx", SQLEx, 1000);
                    break;
                case DbParamtersEnum.UpdateState:
                    break;
            }
            // Both fields are added for every kind, with lengths 20 and 50.
            ObjParamters.Add("TypeCode", Item.TypeCode, 20);
            ObjParamters.Add("TypeName", Item.TypeName, 50);
            return ObjParamters;
        }

        #endregion
        #region 辅助过程
        ///<summary>
        ///得到辅助过程
        ///</summary>
        ///<returns>得到辅助过程</returns>
        private string GetFilterFields()
        {
            StringBuilder objSQLEx = new StringBuilder("");
            // The test is for null because TypeCode is text. Quotes are doubled, so a code A'B
            // becomes " And TypeCode='A''B'".
            if (mItem.TypeCode != null)
            {
                objSQLEx.Append(" And TypeCode='" + mItem.TypeCode.ToString().Replace("'", "''") + "'");
            }
                
            // Extra SQLEx text is appended after the code clause as it stands.
            if (mItem.SQLEx != null)
            { objSQLEx.Append(mItem.SQLEx.ToString()); }
            return objSQLEx.ToString();
        }
        #endregion
    }
}
