/*
 * Handles the payment-type maintenance requests that Operate receives as an operation name plus a
 * one-row DataTable. It resolves a branch ID and connection string into fields, then lists,
 * deletes by IID, or inserts through BusinessRule.VelneRo. Adding reads the DsignSeq and DsignName
 * columns, while the List filter reads DsignCode and DsignName. List only sees the branch and
 * connection set by the Operate call that dispatched it.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Text;

namespace Libraries
{
    public class RALLETORDsign : PubInfo
    {
        /// <summary>
        /// Provides the login branch, corporation and organisation code, and the main connection
        /// string.
        /// </summary>
        private BasePage Bp = new BasePage();//本地化头文件的类
        private string ContionString = "";//数据库连接字符串
        /// <summary>
        /// Assigned on each Operate call before dispatch and read by List; it is 0 only if neither
        /// the posted nor the login branch is nonzero.
        /// </summary>
        private int CommID = 0;//分公司ID
        /// <summary>
        /// 业务操作
        /// </summary>
        /// <param name="OpType">请求的操作类型</param>
        /// <param name="Data">新的数据表</param>
        /// <returns>返回的json字符串</returns>
        public override string Operate(string OpType, DataTable Data)
        {
            string Result = "";//返回数据
            EasyUiTree booktree = new EasyUiTree();
            DataSet ds = new DataSet();
            // The first row carries every input, so an empty table throws here.
            DataRow dr = Data.Rows[0];
            System.Text.StringBuilder Sqlstr = new StringBuilder();

            //业务数据
            string CommIDs = "";//分公司CommID
            if (Data.Columns.Contains("CommID"))
            {
                CommIDs = dr["CommID"].ToString();//这里需要强制转换
            }
            CommID = AppGlobal.StrToInt(CommIDs);//类型
            // A posted CommID that parses to 0 falls back to the login branch; for example, a
            // missing column with LoginCommID "4" gives 4.
            if (CommID == 0)
            {
                CommID = AppGlobal.StrToInt(Bp.LoginCommID);//这里需要强制转换
            }
            ContionString = Bp.ContionString_Burst_Charge_Main;
            // Any nonzero branch ID, even a negative one, selects the branch connection from Burst
            // instead of the main one.
            if (CommID != 0)
            {
                ContionString = Libraries.核心.Burst.GetCommBurstConnectonStr(CommID.ToString(), Bp.LoginCorpID);
            }

            //关键字
            string IIDs = "";//ID编号
            if (Data.Columns.Contains("IID"))
            {
                IIDs = dr["IID"].ToString();//这里需要强制转换
            }
            long IID = AppGlobal.StrToLong(IIDs);//类型

            // Case-sensitive dispatch; any other OpType returns "".
            switch (OpType)
            {
                case "List":
                    Result = List(Data);
                    break;
                case "delete":
                    // Only a positive IID reaches the delete. An exception thrown by it is not
                    // turned into a "false" reply.
                    if (IID > 0)
                    {
                        new BusinessRule.VelneRo(ContionString).RALLETORVoucher_Dsign_Delete(IID);
                        Result = "true|删除成功";
                    }
                    else
                    {
                        Result = "false|没有要删除的数据!";
                    }
                    break;
                //添加信息
                case "add":
                    // Any exception while reading the values or inserting becomes the plain reply
                    // "false".
                    try
                    {
                        string OrgCode = Bp.LoginOrganCorp;//机构编码
                        //业务数据
                        string DsignSeq = "";//款项类型编码
                        if (Data.Columns.Contains("DsignSeq"))
                        {
                            DsignSeq = dr["DsignSeq"].ToString();//这里需要强制转换
                        }
                        string DsignName = "";//款项类型名
                        if (Data.Columns.Contains("DsignName"))
                        {
                            DsignName = dr["DsignName"].ToString();//这里需要强制转换
                        }
                        // The code value passed here comes from the DsignSeq column; IID may be 0,
                        // and OrgCode comes from the login.
                        new BusinessRule.VelneRo(ContionString).RALLETORVoucher_Dsign_Insert(IID, OrgCode, CommID, DsignSeq, DsignName);

                        Result = "true";
                    }
                    catch
                    {
                        Result = "false";
                    }
                    break;
            }

            return Result;
        }
        /// <summary>
        /// 列表数据
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string List(DataTable Data)
        {
            int pageCount, recordCount;
            // This row also needs numeric page and rows columns for the paging call.
            DataRow dr = Data.Rows[0];
            //取表单提交过来的参数
            string DsignCode = "";//款项类型编码
            if (Data.Columns.Contains("DsignCode"))
            {
                DsignCode = dr["DsignCode"].ToString();//这里需要强制转换
            }
            string DsignName = "";//款项类型名
            if (Data.Columns.Contains("DsignName"))
            {
                DsignName = dr["DsignName"].ToString();//这里需要强制转换
            }
            //############ 获取列表数据

            string Sqlstr = " ";
            string OrgCode = Bp.LoginOrganCorp;
            int cID = CommID;
            // For example, cID 2 with OrgCode D7 gives " and isnull(CommID,0) = 2 and
            // isnull(OrganCode,'') = 'D7' ".
            if (cID > 0)
            {
                Sqlstr = Sqlstr + " and isnull(CommID,0) = " + cID.ToString() + " and isnull(OrganCode,'') = '" + OrgCode + "' ";
            }
            else
            {
                // A zero or negative cID keeps only rows with CommID exactly 0, so NULLs are
                // excluded.
                Sqlstr = Sqlstr + " and CommID = 0 and isnull(OrganCode,'') = '" + OrgCode + "' ";
            }
            if (DsignCode.ToString().Trim() != "")
            {
                // Whitespace-only terms are ignored. Others are trimmed, passed through
                // ToWildcard, have their single quotes doubled, and are wrapped in % so they match
                // anywhere in the value.
                Sqlstr = Sqlstr + " And DsignCode like '%" + AppGlobal.ToWildcard(DsignCode.ToString().Trim()).Replace("'", "''") + "%'";
            }
            if (DsignName.ToString().Trim() != "")
            {
                Sqlstr = Sqlstr + " And DsignName like '%" + AppGlobal.ToWildcard(DsignName.ToString().Trim()).Replace("'", "''") + "%'";
            }
            // GetList gets the "and"-led clauses, the page number and the page size, reading from
            // view_RALLETORVoucher_Dsign_Filter with IID in both column arguments. A page or rows
            // value that is absent or non-numeric throws.
            DataSet ds = Libraries.BaseGetData.GetList(ContionString, out pageCount, out recordCount, Sqlstr.ToString(), Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "IID", 0, "view_RALLETORVoucher_Dsign_Filter", "IID");
            // The page is converted into the grid JSON that List hands back.
            string json = Libraries.JSONHelper.ToEasyUiGrid(ds);

            return json;
        }
    }
}
