/*
 * Wraps one meter-box record as a serializable entity whose properties read and write named
 * entries through GetValue and SetValue on the base object, each property using its own name as
 * the key. Getters turn an absent or empty entry into a default value: "" for MeterBoxID, 0 for
 * CommID and null for the other strings. Callers can therefore test each property with a single
 * comparison. SQLEx holds free-form condition text rather than a column value.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.House
{
    [Serializable]
    public class TBHSPRMeterBox : ExtensibleObjectBase
    {
        public TBHSPRMeterBox()
        {
        }
        /// <summary>
        /// Rebuilds the object from serialized data by handing the stored entries to
        /// base.Deserialize, so the named entries exist before any property reads them.
        /// </summary>
        public TBHSPRMeterBox(SerializationInfo info, StreamingContext context)
        {
            //反序列化构造器  
            base.Deserialize(info, context);

        }
        /// <summary>
        /// 水表ID
        /// </summary>
        public string MeterBoxID
        {
            // Returns "" rather than null when the entry is null or "", unlike the other string
            // properties, so the result can be concatenated without a null check.
            get
            {
                if (GetValue("MeterBoxID") != null && GetValue("MeterBoxID") != "")
                {
                    return GetValue("MeterBoxID").ToString();
                }
                else
                {
                    return "";
                }
            }
            set
            {
                // Stores the text form of the value; a null value throws here because ToString is
                // called on it before SetValue runs.
                SetValue("MeterBoxID", value.ToString());
            }
        }

        public int CommID
        {
            get
            {
                // Null and "" both read as 0, so a stored 0 and a missing entry look the same to
                // callers.
                if (GetValue("CommID") != null && GetValue("CommID") != "")
                {
                    // The stored text must parse as a 32-bit integer: "12" gives 12, while "12a"
                    // or a number beyond Int32 range makes Convert.ToInt32 throw.
                    return Convert.ToInt32(GetValue("CommID").ToString());
                }
                else
                {
                    return 0;
                }
            }
            set
            {
                // The int is stored as decimal text, e.g. 7 becomes "7", which the getter parses
                // back.
                SetValue("CommID", value.ToString());
            }
        }

       /// <summary>
        /// 表号
       /// </summary>
        public string MeterBoxNum
        {
            get
            {
                // The same null-or-empty test appears in every string getter below, and GetValue
                // is called again for each comparison and for the return.
                if (GetValue("MeterBoxNum") != null && GetValue("MeterBoxNum") != "")
                {
                    return GetValue("MeterBoxNum");
                }
                else
                {
                    return null;
                }
            }
            set
            {
                SetValue("MeterBoxNum", value);
            }
        }


        /// <summary>
        /// 表名称
        /// </summary>
        public string MeterBoxName
        {
            get
            {
                if (GetValue("MeterBoxName") != null && GetValue("MeterBoxName") != "")
                {
                    return GetValue("MeterBoxName");
                }
                else
                {
                    return null;
                }
            }
            set
            {
                SetValue("MeterBoxName", value);
            }
        }

        /// <summary>
        /// 表地址
        /// </summary>
        public string MeterBoxAddress
        {
            get
            {
                if (GetValue("MeterBoxAddress") != null && GetValue("MeterBoxAddress") != "")
                {
                    return GetValue("MeterBoxAddress");
                }
                else
                {
                    return null;
                }
            }
            set
            {
                SetValue("MeterBoxAddress", value);
            }
        }

        /// <summary>
        /// 表类型（水、气、弱电、强电）
        /// </summary>
        public string MeterBoxType
        {
            get
            {
                if (GetValue("MeterBoxType") != null && GetValue("MeterBoxType") != "")
                {
                    return GetValue("MeterBoxType");
                }
                else
                {
                    return null;
                }
            }
            set
            {
                SetValue("MeterBoxType", value);
            }
        }


        /// <summary>
        /// 设备VPN通讯协议代码路径
        /// </summary>
        public string MeterBoxEQCodesPath
        {
            get
            {
                if (GetValue("MeterBoxEQCodesPath") != null && GetValue("MeterBoxEQCodesPath") != "")
                {
                    return GetValue("MeterBoxEQCodesPath");
                }
                else
                {
                    return null;
                }
            }
            set
            {
                SetValue("MeterBoxEQCodesPath", value);
            }
        }

      
        /// <summary>
        /// 逻辑删除（1已删除）
        /// </summary>
        public string IsDelete
        {
            get
            {
                // No conversion happens, so callers compare against the text form of the flag
                // rather than a number.
                if (GetValue("IsDelete") != null && GetValue("IsDelete") != "")
                {
                    return GetValue("IsDelete");
                }
                else
                {
                    return null;
                }
            }
            set
            {
                SetValue("IsDelete", value);
            }
        }

        /// <summary>
        /// 查询语句
        /// </summary>
        public string SQLEx
        {
            get
            {
                // Emptiness is judged after Trim, so an entry of only spaces reads as null. A
                // non-blank entry is still returned untrimmed, keeping a leading space such as the
                // one in " And x=1".
                if (GetValue("SQLEx") != null && GetValue("SQLEx").Trim() != "")
                {
                    return GetValue("SQLEx");
                }
                else
                {
                    return null;
                }
            }
            set
            {
                SetValue("SQLEx", value);
            }
        }
    }
}
