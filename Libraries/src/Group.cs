/*
 * Dispatches operation names to handlers that manage groups and their member users. Save inserts
 * or updates a group depending on the row's OpType. SaveUser adds one membership row per
 * comma-separated user code, and the two delete handlers remove a group or a single membership by
 * key. The two search handlers build SQL conditions from the first row and return one page of
 * results as EasyUI grid JSON; every non-search handler answers "true".
 */
using System;
using System.Data;
using System.Data.SqlClient;

using BusinessRule;
using Common;
using DBComTables.Sys;
using Model;

namespace Libraries
{
    /// <summary>
    /// 接口文档：Libraries.Group分组
    /// </summary>
    public class Group : PubInfo
    {
        BasePage Bp = new BasePage();

        #region 基础方法
        /// <summary>
        ///功能描述：按不同操作类型返回对应的操作结果
        /// </summary>
        /// <param name="OpType"></param>
        /// <param name="Data"></param>
        /// <returns></returns>
        public override string Operate(string OpType, DataTable Data)
        {
            string Str = "";
            DataRow Row = Data.Rows[0];//当前行记录
            DataSet ds = new DataSet();
            // An unmatched name returns the empty string set above.
            switch (OpType)
            {
                case "Search":
                    Str = Search(Data);
                    break;
                case "Save":
                    Str = Save(Data);
                    break;

                case "Delete":
                    Str = Delete(Data);
                    break;
                case "SearchUser":
                    Str = SearchUser(Data);
                    break;
                case "DeleteUser":
                    Str = DeleteUser(Data);
                    break;
                case "SaveUser":
                    Str = SaveUser(Data);
                    break;
            }
            return Str;
        }
        #endregion

        #region 辅助方法
        private string SaveUser(DataTable Data)
        {
            DataRow Row = Data.Rows[0];//当前行记录
            // For example, "a,b" gives two inserts for users a and b under the same GroupCode. An
            // empty value still yields one empty code, and a trailing comma such as "a," adds a
            // second, empty code; both are inserted.
            string[] UserCodes = Row["UserCodes"].ToString().Split(',');
            foreach (string s in UserCodes)
            {
                TbSysGroupSet vModel = new TbSysGroupSet();
                vModel.UserCode = s.ToString();
                vModel.GroupCode = Row["GroupCode"].ToString();
                VelneRo rule = new VelneRo(Bp.LoginSQLConnStr);
                rule.Sys_GroupSet_Base_Insert(ref vModel);
            }

            return "true";
        }
        private string Delete(DataTable Data)
        {
            DataRow Row = Data.Rows[0];
            VelneRo rule = new VelneRo(Bp.LoginSQLConnStr);
            rule.Sys_Group_Base_Delete(Row["GroupCode"].ToString());
            return "true";
        }
        private string DeleteUser(DataTable Data)
        {
            DataRow Row = Data.Rows[0];
            VelneRo rule = new VelneRo(Bp.LoginSQLConnStr);
            rule.Sys_GroupSet_Base_Delete(Common.DataSecurity.StrToLong(Row["IID"].ToString()));
            return "true";
        }
        private string Save(DataTable Data)
        {
            DataRow Row = Data.Rows[0];
            TbSysGroup vModel = new TbSysGroup();
            vModel = BaseModel<TbSysGroup>.ToModel(Row);
            // Any OpType other than "edit" takes the insert path.
            if (Row["OpType"].ToString() == "edit")
            {
                VelneRo rule = new VelneRo(Bp.LoginSQLConnStr);
                rule.Sys_Group_Base_Update(ref vModel);
            }
            else
            {
                // The code is overwritten here, so any GroupCode supplied in the row is ignored
                // for new groups, and UserCode is set to Bp.LoginUserCode.
                vModel.GroupCode = Guid.NewGuid().ToString();
                vModel.UserCode = Bp.LoginUserCode;
                VelneRo rule = new VelneRo(Bp.LoginSQLConnStr);
                rule.Sys_Group_Base_Insert(ref vModel);
            }

            return "true";
        }
        private string SearchUser(DataTable Data)
        {
            int PageCount;
            int Counts;
            DataRow Row = Data.Rows[0];//当前行记录
            string[,] c = new string[,] { 
                {"UserName", "string"}//1
            };

            // Only UserName goes through ConvertSearchSql. The GroupCode filter is appended by
            // hand and skipped when empty, which lists memberships across all groups.
            string strview = BaseFun.ConvertSearchSql(Row, c);
            if (Row["GroupCode"].ToString() != "")
            {
                strview += " AND GroupCode='" + Row["GroupCode"].ToString().Replace("'", "''") + "'";
            }
            // Results are sorted by UserName and keyed by IID, the same key that DeleteUser takes.
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, strview.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "UserName", 0, "view_Sys_GroupSet_Filter", "IID");
            string Str = JSONHelper.ToEasyUiGrid(ds);
            return Str;
        }
        private string Search(DataTable Data)
        {
            int PageCount;
            int Counts;
            DataRow Row = Data.Rows[0];//当前行记录
            string strview = "";
            if (Row["GroupName"].ToString() != "")
            {
                // GroupName is matched with LIKE and wildcards on both sides, so "sal" finds any
                // name containing it.
                strview += " AND GroupName like '%" + Row["GroupName"].ToString().Replace("'", "''") + "%'";
            }
            // This clause is always appended, so a search returns only groups with GroupType 0 or
            // groups whose UserCode equals Bp.LoginUserCode. For example, a GroupType 1 group with
            // another UserCode never appears.
            strview += " and (GroupType=0 or UserCode='" + Bp.LoginUserCode + "')";
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, strview.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "GroupName", 0, "Tb_Sys_Group", "GroupCode");
            string Str = JSONHelper.ToEasyUiGrid(ds);
            return Str;
        }
        #endregion
    }
}
