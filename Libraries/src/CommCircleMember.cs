/*
 * Lists and removes circle memberships. List pages through the View_HSPR_CommSocialScope_Filter
 * view for one CircleID, optionally narrowed by a contains-match on CustName, and returns EasyUI
 * grid JSON. Del hands the row's CircleID to VelneRo's HSPR_CommSocialScope_Delete.
 */
namespace Libraries
{
    using KernelDev;
    using System;
    using System.Data;

    public class CommCircleMember : PubInfo
    {
        public override string Operate(string OpType, DataTable Data)
        {
            string str = string.Empty;
            switch (OpType)
            {
                case "List":
                    str = this.List(Data);
                    break;

                case "Del":
                    str = this.Del(Data);
                    break;
            }
            return str;
        }

        private string Del(DataTable Data)
        {
            DataRow row = Data.Rows[0];
            // The delete is keyed by CircleID rather than by a member code, and it returns true
            // whenever the call does not throw.
            new BusinessRule.VelneRo(Bp.LoginSQLConnStr).HSPR_CommSocialScope_Delete(row["CircleID"].ToString());
            return "true";
        }

        private string List(DataTable Data)
        {
            DataRow row = Data.Rows[0];
            string str = " AND IsDelete = 0";
            // CircleID is text here, so it passes through ChkStr and is quoted, unlike the numeric
            // CommID in the other lists. An empty value returns false.
            if (row["CircleID"].ToString() == "")
            {
                return "false";
            }
            str = str + " AND CircleID='" + AppGlobal.ChkStr(row["CircleID"].ToString()) + "' ";
            // Unlike the other lists, CustName is read without a null check, so the column must
            // exist in the row.
            if (row["CustName"].ToString() != "")
            {
                str = str + " AND CustName like '%" + AppGlobal.ChkStr(row["CustName"].ToString()) + "%' ";
            }
            int totalPage = 0;
            int totalRecord = 0;
            DataSet data = BaseGetData.GetList(Bp.LoginSQLConnStr, out totalPage, out totalRecord,str.ToString(), Convert.ToInt32(row["page"]), Convert.ToInt32(row["rows"].ToString()), "ScopeCode", 1, "View_HSPR_CommSocialScope_Filter", "ScopeCode");
            return JSONHelper.ToEasyUiGrid(data);
        }
    }
}
