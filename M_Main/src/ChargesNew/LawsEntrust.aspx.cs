/*
 * Holds one project record: a numeric IID that starts at 0, and string CommID and ProjId that stay
 * null until assigned.
 */
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;


using Libraries;


using System.Security.Cryptography;


using System.Data.SqlTypes;
using System.Drawing.Imaging;
using System.Web.Configuration;

using System.Transactions;
using Aspose.Cells;
using BusinessRule;

using DBComTables.Sys;

namespace M_Main.ChargesNew
{
    public class Tb_ErpRKCore_Project
    {
        public int IID = 0;
        public string CommID;
        public string ProjId;

        /// <summary>
        /// The empty constructor keeps those defaults.
        /// </summary>
        public Tb_ErpRKCore_Project()
        {

        }
    }
}
