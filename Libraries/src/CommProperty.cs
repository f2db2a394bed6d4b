/*
 * Routes community property-notice requests by operation name to list, save, delete or audit
 * handlers, each of which reads its parameters from the first row of the supplied DataTable and
 * returns a string. List builds a SQL filter string from optional row fields, pages through a view
 * with BaseGetData.GetList and converts the DataSet to grid JSON. Save looks at the row's own
 * OpType to choose between Edit and Insert, which map the row to a TbHSPRCommunityInfo model and
 * pass it to VelneRo. Del and IsAudit pass only the row's InfoID. Every handler connects with
 * Bp.LoginSQLConnStr and reads Data.Rows[0], so an empty table throws rather than returning a
 * result string.
 */
using System;
using System.Data;
using System.Web;
using ELBELIA.DBUtility;
using Model;
using DapperExtensions;
using System.Collections.Generic;
using System.Transactions;
using Dapper;
using DBComTables;
using DBComTables.TELTEVIA;
using BusinessRule;
using KernelDev;
using Common;

namespace Libraries
{
    public class CommProperty : PubInfo
    {
        #region 小区物业
        /// <summary>
        /// An OpType with no matching case falls to default and returns an empty string, which is
        /// neither "true" nor a "false" message.
        /// </summary>
        public override string Operate(string OpType, DataTable Data)
        {
            string strResult = string.Empty;
            switch (OpType)
            {
                case "List"://物业信息列表
                    strResult = List(Data);
                    break;
                case "Save"://保存
                    strResult = Save(Data);
                    break;
                case "Del"://删除
                    strResult = Del(Data);
                    break;
                case "IsAudit"://审核或回收物业信息
                    strResult = IsAudit(Data);
                    break;
                default:
                    break;
            }
            return strResult;
        }
        /// <summary>
        /// 物业列表
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string List(DataTable Data)
        {
            DataRow aRow = Data.Rows[0];
            string strwhere = string.Empty;

            // A blank CommID returns "false" before any query runs. Otherwise the value is parsed
            // by AppGlobal.StrToLong and appended unquoted, so every list is restricted to one
            // community.
            if (aRow["CommID"].ToString() == "")
            {
                return "false";
            }

            strwhere += " AND CommID=" + AppGlobal.StrToLong(aRow["CommID"].ToString());
            //类型
            if (aRow["InfoType"] != null && aRow["InfoType"].ToString() != "" && aRow["InfoType"].ToString() != "-1")
            {
                strwhere += " AND InfoType='" + AppGlobal.ChkStr(aRow["InfoType"].ToString()) + "'";
            }
            else
            {
                strwhere += " and (InfoType = 'fwzn' or InfoType = 'tyfw' or InfoType = 'fwdh' or InfoType = 'fwdh')";
            }
            //标题
            if (aRow["Heading"] != null && aRow["Heading"].ToString() != "")
            {
                // Heading and InfoSource are substring matches, with LIKE wildcards on both sides
                // of the cleaned value.
                strwhere += " AND Heading like '%" + AppGlobal.ChkStr(aRow["Heading"].ToString()) + "%'";
            }
            //发布单位
            if (aRow["InfoSource"] != null && aRow["InfoSource"].ToString() != "")
            {
                strwhere += " AND InfoSource like '%" + AppGlobal.ChkStr(aRow["InfoSource"].ToString()) + "%'";
            }
            //发布时间
            string strDate = "";
            if (aRow["IssueDate"] != null && aRow["IssueDate"].ToString() != "")
            {
                // The date text is wrapped in convert(datetime, ...) so the database parses it.
                // IssueDate gives a lower bound, and ShowEndDate keeps rows whose ShowEndDate is
                // null or not later than the given value.
                strDate = AppGlobal.ChkStr(aRow["IssueDate"].ToString());
                strDate = string.Format("convert(datetime, '{0}')", strDate);
                strwhere += " AND IssueDate >= " + strDate;
            }
            //终止时间
            if (aRow["ShowEndDate"] != null && aRow["ShowEndDate"].ToString() != "")
            {
                strDate = AppGlobal.ChkStr(aRow["ShowEndDate"].ToString());
                strDate = string.Format("convert(datetime, '{0}')", strDate);
                strwhere += " AND (ShowEndDate is null or ShowEndDate <= " + strDate + ")";
            }
            //审核
            if (aRow["IsAudit"] != null && aRow["IsAudit"].ToString() != "-1")
            {
                strDate = AppGlobal.ChkStr(aRow["IsAudit"].ToString());
                if (strDate == "0")
                {
                    strwhere += " AND (IsAudit=0 or IsAudit is null)";
                }
                else
                {
                    strwhere += " And IsAudit=1";
                }

            }
            int pageCount, dataCount;
            // The row's page and rows values are the page number and the page size. The view is
            // ordered by IssueDate with sort flag 1 and keyed on InfoID.
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out dataCount,
                strwhere.ToString(), Convert.ToInt32(aRow["page"]), Convert.ToInt32(aRow["rows"].ToString()),
                "IssueDate", 1, "view_Tb_HSPR_CommunityInfo_filter", "InfoID");
            string strResult = JSONHelper.ToEasyUiGrid(ds);
            return strResult;
        }
        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string Save(DataTable Data)
        {
            DataRow aRow = Data.Rows[0];
            string strResult = string.Empty;
            // An OpType other than "edit" or "insert" leaves strResult empty.
            if (aRow["OpType"] != null)
            {
                switch (aRow["OpType"].ToString())
                {
                    case "edit":
                        strResult = Edit(Data);
                        break;
                    case "insert":
                        strResult = Insert(Data);
                        break;
                }
            }
            return strResult;
        }
        /// <summary>
        /// 编辑
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string Edit(DataTable Data)
        {

            DataRow aRow = Data.Rows[0];
            TbHSPRCommunityInfo aModel = new TbHSPRCommunityInfo();
            // The model's fields come from the row's columns through BaseModel.ToModel. It is
            // passed by ref, so the update call may replace the instance.
            aModel = BaseModel<TbHSPRCommunityInfo>.ToModel(aRow);
            try
            {
                VelneRo velneRo = new VelneRo(Bp.LoginSQLConnStr);
                velneRo.HSPR_CommunityInfo_Update(ref aModel);

                return "true";
            }
            catch (Exception ex)
            {

                return "false:保存信息失败";
            }
        }
        /// <summary>
        /// 新增
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string Insert(DataTable Data)
        {
            DataRow aRow = Data.Rows[0];
            TbHSPRCommunityInfo aModel = new TbHSPRCommunityInfo();
            aModel = BaseModel<TbHSPRCommunityInfo>.ToModel(aRow);
            try
            {
                VelneRo velneRo = new VelneRo(Bp.LoginSQLConnStr);
                velneRo.HSPR_CommunityInfo_Insert(ref aModel);

                return "true";
            }
            catch (Exception ex)
            {

                return "false:新增信息失败";
            }
        }
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string Del(DataTable Data)
        {
            DataRow aRow = Data.Rows[0];
            VelneRo velneRo = new VelneRo(Bp.LoginSQLConnStr);
            // "true" is returned whenever the delete call does not throw. An exception is not
            // caught here and reaches the caller.
            velneRo.HSPR_CommunityInfo_Delete(aRow["InfoID"].ToString());

            return "true";
        }
        /// <summary>
        /// 审核或回收物业信息
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string IsAudit(DataTable Data)
        {
            DataRow aRow = Data.Rows[0];
            VelneRo velneRo = new VelneRo(Bp.LoginSQLConnStr);
            // Only InfoID is passed to the Shield call, so this method does not itself choose
            // between auditing and recalling.
            velneRo.HSPR_CommunityInfo_Shield(aRow["InfoID"].ToString());

            return "true";
        }

        #endregion
    }
}
