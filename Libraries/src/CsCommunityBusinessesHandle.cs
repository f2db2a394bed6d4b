/*
 * Handles paged lookups and edits of TbHSPRCommunityBuss records and related orders and
 * businesses. Operate takes the first request row, or null when there is none, and dispatches on
 * OpType to handlers returning JSON or a status string. Save, read and delete go through VelneRo
 * on LoginSQLConnStr. The other handlers build a condition string of " and ..." clauses and run a
 * paged query on LoginSQLBussConnStr. Three of those builders first read the BussId values linked
 * to the login community and turn them into an IN or NOT IN filter. An OpType matching no case
 * returns an empty string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using ELBELIA.DBUtility;
using System.Data.SqlClient;
using System.Data.OleDb;
using Model;
using BusinessRule;
using DBComTables;
using DBComTables.TELTEVIA;
namespace Libraries
{
    //租售业主网
    public class CsCommunityBusinessesHandle : PubInfo
    {

        /// <summary>
        /// Every handler reads its connection string from this instance, and most also read
        /// BP.LoginCommID from it to scope their query or record.
        /// </summary>
        BasePage BP = new BasePage();

        #region  命令转换器
       /// <summary>
       /// 命令信息分派
       /// </summary>
       /// <param name="OpType">命令标识</param>
       /// <param name="Attribute">处理对象</param>
        public override string Operate(string OpType, DataTable Attribute)
        {
            string strRe = "";
            DataSet ds = new DataSet();

            // Row is null when the table is empty, yet every handler below dereferences Row or
            // Row.Table, so callers must send at least one row.
            DataRow Row = Attribute.Rows.Count > 0 ? Attribute.Rows[0] : null;//指定行，为0时默认第一行
            switch (OpType)
            {
                case "GetCommunityBusinessesBrowse": //(租售网) =》业主网浏览数据信息
                    strRe = GetCommunityBusinessesBrowse(Row);
                    break;
                case "SaveCommunityBusinessesBrowse": //保存
                    strRe = SaveCommunityBusinessesBrowse(Row);
                    break;
                case "selCommunityBusinessesBrowse":  //查询
                    strRe = selCommunityBusinessesBrowse(Row);
                    break;
                case "delCommunityBusinessesBrowse": //删除
                    strRe = delCommunityBusinessesBrowse(Row);
                    break;
                case "CommunityBusinessesBrowseLm": //联盟关联添加弹窗
                    strRe = CommunityBusinessesBrowseLm(Row);
                    break;

                case "GetCommunityBusinessesBrowseOther": //(租售网) =》其他社区业主列表查询
                    strRe = GetCommunityBusinessesBrowseOther(Row);
                    break;
                case "GetCommunityBusinessesBrowseOtherforthis": //(租售网) =》本社区联盟查询
                    strRe = GetCommunityBusinessesBrowseOtherforthis(Row);
                    break;
                case "ChocieCommunityBuss": //本社区业主查询
                    strRe = ChocieCommunityBuss(Row);
                    break;
                
            }
            return strRe;

        }
        #endregion 

        #region 保存
        ///<summary>
        ///保存
        ///</summary>
         ///<param name="Row">DataRow</param>
        /// <returns></returns>
        private string SaveCommunityBusinessesBrowse(DataRow Row)
        {
            string strRe = "";

            TbHSPRCommunityBuss model = new DBComTables.TELTEVIA.TbHSPRCommunityBuss();
            // FillModel fills the model from the row first. The lines below then overwrite
            // CommBussID with Id and CommID with BP.LoginCommID, so a CommID sent in the row is
            // never the one saved.
            AppGlobal.FillModel(Row, model);

            // Nothing is written and "" is returned unless both the OpType and Id columns exist
            // and Id is non-empty. An insert therefore also needs an Id supplied by the caller.
            if (Row.Table.Columns.Contains("OpType") && Row.Table.Columns.Contains("Id") && (Row["Id"].ToString() != ""))
            {
                //租售网 =》 业主网浏览数据信息
                model.CommBussID = Row["Id"].ToString();
                model.CommID = AppGlobal.StrToLong(BP.LoginCommID);
                // Only the exact value edit updates; any other value, such as add or an empty
                // string, inserts. This OpType is a column of the row, not the dispatcher's OpType
                // argument.
                if (Row["OpType"].ToString() == "edit")
                {
                    #region 修改

                    new VelneRo(BP.LoginSQLConnStr).HSPR_CommunityBuss_Update(ref model);

                    strRe = "true";


                    #endregion
                }
                else//添加
                {
                    #region 添加
                    new VelneRo(BP.LoginSQLConnStr).HSPR_CommunityBuss_Insert(ref model);
                    strRe = "true";
                    #endregion
                }

            }

            return strRe;
        }
        #endregion

        #region 查询
        ///<summary>
        ///查询
        /// </summary>
        /// <returns></returns>
        private string selCommunityBusinessesBrowse(DataRow Row)
        {
            string strRe = "";
            TbHSPRCommunityBuss Data = new DBComTables.TELTEVIA.TbHSPRCommunityBuss();


            //租售网 业主网浏览数据信息
            if (Row.Table.Columns.Contains("Id") && (Row["Id"].ToString() != ""))
            {
                // When present, Id becomes the CommBussID filter on the model. Without it, the
                // model reaches HSPR_CommunityBuss_Filter with CommBussID left unset.
                Data.CommBussID = Row["Id"].ToString();
            }
            DataTable dt = new VelneRo(BP.LoginSQLConnStr).HSPR_CommunityBuss_Filter(ref Data);
            // No page or rows values are read here, so the whole filtered table is serialized.
            strRe = JSONHelper.FromDataTable(dt);

            return strRe;
        }
        #endregion

        #region  删除
        ///<summary>
        ///删除
        ///</summary>
        /// <returns></returns>
        private string delCommunityBusinessesBrowse(DataRow Row)
        {
            string strRe = "";
            // The method returns "" both after a delete and when it skips one, so the caller
            // cannot tell the two apart from the result.
            if (Row.Table.Columns.Contains("Id") && (Row["Id"].ToString() != ""))
            {
                //租售网 业主网浏览数据信息
                new VelneRo(BP.LoginSQLConnStr).HSPR_CommunityBuss_Delete(Row["Id"].ToString());
            }
            return strRe;
        }
        #endregion

        /// <summary>
        ///(租售网) =》 业主网浏览数据信息
        /// </summary>
        /// <returns></returns>

        private string GetCommunityBusinessesBrowse(DataRow Row)
        {
            int PageCount = 0, TotalCountAll = 0;
            //判断
            StringBuilder strSqlEx = new StringBuilder();
            // The login community is always the first condition. The optional filters follow, each
            // added only when its column exists and is non-empty.
            strSqlEx.Append(" and CommID = " + BP.LoginCommID);

            if (Row.Table.Columns.Contains("BussTypeName") && Row["BussTypeName"].ToString() != "")
            {
                // BussTypeName must match exactly, while BussName below is a contains match
                // through like '%...%'. For example, BussName ab matches xaby.
                strSqlEx.Append(" and BussTypeName='" + AppGlobal.ChkStr(Row["BussTypeName"].ToString()) + "'");
            }
            if (Row.Table.Columns.Contains("BussName") && Row["BussName"].ToString() != "")
            {
                strSqlEx.Append(" AND BussName like '%" + AppGlobal.ChkStr(Row["BussName"].ToString()) + "%'");
            }
            if (Row.Table.Columns.Contains("beginStartDate") && Row["beginStartDate"].ToString() != "")
            {
                // The four date bounds are inclusive and independent. Setting both beginStartDate
                // and endStartDate gives StartDate >= 'a' and StartDate <= 'b', while setting only
                // one leaves the range open on the other side.
                strSqlEx.Append(" and StartDate >= '" + AppGlobal.ChkStr(Row["beginStartDate"].ToString()) + "'");
            }

            if (Row.Table.Columns.Contains("endStartDate") && Row["endStartDate"].ToString() != "")
            {
                strSqlEx.Append(" and StartDate <= '" + AppGlobal.ChkStr(Row["endStartDate"].ToString()) + "'");
            }
            if (Row.Table.Columns.Contains("beginEndDate") && Row["beginEndDate"].ToString() != "")
            {
                strSqlEx.Append(" and EndDate >= '" + AppGlobal.ChkStr(Row["beginEndDate"].ToString()) + "'");
            }

            if (Row.Table.Columns.Contains("endEndDate") && Row["endEndDate"].ToString() != "")
            {
                strSqlEx.Append(" and EndDate <= '" + AppGlobal.ChkStr(Row["endEndDate"].ToString()) + "'");
            }


            // page and rows must be present and convertible by Convert.ToInt32, or this throws.
            // The JSON below is built from the table alone, through the overload that takes no
            // total count.
            DataTable dt11 = new VelneRo(BP.LoginSQLConnStr).HSPR_CommunityBuss_CutPage(out PageCount, out TotalCountAll,
                strSqlEx.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()));


            string Result111 = JSONHelper.DataTableToEasyUiJson(dt11);
            return Result111;
        }
        /// <summary>
        /// 联盟关联添加弹窗
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private string CommunityBusinessesBrowseLm(DataRow Row)
        {
            string result = "";
            int PageCount, TotalCountAll;
            // The condition comes from GetCommunityBusinessesBrowseLmSQL. The query runs on
            // LoginSQLBussConnStr, a different connection from the one that holds the
            // CommunityBuss links.
            string filterSql = GetCommunityBusinessesBrowseLmSQL(Row);
            DataTable dtBass = new VelneRo(BP.LoginSQLBussConnStr).HSPR_NTW_Order_CutPage(out PageCount, out TotalCountAll,
                 filterSql.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()));
            result = JSONHelper.DataTableToEasyUiJson(dtBass);
            return result;
        }

       
        /// <summary>
        /// 业主网浏览数据信息
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private string GetCommunityBusinessesBrowseLmSQL(DataRow Row)
        {

            StringBuilder strSqlEx = new StringBuilder();

            // Starts with two fixed conditions: the order must have one of the two listed
            // ProcessingStatus values and must belong to the login community.
            strSqlEx.Append(" AND (ProcessingStatus='已确认' OR ProcessingStatus='已收款') and CommID = " + AppGlobal.ChkStr(BP.LoginCommID));

            if (Row.Table.Columns.Contains("BussTypeName") && Row["BussTypeName"].ToString() != "")
            {
                strSqlEx.Append(" and BussTypeName='" + AppGlobal.ChkStr(Row["BussTypeName"].ToString()) + "'");
            }

            if (Row.Table.Columns.Contains("BussName") && Row["BussName"].ToString() != "")
            {
                strSqlEx.Append(" AND BussName like '%" + AppGlobal.ChkStr(Row["BussName"].ToString()) + "%'");
            }

            if (Row.Table.Columns.Contains("IssueDateStart") && Row["IssueDateStart"].ToString() != "")
            {
                strSqlEx.Append("  and IssueDate >= '" + AppGlobal.ChkStr(Row["IssueDateStart"].ToString()) + "'");
            }

            if (Row.Table.Columns.Contains("IssueDateEnd") && Row["IssueDateEnd"].ToString() != "")
            {
                strSqlEx.Append("  and IssueDate <= '" + AppGlobal.ChkStr(Row["IssueDateEnd"].ToString()) + "'");
            }

            if (Row.Table.Columns.Contains("CustID") && Row["CustID"].ToString() != "")
            {
                // CustID is converted to a number before it is appended, so it is written without
                // quotes.
                strSqlEx.Append("  and CustID= " + AppGlobal.StrToLong(Row["CustID"].ToString()).ToString());
            }

            //查询已绑定的联盟业主网ID
            TbHSPRCommunityBuss tbCommBuss = new DBComTables.TELTEVIA.TbHSPRCommunityBuss();
            // Loads the non-deleted links (IsDelete 0 or NULL) of the login community from the
            // LoginSQLConnStr database. Their BussId values then limit which orders the query on
            // the other connection returns.
            tbCommBuss.SQLEx = " and ISNULL(IsDelete,0)=0 " +
                              " and CommID=" + AppGlobal.ChkStr(BP.LoginCommID);
            DataTable bindingBussIdTable = new VelneRo(BP.LoginSQLConnStr).HSPR_CommunityBuss_Filter(ref tbCommBuss);
            string bindingBussIdList = "";

            // Joins the BussId values into a comma list. Rows with 5, 8 and 12 give 5,8,12, which
            // becomes the condition and BussId in (5,8,12).
            foreach (DataRow dr in bindingBussIdTable.Rows)
            {
                if (dr["BussId"].ToString() != null)
                {
                    if (bindingBussIdList != "")
                    {
                        bindingBussIdList += ",";
                    }
                    bindingBussIdList += dr["BussId"].ToString();
                }
            }
            if (bindingBussIdList != "")
            {
                strSqlEx.Append(" and BussId in (" + bindingBussIdList + ")");
            }
            else
            {
                // With no linked BussId, a single fixed id replaces the empty list, because in ()
                // with nothing inside is not valid SQL.
                strSqlEx.Append(" and BussId=9999");
            }

            return strSqlEx.ToString();

        }
        /// <summary>
        /// (租售网) =》其他社区业主列表查询
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private string GetCommunityBusinessesBrowseOther(DataRow Row)
        {
            string result = "";
            int PageCount, TotalCountAll;
            // Runs the same paged order query as CommunityBusinessesBrowseLm and differs only in
            // the condition built by GetCommunityBusinessesBrowseOtherSQL.
            string filterSql = GetCommunityBusinessesBrowseOtherSQL(Row);
            DataTable dtBass = new VelneRo(BP.LoginSQLBussConnStr).HSPR_NTW_Order_CutPage(out PageCount, out TotalCountAll,
                 filterSql.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()));
            result = JSONHelper.DataTableToEasyUiJson(dtBass);
            return result;
        }
        /// <summary>
        /// 业主网浏览数据信息
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private string GetCommunityBusinessesBrowseOtherSQL(DataRow Row)
        {

            StringBuilder strSqlEx = new StringBuilder();

            // The inverse of the Lm builder: it selects orders of communities other than the login
            // one, with the same status and optional filters.
            strSqlEx.Append("  AND (ProcessingStatus='已确认' OR ProcessingStatus='已收款') and CommID <> " + AppGlobal.ChkStr(BP.LoginCommID));

            if (Row.Table.Columns.Contains("BussTypeName") && Row["BussTypeName"].ToString() != "")
            {
                strSqlEx.Append(" and BussTypeName='" + AppGlobal.ChkStr(Row["BussTypeName"].ToString()) + "'");
            }

            if (Row.Table.Columns.Contains("BussName") && Row["BussName"].ToString() != "")
            {
                strSqlEx.Append(" AND BussName like '%" + AppGlobal.ChkStr(Row["BussName"].ToString()) + "%'");
            }

            if (Row.Table.Columns.Contains("IssueDateStart") && Row["IssueDateStart"].ToString() != "")
            {
                strSqlEx.Append("  and IssueDate >= '" + AppGlobal.ChkStr(Row["IssueDateStart"].ToString()) + "'");
            }

            if (Row.Table.Columns.Contains("IssueDateEnd") && Row["IssueDateEnd"].ToString() != "")
            {
                strSqlEx.Append("  and IssueDate <= '" + AppGlobal.ChkStr(Row["IssueDateEnd"].ToString()) + "'");
            }

            if (Row.Table.Columns.Contains("CustID") && Row["CustID"].ToString() != "")
            {
                strSqlEx.Append("  and CustID= " + AppGlobal.StrToLong(Row["CustID"].ToString()).ToString());
            }

            //查询已绑定的联盟业主网ID
            TbHSPRCommunityBuss tbCommBuss = new DBComTables.TELTEVIA.TbHSPRCommunityBuss();
            tbCommBuss.SQLEx = " and ISNULL(IsDelete,0)=0 " +
                              " and CommID=" + AppGlobal.ChkStr(BP.LoginCommID);
            DataTable bindingBussIdTable = new VelneRo(BP.LoginSQLConnStr).HSPR_CommunityBuss_Filter(ref tbCommBuss);
            string bindingBussIdList = "";

            foreach (DataRow dr in bindingBussIdTable.Rows)
            {
                if (dr["BussId"].ToString() != null)
                {
                    if (bindingBussIdList != "")
                    {
                        bindingBussIdList += ",";
                    }
                    bindingBussIdList += dr["BussId"].ToString();
                }
            }
            if (bindingBussIdList != "")
            {
                // Excludes BussId values already linked to the login community, so only unlinked
                // businesses are listed; linked ids 5 and 8 give and BussId NOT in (5,8).
                strSqlEx.Append(" and BussId NOT in (" + bindingBussIdList + ")");
            }
            else
            {
                // With nothing linked, 1=1 adds no restriction, so every order passing the earlier
                // conditions is returned.
                strSqlEx.Append(" and 1=1");
            }

            return strSqlEx.ToString();

        }

        /// <summary>
        /// 本社区联盟查询
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private string GetCommunityBusinessesBrowseOtherforthis(DataRow Row)
        {
            string result = "";
            int PageCount, TotalCountAll;
            // Runs the same paged order query on LoginSQLBussConnStr with the condition from
            // GetCommunityBusinessesBrowseOtherforthisSQL.
            string filterSql = GetCommunityBusinessesBrowseOtherforthisSQL(Row);
            DataTable dtBass = new VelneRo(BP.LoginSQLBussConnStr).HSPR_NTW_Order_CutPage(out PageCount, out TotalCountAll,
                 filterSql.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()));
            result = JSONHelper.DataTableToEasyUiJson(dtBass);
            return result;
        }
        /// <summary>
        /// 业主网浏览数据信息
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private string GetCommunityBusinessesBrowseOtherforthisSQL(DataRow Row)
        {

            StringBuilder strSqlEx = new StringBuilder();

            // Uses the same base conditions as the Lm builder but has no BussName filter. The
            // remaining optional filters and the linked-BussId restriction are built the same way.
            strSqlEx.Append("  AND (ProcessingStatus='已确认' OR ProcessingStatus='已收款') and CommID = " + AppGlobal.ChkStr(BP.LoginCommID));

            if (Row.Table.Columns.Contains("BussTypeName") && Row["BussTypeName"].ToString() != "")
            {
                strSqlEx.Append(" and BussTypeName='" + AppGlobal.ChkStr(Row["BussTypeName"].ToString()) + "'");
            }


            if (Row.Table.Columns.Contains("IssueDateStart") && Row["IssueDateStart"].ToString() != "")
            {
                strSqlEx.Append("  and IssueDate >= '" + AppGlobal.ChkStr(Row["IssueDateStart"].ToString()) + "'");
            }

            if (Row.Table.Columns.Contains("IssueDateEnd") && Row["IssueDateEnd"].ToString() != "")
            {
                strSqlEx.Append("  and IssueDate <= '" + AppGlobal.ChkStr(Row["IssueDateEnd"].ToString()) + "'");
            }

            if (Row.Table.Columns.Contains("CustID") && Row["CustID"].ToString() != "")
            {
                strSqlEx.Append("  and CustID= " + AppGlobal.StrToLong(Row["CustID"].ToString()).ToString());
            }

            //查询已绑定的联盟业主网ID
            //查询系统参数设置=>本社区同步编码
            DBComTables.Sys.TbHSPRCommunity tbCommunity = new DBComTables.Sys.TbHSPRCommunity();
            tbCommunity.SQLEx = " and CommID="+BP.LoginCommID;
            DataTable dtParam = new VelneRo(BP.LoginSQLConnStr).HSPR_Community_Base_Filter(ref tbCommunity);
            string synchCode="";
            if (dtParam.Rows.Count > 0)
            {
                synchCode = dtParam.Rows[0]["CommSynchCode"].ToString();
            }

            TbHSPRCommunityBuss tbCommBuss = new DBComTables.TELTEVIA.TbHSPRCommunityBuss();
            tbCommBuss.SQLEx = " and ISNULL(IsDelete,0)=0 " +
                              " and CommID=" + AppGlobal.ChkStr(BP.LoginCommID);
            // Uses the same link lookup as the Lm builder: the non-deleted CommunityBuss rows of
            // the login community supply the BussId list.
            DataTable bindingBussIdTable = new VelneRo(BP.LoginSQLConnStr).HSPR_CommunityBuss_Filter(ref tbCommBuss);
            string bindingBussIdList = "";

            foreach (DataRow dr in bindingBussIdTable.Rows)
            {
                if (dr["BussId"].ToString() != null)
                {
                    if (bindingBussIdList != "")
                    {
                        bindingBussIdList += ",";
                    }
                    bindingBussIdList += dr["BussId"].ToString();
                }
            }
            if (bindingBussIdList != "")
            {
                strSqlEx.Append(" and BussId in (" + bindingBussIdList + ")");
            }
            else
            {
                // Uses the same empty-list fallback as the Lm builder, so the condition never
                // contains an empty in ().
                strSqlEx.Append(" and BussId=9999");
            }

            return strSqlEx.ToString();

        }


        /// <summary>
        /// 本社区业主查询
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private string ChocieCommunityBuss(DataRow Row)
        {

            string dt = "";
            int PageCount = 0, TotalCountAll = 0;
            //判断
            StringBuilder strSqlEx = new StringBuilder();

            // Only BussName and IsRecommendName filter this query, and no community condition is
            // added. When neither column is given, the condition string is empty.
            if (Row.Table.Columns.Contains("BussName") && Row["BussName"].ToString() != "")
            {
                strSqlEx.Append(" And BussName like '%" + AppGlobal.ChkStr(Row["BussName"].ToString()) + "%'");
            }
            if (Row.Table.Columns.Contains("IsRecommendName") && Row["IsRecommendName"].ToString() != "")
            {
                strSqlEx.Append(" and IsRecommendName='" + AppGlobal.ChkStr(Row["IsRecommendName"].ToString()) + "'");
            }

            // Reads businesses through LoginSQLBussConnStr, with the same page and rows handling
            // as the other grid handlers.
            System.Data.DataTable result = new VelneRo(BP.LoginSQLBussConnStr).HSPR_NTW_Buss_CutPage(out PageCount, out TotalCountAll,
                strSqlEx.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()));

            // DataColumnCollection.Remove throws ArgumentException for a name the table lacks, so
            // every column named below must come back from HSPR_NTW_Buss_CutPage. If one is
            // dropped or renamed there, this handler fails. The removals limit the JSON to the
            // columns not listed here.
            result.Columns.Remove("Province");
            result.Columns.Remove("City");
            result.Columns.Remove("Borough");
            result.Columns.Remove("LoginCode");
            result.Columns.Remove("LoginPassWD");
            result.Columns.Remove("BussAddress");
            result.Columns.Remove("BussZipCode");
            result.Columns.Remove("BussLinkMan");
            result.Columns.Remove("BussMobileTel");
            result.Columns.Remove("BussWorkedTel");
            result.Columns.Remove("BussEmail");

            result.Columns.Remove("BussWebName");
            result.Columns.Remove("BussQQ");
            result.Columns.Remove("BussWeiXin");
            result.Columns.Remove("LogoImgUrl");
            result.Columns.Remove("MapImgUrl");
            result.Columns.Remove("SysDir");
            result.Columns.Remove("SysVersion");
            result.Columns.Remove("RegDate");
            result.Columns.Remove("IsDelete");
            result.Columns.Remove("BussSynchCode");
            result.Columns.Remove("SynchFlag");
            result.Columns.Remove("IsRecommend");
            result.Columns.Remove("RecommendIndex");
            result.Columns.Remove("RecommendTitle");
            result.Columns.Remove("RecommendContent");
            result.Columns.Remove("ImgLogo1");
            result.Columns.Remove("ImgLogo2");
            result.Columns.Remove("ImgLogo3");
            result.Columns.Remove("ImgLogo4");
            result.Columns.Remove("ImgLogo5");
            result.Columns.Remove("ImgLogo6");
            result.Columns.Remove("ImgLogo7");
            result.Columns.Remove("ImgLogo8");
            result.Columns.Remove("ImgLogo9");
            result.Columns.Remove("ImgLogo10");
            result.Columns.Remove("VisitCount");
            result.Columns.Remove("BussType");
            result.Columns.Remove("BussCorpName");
            result.Columns.Remove("LegalRepresent");
            result.Columns.Remove("LegalRepPaperCode");
            result.Columns.Remove("BussRegCode");
            result.Columns.Remove("BussOrgCode");
            result.Columns.Remove("TaxationCode");
            result.Columns.Remove("BussLicence");
            result.Columns.Remove("RegSmallTypeName");
            result.Columns.Remove("BussShortName");
            result.Columns.Remove("RegBigType");
            // Serializes the columns left after the removals, using the overload without a total
            // count.
            dt = JSONHelper.DataTableToEasyUiJson(result);
            return dt;
        }
    }
}
