/*
 * Handles add, update, delete and paged search requests for paper records, reading every request
 * value from the first row of the passed DataTable. Add and update build a TbCommonPaper from that
 * row, stamp it with the logged-in department and user, and write it through VelneRo. Attachment
 * descriptions sent as JSON in FileURL are then written by SaveAdjunct, which replaces all
 * attachments of type "1004" for the record. Search builds a TypeCode and Title filter and pages
 * the view_Common_Paper_Filter view into EasyUI grid JSON. Write operations answer "true" or
 * "false" as text, and an unrecognised OpType yields an empty string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using Newtonsoft.Json;
using DBComTables.Common;
using BusinessRule;
using System.Web.SessionState;
using System.Web.Script.Serialization;

namespace Libraries
{
    public class PaperBrowse : PubInfo
    {
        /// <summary>
        /// Data must hold at least one row, because Data.Rows[0] throws on an empty table before
        /// OpType is looked at. Only the write branches catch exceptions, so a search failure, such
        /// as a missing page or rows column, reaches the caller.
        /// </summary>
        public override string Operate(string OpType, DataTable Data)
        {
            string txt = "";
            EasyUiTree easyItem = new EasyUiTree();
            DataSet easyNdItem = new DataSet();

            DataRow easyrow = Data.Rows[0];

            StringBuilder strWhere = new StringBuilder();//where条件

            int pages, records;

            string iid = "";
            string title = "";

            if (Data.Columns.Contains("IID"))
            {
                iid = easyrow["IID"].ToString();                
            }

            if (Data.Columns.Contains("Title"))
            {
                title = easyrow["Title"].ToString();
            }

            List<UpLoadFileInfo> fileUrl = new List<UpLoadFileInfo>();
            string FilePath = AppGlobal.RoomFilePath + DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString().Trim().PadLeft(2, '0') + "\\";
            if (Data.Columns.Contains("FileURL"))
            {
                string oldAdjunct = easyrow["FileURL"].ToString();
                if (oldAdjunct != "")
                {
                    // Drops the first character and wraps the rest in brackets so the text parses
                    // as a JSON array; for example 'x{"a":1}' becomes '[{"a":1}]'.
                    oldAdjunct = "[" + oldAdjunct.Substring(1, oldAdjunct.Length - 1) + "]"; //去掉第一个[
                    JavaScriptSerializer TheO = new JavaScriptSerializer();
                    fileUrl = TheO.Deserialize<List<UpLoadFileInfo>>(oldAdjunct);
                    fileUrl.ForEach(i =>
                    {
                        i.FilPath = i.FilPath;
                    });
                }
            }

            TbCommonPaper t = new TbCommonPaper();
            // Only add and update fill t; for delete and search it stays an empty model.
            if (OpType == "add" || OpType == "update")
            {
                // ToModel fills the model from the row first, and the assignments below then
                // override department and user with the login values. TypeCode, Title, IssueDate
                // and xxgg must be columns of the row or these lines throw.
                t = DBComTables.Common.TbCommonPaper.ToModel(easyrow);
                t.DepCode = Bp.LoginDepCode;
                t.UserName = Bp.LoginUserName;
                t.TypeCode = easyrow["TypeCode"].ToString();
                t.Title = easyrow["Title"].ToString();                
                t.IssueDate = easyrow["IssueDate"].ToString();
                t.Content = easyrow["xxgg"].ToString();
            }

            switch (OpType)
            {
                case "add"://新增
                    #region
                    try
                    {
                        VelneRo busin = new VelneRo(Bp.LoginSQLConnStr);
                        // The insert takes t by ref and its IID is read back afterwards, so the
                        // attachments are keyed to the newly created record.
                        busin.Common_Paper_Base_Insert(ref t);
                        iid = t.IID.ToString();
                        // With no FileURL, fileUrl is empty and SaveAdjunct still runs its delete
                        // but inserts nothing.
                        SaveAdjunct(iid, fileUrl);
                        txt = "true";
                    }
                    catch
                    {
                        txt = "false";
                    }
                    #endregion
                    break;
                case "update"://更新
                    #region
                    try
                    {
                        VelneRo busin = new VelneRo(Bp.LoginSQLConnStr);
                        busin.Common_Paper_Base_Update(ref t);

                        // Attachments are replaced only when a non-empty FileURL arrives, so an
                        // update without it leaves the existing attachments as they are.
                        if (Data.Columns.Contains("FileURL"))
                        {
                            if (easyrow["FileURL"].ToString() != "")
                            {
                                SaveAdjunct(iid, fileUrl);
                            }
                        }

                        txt = "true";
                    }
                    catch
                    {
                        txt = "false";
                    }
                    #endregion
                    break;
                case "delete":
                    #region
                    try
                    {
                        VelneRo busin = new VelneRo(Bp.LoginSQLConnStr);
                        // iid comes from the IID column and is empty when that column is absent.
                        busin.Common_Paper_Base_Delete(AppGlobal.StrToLong(iid));                        
                        txt = "true";
                    }
                    catch
                    {
                        txt = "false";
                    }
                    #endregion
                    break;
                case "search":
                    #region 自定义sql实现查询

                    string nIID = Bp.LoginOrganCode;
                    if (nIID == "")
                        nIID = TypeRule.GardaLio.BlocCode;
                    // Each clause starts with " And " so clauses can be chained, and every value
                    // passes through AppGlobal.ChkStr before being placed inside quotes.
                    if (easyrow.Table.Columns.Contains("TypeCode") && easyrow["TypeCode"].ToString() != "")
                    {
                        strWhere.Append(" And TypeCode = '" + AppGlobal.ChkStr(easyrow["TypeCode"].ToString()) + "' ");
                    }
                    if (easyrow.Table.Columns.Contains("Title") && easyrow["Title"].ToString() != "")
                    {
                        // Percent signs on both sides make this a substring match on Title.
                        strWhere.Append(" And Title like '%" + AppGlobal.ChkStr(easyrow["Title"].ToString()) + "%'");
                    }


                    String strsql = "view_Common_Paper_Filter";
                    // The page and rows columns give the requested page number and page size;
                    // results are ordered by IssueDate and keyed by IID.
                    easyNdItem = BaseGetData.GetList(Bp.LoginSQLConnStr, out pages, out records, strWhere.ToString(), Convert.ToInt32(easyrow["page"]), Convert.ToInt32(easyrow["rows"].ToString()), "IssueDate", 1, strsql, "IID");
                    txt = JSONHelper.ToEasyUiGrid(easyNdItem);
                    #endregion
                    break;
            }

            return txt;
        }

        /// <summary>
        /// Deletes every existing type "1004" attachment of the record first and then inserts one
        /// TbCommonFilesAdjunct per list entry. Because of that order, an empty list clears the
        /// attachments and a repeated call does not duplicate rows.
        /// </summary>
        private void SaveAdjunct(string nIID, List<UpLoadFileInfo> listFile)
        {
            new VelneRo(Bp.LoginSQLConnStr).OAPublicWork_FilesAdjunct_DeleteFilter(AppGlobal.StrToInt(nIID), "1004");

            listFile.ForEach(i =>
            {
                TbCommonFilesAdjunct Tac = new TbCommonFilesAdjunct();
                Tac.IID = AppGlobal.StrToInt(nIID);
                Tac.TypeCode = "1004";
                Tac.AdjunctName = i.AdjunctName;
                Tac.UserFilesCode = Bp.LoginUserCode.ToString();
                Tac.FilPath = i.FilPath;
                // Keeps the extension with its dot: "report.pdf" gives dot 6 and Substring(6, 4)
                // yields ".pdf", while a name with no dot gets "".
                int dot = i.AdjunctName.LastIndexOf('.');
                Tac.FileExName = dot >= 0 ? i.AdjunctName.Substring(dot, i.AdjunctName.Length - dot) : "";
                new VelneRo(Bp.LoginSQLConnStr).Common_FilesAdjunct_Base_Insert(ref Tac);
            });
        }
    }
}
