/*
 * Declares one part of a partial class derived from PubInfo, holding paging counters, a BasePage
 * created with each instance, and the connection string for the current project.
 */
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Security.Cryptography;
using Common;
using Model;
using System.Security.Cryptography.X509Certificates;
using System.Transactions;
using System.Linq.Expressions;
using ELBELIA.DBUtility;
using System.Web.Configuration;
using Newtonsoft.Json;
using System.Net.Sockets;
using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib.GZip;
using ICSharpCode.SharpZipLib.Tar;
using UnionPayService;

namespace Libraries
{
    public partial class CpComPatrols : PubInfo
    {
        /// <summary>
        /// Starts at zero, the default for an int field, until other code in the class assigns it.
        /// </summary>
        private int PageCount; //总页数
        /// <summary>
        /// Also starts at zero until assigned.
        /// </summary>
        private int Counts; //数据总数
        /// <summary>
        /// 登录信息（分库连接）
        /// </summary>
        private BasePage bp = new BasePage();
        /// <summary>
        /// 当前项目的分库连接
        /// </summary>
        private string SQLConnStr;

    }
}
