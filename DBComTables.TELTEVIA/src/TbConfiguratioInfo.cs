/*
 * Holds one record as named text entries, reading and writing each through the inherited GetValue
 * and SetValue under a key equal to its property name. Every value lives as a string in the base
 * object, numeric ones included, which are converted on each read and write. String getters turn a
 * missing or empty entry into null, and int getters turn it into 0, so callers never see an empty
 * string. Setters store whatever they are given without checks. A second constructor rebuilds an
 * instance from serialization data.
 */
using System;
using System.Web;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Runtime.Serialization;

namespace DBComTables.TELTEVIA
{
    /// <summary>
    /// The attribute makes the type eligible for runtime serialization. The stored values
    /// themselves are restored by the constructor below, not by field copying in this class.
    /// </summary>
    [Serializable]
    public class TbConfiguratioInfo : KernelDev.DataAccess.ExtensibleObjectBase
    {
        /// <summary>
        /// Starts with no entries, so every string property reads null and every int property reads
        /// 0 until it is set.
        /// </summary>
        public TbConfiguratioInfo()
        {
        }

        /// <summary>
        /// 从序列化信息中加载对象（一般用于PRC调用过程，对象无法直接在端到端之间传输时）
        /// </summary>
        /// <param name="info">序列化信息</param>
        /// <param name="context">文本信息描述</param>
        public TbConfiguratioInfo(SerializationInfo info, StreamingContext context)
        {
            // Passes the whole serialization payload to the inherited Deserialize, which is
            // expected to refill the named entries that the properties below read back.
            Deserialize(info, context);
        }

        /// <summary>
        /// Sets the pattern repeated by the string properties: GetValue is called up to three times
        /// per read, once for the null check, once for the empty check and once for the result.
        /// </summary>
        public string IID
        {
            get
            {
                // Null and "" are folded together, so after IID = "" a read returns null. A value
                // of only spaces, such as " ", is returned unchanged.
                if (GetValue("IID") != null && GetValue("IID") != "")
                    return GetValue("IID");
                else
                    return null;
            }
            // Stores the value as given. Assigning null or "" both read back as null.
            set { SetValue("IID", value); }
        }

        public string AreaName
        {
            get
            {
                if (GetValue("AreaName") != null && GetValue("AreaName") != "")
                    return GetValue("AreaName");
                else
                    return null;
            }
            set { SetValue("AreaName", value); }
        }
        public string EntryName
        {
            get
            {
                if (GetValue("EntryName") != null && GetValue("EntryName") != "")
                    return GetValue("EntryName");
                else
                    return null;
            }
            set { SetValue("EntryName", value); }
        }

        public string CorporateName
        {
            get
            {
                if (GetValue("CorporateName") != null && GetValue("CorporateName") != "")
                    return GetValue("CorporateName");
                else
                    return null;
            }
            set { SetValue("CorporateName", value); }
        }


        public string HouseNo
        {
            get
            {
                if (GetValue("HouseNo") != null && GetValue("HouseNo") != "")
                    return GetValue("HouseNo");
                else
                    return null;
            }
            set { SetValue("HouseNo", value); }
        }

        public string DepartmentName
        {
            get
            {
                if (GetValue("DepartmentName") != null && GetValue("DepartmentName") != "")
                    return GetValue("DepartmentName");
                else
                    return null;
            }
            set { SetValue("DepartmentName", value); }
        }

        public string Title
        {
            get
            {
                // Title follows the same null-for-empty rule as the fields above.
                if (GetValue("Title") != null && GetValue("Title") != "") //标题
                    return GetValue("Title");
                else
                    return null;
            }
            set { SetValue("Title", value); }
        }

        public string CustomerName
        {
            get
            {
                if (GetValue("CustomerName") != null && GetValue("CustomerName") != "")
                    return GetValue("CustomerName");
                else
                    return null;
            }
            set { SetValue("CustomerName", value); }
        }

        public string IdentificationNumber
        {
            get
            {
                if (GetValue("IdentificationNumber") != null && GetValue("IdentificationNumber") != "") //身份证号码
                    return GetValue("IdentificationNumber");
                else
                    return null;
            }
            set { SetValue("IdentificationNumber", value); }
        }

        public string Sex
        {
            get
            {
                if (GetValue("Sex") != null && GetValue("Sex") != "") //性别
                    return GetValue("Sex");
                else
                    return null;
            }
            set { SetValue("Sex", value); }
        }
        /// <summary>
        /// Age keeps its number as text, so it survives only as long as the stored string parses as
        /// an Int32.
        /// </summary>
        public int Age
        {
            get
            {
                // Convert.ToInt32 throws FormatException on text such as "abc" and
                // OverflowException on a value beyond the Int32 range. An absent entry reads as 0,
                // so a missing age cannot be told apart from an age of 0.
                if (GetValue("Age") != null && GetValue("Age") != "") //年龄
                    return Convert.ToInt32(GetValue("Age").ToString());
                else
                    return 0;
            }
            // For example, Age = 25 stores "25", which the getter parses back to 25.
            set { SetValue("Age", value.ToString()); }
        }

        public string ContactNumber
        {
            get
            {
                if (GetValue("ContactNumber") != null && GetValue("ContactNumber") != "") //联系电话
                    return GetValue("ContactNumber");
                else
                    return null;
            }
            set { SetValue("ContactNumber", value); }
        }


        public string CurrentAddress
        {
            get
            {
                if (GetValue("CurrentAddress") != null && GetValue("CurrentAddress") != "") //现居地址
                    return GetValue("CurrentAddress");
                else
                    return null;
            }
            set { SetValue("CurrentAddress", value); }
        }

        public string OnlineState
        {
            get
            {
                if (GetValue("OnlineState") != null && GetValue("OnlineState") != "")
                    return GetValue("OnlineState");
                else
                    return null;
            }
            set { SetValue("OnlineState", value); }
        }
        /// <summary>
        /// The time is kept as raw text with no date parsing, so its format is whatever the caller
        /// stored.
        /// </summary>
        public string RegistrationTime
        {
            get
            {
                if (GetValue("RegistrationTime") != null && GetValue("RegistrationTime") != "")
                    return GetValue("RegistrationTime");
                else
                    return null;
            }
            set { SetValue("RegistrationTime", value); }
        }
        public string Remarks
        {
            get
            {
                if (GetValue("Remarks") != null && GetValue("Remarks") != "")
                    return GetValue("Remarks");
                else
                    return null;
            }
            set { SetValue("Remarks", value); }
        }
        public string Details
        {
            get
            {
                if (GetValue("Details") != null && GetValue("Details") != "")
                    return GetValue("Details");
                else
                    return null;
            }
            set { SetValue("Details", value); }
        }
        public string OrganCode
        {
            get
            {
                if (GetValue("OrganCode") != null && GetValue("OrganCode") != "")
                    return GetValue("OrganCode");
                else
                    return null;
            }
            set { SetValue("OrganCode", value); }
        }

        /// <summary>
        /// Uses the same text-backed int scheme as Age. An unset CommID reads as 0.
        /// </summary>
        public int CommID
        {
            get
            {
                if (GetValue("CommID") != null && GetValue("CommID") != "")
                    return Convert.ToInt32(GetValue("CommID").ToString());
                else
                    return 0;
            }
            set { SetValue("CommID", value.ToString()); }
        }
        /// <summary>
        /// The flag is an int stored as text. An absent entry reads as 0, the same as an explicit
        /// 0, and any other number is returned as stored.
        /// </summary>
        public int IsDelete
        {
            get
            {
                if (GetValue("IsDelete") != null && GetValue("IsDelete") != "") //判断删除状态
                    return Convert.ToInt32(GetValue("IsDelete").ToString());
                else
                    return 0;
            }
            set { SetValue("IsDelete", value.ToString()); }
        }

        /// <summary>
        /// Like RegistrationTime, this is stored and returned as an unparsed string.
        /// </summary>
        public string AddTime
        {
            get
            {
                if (GetValue("AddTime") != null && GetValue("AddTime") != "") //数据的新增时间，以区分数据的新旧程度
                    return GetValue("AddTime");
                else
                    return null;
            }
            set { SetValue("AddTime", value); }
        }
        /// <summary>
        /// Unlike the other string properties, this getter trims before testing for empty.
        /// </summary>
        public string SQLEx
        {
            get
            {
                // A value of only whitespace, such as "   ", reads as null here. A non-blank value
                // is returned untrimmed, so " a " comes back with its spaces.
                if (GetValue("SQLEx") != null && GetValue("SQLEx").Trim() != "")
                    return GetValue("SQLEx");
                else
                    return null;
            }
            // The setter does no trimming, so a blank string is still stored and only the getter
            // hides it.
            set { SetValue("SQLEx", value); }
        }
    }
}
