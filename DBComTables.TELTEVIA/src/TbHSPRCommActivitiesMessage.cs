/*
 * Carries MsgCode and SQLEx as text in the inherited key-value store. Each getter returns null
 * when the stored value is missing or empty.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.TELTEVIA
{
    [Serializable]
    public class TbHSPRCommActivitiesMessage : ExtensibleObjectBase
    {
        public TbHSPRCommActivitiesMessage()
        {
        }

        /// <summary>
        /// Serialization entry point, where the inherited Deserialize restores the stored values.
        /// </summary>
        public TbHSPRCommActivitiesMessage(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public string MsgCode
        {
            get { if (GetValue("MsgCode") != null && GetValue("MsgCode") != "") return GetValue("MsgCode"); else return null; }
            set { SetValue("MsgCode", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
