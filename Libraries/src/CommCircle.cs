/*
 * Handles community circles through the same routing pattern: Operate sends List, Save and Del to
 * private handlers that each read the first row of the DataTable. When CommID is set, List
 * restricts results to IsDelete = 0 and that CommID, optionally narrows them by a contains-match
 * on CircleName, and returns a page from BaseGetData.GetList as EasyUI grid JSON. Save chooses
 * Edit or Insert from the row's OpType, with Insert giving the circle a new Guid key. Del passes
 * CircleID to VelneRo's delete call.
 */
namespace Libraries
{
    using DBComTables.TELTEVIA;
    using KernelDev;
    using System;
    using System.Data;

    public class CommCircle : PubInfo
    {
        public override string Operate(string OpType, DataTable Data)
        {
            string str = string.Empty;
            switch (OpType)
            {
                case "List":
                    str = this.List(Data);
                    break;

                case "Save":
                    str = this.Save(Data);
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
            // There is no try block here, so a failing delete propagates to the caller rather than
            // returning false.
            new BusinessRule.VelneRo(Bp.LoginSQLConnStr).HSPR_CommunityCircle_Delete(row["CircleID"].ToString());
            return "true";
        }

        private string Edit(DataTable Data)
        {
            DataRow row = Data.Rows[0];
            TbHSPRCommunityCircle model = new TbHSPRCommunityCircle();
            model = TbHSPRCommunityCircle.ToModel(row);
            try
            {
                new BusinessRule.VelneRo(Bp.LoginSQLConnStr).HSPR_CommunityCircle_Update(ref model);
                return "true";
            }
            catch (Exception)
            {
                // Update failures are caught and reported as a false-prefixed message text instead
                // of an exception.
                return "false:保存圈子信息失败";
            }
        }

        private string Insert(DataTable Data)
        {
            DataRow row = Data.Rows[0];
            TbHSPRCommunityCircle model = new TbHSPRCommunityCircle();
            model = TbHSPRCommunityCircle.ToModel(row);
            // The Guid is set after ToModel, so any CircleID supplied in the row is replaced.
            model.CircleID = Guid.NewGuid().ToString();
            try
            {
                new BusinessRule.VelneRo(Bp.LoginSQLConnStr).HSPR_CommunityCircle_Insert(ref model);
                return "true";
            }
            catch (Exception)
            {
                return "false:新增圈子失败";
            }
        }

        private string List(DataTable Data)
        {
            DataRow row = Data.Rows[0];
            // The deleted-row filter is fixed in the starting string rather than optional. For
            // example, CircleName ab adds AND CircleName like '%ab%' after the CommID clause,
            // assuming ChkStr leaves the value unchanged.
            string str = " AND IsDelete = 0";
            if (row["CommID"].ToString() == "")
            {
                return "false";
            }
            str = str + " AND CommID=" + AppGlobal.StrToLong(row["CommID"].ToString());
            if ((row["CircleName"] != null) && (row["CircleName"].ToString() != ""))
            {
                str = str + " AND CircleName like '%" + AppGlobal.ChkStr(row["CircleName"].ToString()) + "%'";
            }
            int totalPage = 0;
            int totalRecord = 0;
            // The page and rows values come from the row and must convert to int. Results are read
            // from View_Tb_HSPR_CommunityCircle_Filter.
            DataSet data = BaseGetData.GetList(Bp.LoginSQLConnStr, out totalPage, out totalRecord,str.ToString(), Convert.ToInt32(row["page"]), Convert.ToInt32(row["rows"].ToString()), "CircleIndex", 1, "View_Tb_HSPR_CommunityCircle_Filter", "CircleID");
            return JSONHelper.ToEasyUiGrid(data);
        }

        private string Save(DataTable Data)
        {
            DataRow row = Data.Rows[0];
            string str = string.Empty;
            if (row["OpType"] != null)
            {
                // Values other than edit or insert fall through to the empty-string result, and so
                // does a DBNull cell.
                switch (row["OpType"].ToString())
                {
                    case "edit":
                        return this.Edit(Data);

                    case "insert":
                        return this.Insert(Data);
                }
            }
            return str;
        }
    }
}
