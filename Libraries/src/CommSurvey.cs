/*
 * Lists, saves, deletes and shows or hides community surveys. Operate dispatches on the request
 * type, and each handler reads the first row of the supplied table. List builds an " AND ..."
 * filter for a paged query over view_HSPR_Survey_Filter. Save picks Edit or Insert from a
 * lower-case OpType in the row. Failures of edit and insert come back as fixed "false:" texts
 * instead of exception messages.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DBComTables;
using BusinessRule;
using DBComTables.TELTEVIA;

namespace Libraries
{
    /// <summary>
    /// 社区服务调查
    /// </summary>
    public class CommSurvey : PubInfo
    {
        /// <summary>
        /// The "IsShow" request maps to Shield. Unknown types return "".
        /// </summary>
        public override string Operate(string OpType, DataTable Data)
        {
            string xresult = string.Empty;
            switch (OpType)
            {
                case "List":
                    xresult = List(Data);
                    break;
                case "Save":
                    xresult = Save(Data);
                    break;
                case "Del":
                    xresult = Del(Data);
                    break;
                case "IsShow":
                    xresult = Shield(Data);
                    break;
            }
            return xresult;
        }

        /// <summary>
        /// An empty CommID returns "false". Otherwise the filter starts with a space followed by "
        /// AND ..." clauses, and the title is a substring match.
        /// </summary>
        private string List(DataTable Data)
        {
            DataRow dr = Data.Rows[0];
            string msg = " ";
            if (dr["CommID"].ToString() == "")
            {
                return "false";
            }
            else
            {
                msg = msg + " AND CommID='" + AppGlobal.ChkStr(dr["CommID"].ToString()) + "'";

                if (dr["SurveyHeading"] != null && dr["SurveyHeading"].ToString() != "")
                {
                    msg = msg + " AND SurveyHeading like '%" + AppGlobal.ChkStr(dr["SurveyHeading"].ToString()) + "%'";
                }
                string dtime = "";
                if (dr["IssueDate"] != null && dr["IssueDate"].ToString() != "")
                {
                    dtime = AppGlobal.ChkStr(dr["IssueDate"].ToString());
                    dtime = string.Format("convert(datetime, '{0}')", dtime);//转换成标准日期格式字符串
                    // The issue date is a lower bound only, parsed by SQL Server through
                    // convert(datetime, ...).
                    msg = msg + " AND IssueDate >= " + dtime;
                }

                string IsShow = "";
                // "-1" turns the visibility filter off. "1" also matches NULL, so surveys with no
                // IsShow value count as shown. Any other value, including DBNull (whose ToString
                // is ""), adds IsShow=0.
                if (dr["IsShow"] != null && dr["IsShow"].ToString() != "-1")
                {
                    IsShow = AppGlobal.ChkStr(dr["IsShow"].ToString());
                    if (IsShow == "1")
                    {
                        msg = msg + " AND (IsShow=1 or IsShow is null)";
                    }
                    else
                    {
                        msg = msg + " And IsShow=0";
                    }
                }

                int pageCount = 0;
                int recordCount = 0;
                // Sorted and keyed on SurveyID. The page and rows columns must hold integers, or
                // Convert throws.
                System.Data.DataSet xds = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, msg.ToString(), Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "SurveyID", 1, "view_HSPR_Survey_Filter", "SurveyID");
                string str = JSONHelper.ToEasyUiGrid(xds);//列表
                return str;
            }
        }
        /// <summary>
        /// Only lower-case "edit" and "insert" do anything; other values return "".
        /// </summary>
        private string Save(DataTable Data)
        {
            DataRow dr = Data.Rows[0];
            string msg = string.Empty;
            if (dr["OpType"] != null)
            {
                switch (dr["OpType"].ToString())
                {
                    case "edit":
                        msg = Edit(Data);
                        break;
                    case "insert":
                        msg = Insert(Data);
                        break;
                }
            }
            return msg;
        }
        /// <summary>
        /// Maps the row onto the model with no fields stamped from the login. Any exception is
        /// replaced by a fixed failure text.
        /// </summary>
        private string Edit(DataTable Data)
        {
            DataRow dr = Data.Rows[0];
            TbHSPRSurvey m_TbHSPRSurveyModel = new TbHSPRSurvey();
            m_TbHSPRSurveyModel = BaseModel<TbHSPRSurvey>.ToModel(dr);
            try
            {
                VelneRo m_BusinRule = new VelneRo(Bp.LoginSQLConnStr);
                m_BusinRule.HSPR_CommunitySurvey_Update(ref m_TbHSPRSurveyModel);
                return "true";
            }
            catch (Exception)
            {

                return "false:保存调查内容失败";
            }
        }
        private string Insert(DataTable Data)
        {
            DataRow dr = Data.Rows[0];
            TbHSPRSurvey m_TbHSPRSurveyModel = new TbHSPRSurvey();
            m_TbHSPRSurveyModel = BaseModel<TbHSPRSurvey>.ToModel(dr);
            try
            {
                VelneRo m_BusinRule = new VelneRo(Bp.LoginSQLConnStr);
                m_BusinRule.HSPR_CommunitySurvey_Insert(ref m_TbHSPRSurveyModel);
                return "true";
            }
            catch (Exception)
            {
                return "false:新增调查内容失败";
            }
        }

        /// <summary>
        /// Returns "true" whenever the delete call returns. Exceptions are not caught here.
        /// </summary>
        private string Del(DataTable Data)
        {
            DataRow dr = Data.Rows[0];

            VelneRo m_BusinRule = new VelneRo(Bp.LoginSQLConnStr);
            m_BusinRule.HSPR_CommunitySurvey_Delete(dr["SurveyID"].ToString());

            return "true";
        }
        private string Shield(DataTable Data)
        {
            DataRow dr = Data.Rows[0];

            VelneRo m_BusinRule = new VelneRo(Bp.LoginSQLConnStr);
            // SurveyID goes through Convert.ToInt64, so empty or non-numeric text throws
            // FormatException before the shield call is made.
            m_BusinRule.HSPR_CommunitySurvey_Shield(Convert.ToInt64(dr["SurveyID"].ToString()));

            return "true";
        }
    }
}
