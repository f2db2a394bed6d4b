/*
 * Handles knowledge-type requests, each driven by an operation key and the first row of a
 * DataTable. Add and update map that row to a TbSysKnowledgeType model and send it to VelneRo,
 * using the login connection string. Del, List and Save reread the row themselves. Results come
 * back as the strings "true" or "false", or as tree JSON.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using DBComTables.Sys;
using BusinessRule;

namespace Libraries
{
    /// <summary>
    /// 知识类型管理
    /// </summary>
    public class KnowledgeTypeManage : PubInfo
    {

        #region literal 公用变量

        /// <summary>
        /// Bp supplies LoginSQLConnStr for every VelneRo call in this class.
        /// </summary>
        BasePage Bp = new BasePage();
        #endregion
        #region 操作

        public override string Operate(string OpType, DataTable Data)
        {
            string Result = "";
            EasyUiTree EUT = new EasyUiTree();
            DataSet DS = new DataSet();
            
            // Data needs at least one row, because Rows[0] throws on an empty table before any
            // case is chosen.
            DataRow Dr = Data.Rows[0];
           
            StringBuilder sb = new StringBuilder();
            TbSysKnowledgeType Knowledgemodel = new TbSysKnowledgeType();
            // The model is built for every OpType, though only the add and update cases use it.
            Knowledgemodel = BaseModel<TbSysKnowledgeType>.ToModel(Dr);
           
            // Keys are case-sensitive ("add" and "update" but "Del", "List" and "Save"), and an
            // unmatched key returns an empty string.
            switch (OpType)
            {
                case "add":
                    //新增流程
                    try
                    {
                        new VelneRo(Bp.LoginSQLConnStr).Sys_KnowledgeType_Base_Insert(ref Knowledgemodel);
                        Result = "true";
                    }
                    catch
                    {
                        // Any exception from the insert is reduced to "false", and its details are
                        // discarded.
                        Result = "false";
                    }

                    break;
                case "update":
                    //修改流程


                    try
                    {
                        new VelneRo(Bp.LoginSQLConnStr).Sys_KnowledgeType_Base_Update(ref Knowledgemodel);
                        Result = "true";
                    }
                    catch
                    {
                        Result = "false";
                    }

                    break;
                case "Del":
                    //删除分类
                    Result = Del(Data);
                    break;

                case "List":
                    Result = List(Data);
                    break;
                case "Save":
                    Result = Save(Data);
                    break;
                   
            }
            return Result;
        }

       

        #endregion

        private string Del(DataTable Data)
        {

            DataRow Dr = Data.Rows[0];
            string KnowTypeCode = Dr["KnowTypeCode"].ToString();
            if (KnowTypeCode == "")
            {

                return "false";
            }
            // Unlike add and update, a failing delete is not caught here and reaches the caller.
            new VelneRo(Bp.LoginSQLConnStr).Sys_KnowledgeType_Base_Delete(KnowTypeCode);
            return "true";
        }

        private string List(DataTable Data)
        {
            DataRow Dr = Data.Rows[0];
            TbSysKnowledgeType SelTable = new TbSysKnowledgeType();
            // Without a non-empty TypeCode column, the whole list is returned unfiltered.
            if ((Dr.Table.Columns.Contains("TypeCode")) && Dr["TypeCode"].ToString() != "")
            {
                // isnull maps a null TypeCode to 0, and the value passes through AppGlobal.ChkStr
                // before it joins the extra SQL condition.
                SelTable.SQLEx = " And isnull(TypeCode,0) = '" + AppGlobal.ChkStr(Dr["TypeCode"].ToString()) + "'";
            }
            DataTable dt = new VelneRo(Bp.LoginSQLConnStr).Sys_KnowledgeType_Base_ListFilter(ref SelTable);
            EasyUiTree Eut = new EasyUiTree();
            // KnowTypeCode is the node id, KnowTypeName its text and PrentKnowTypeCode its parent
            // link.
            string res = Eut.GetTreeJsonByTable(dt, "KnowTypeCode", "KnowTypeName", "PrentKnowTypeCode", "", "KnowTypeCode,KnowTypeName,PrentKnowTypeCode,OrganCode,CommID");
            return res;

        }

        private string Save(DataTable Data)
        {
            DataRow dr = Data.Rows[0];
            TbSysKnowledgeType TbBCT = new TbSysKnowledgeType();
            TbBCT = BaseModel<TbSysKnowledgeType>.ToModel(dr);
            // Any OpType other than "edit" inserts a new record.
            if (dr["OpType"].ToString() == "edit")
            {//修改

                new VelneRo(Bp.LoginSQLConnStr).Sys_KnowledgeType_Base_Update(ref TbBCT);



            }
            else
            {//新增
                //如果不是根目录，需要处理code

                if (dr["ChkRoot"].ToString() == "0")
                {
                    // For a non-root entry, the last six characters are dropped, so "001002003"
                    // becomes "001" and "001002" becomes ""; codes shorter than six are kept.
                    if (TbBCT.KnowTypeCode != "" && TbBCT.KnowTypeCode != null && TbBCT.KnowTypeCode.Length >= 6)
                    {
                        TbBCT.KnowTypeCode = TbBCT.KnowTypeCode.Substring(0, TbBCT.KnowTypeCode.Length - 6);
                    }
                }
                new VelneRo(Bp.LoginSQLConnStr).Sys_KnowledgeType_Base_Insert(ref TbBCT);



            }
            // Save always reports "true", so failures surface only as exceptions.
            return "true";

        }

    }
}
