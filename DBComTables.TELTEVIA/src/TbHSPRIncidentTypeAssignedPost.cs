/*
 * Exposes one record as typed properties over string values held by the ExtensibleObjectBase base
 * class: each getter reads its key with GetValue and converts the text, and each setter turns the
 * value into a string for SetValue. A null or empty string reads back as Guid.Empty, 0 or null, so
 * a stored zero and an absent value look the same to callers.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.TELTEVIA
{
    [Serializable]
    public class TbHSPRIncidentTypeAssignedPost : ExtensibleObjectBase
    {
        public TbHSPRIncidentTypeAssignedPost()
        {
        }

        /// <summary>
        /// Serialization constructor: it sets nothing itself and leaves restoring the record to the
        /// base Deserialize.
        /// </summary>
        public TbHSPRIncidentTypeAssignedPost(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public Guid CorpTypeAssignPostID
        {
            // Any non-empty text must be a parseable Guid string, or new Guid throws
            // FormatException; the setter writes Guid.ToString's hyphenated 36-character form,
            // which this getter parses back unchanged.
            get { if (GetValue("CorpTypeAssignPostID") != null && GetValue("CorpTypeAssignPostID") != "") return new Guid(GetValue("CorpTypeAssignPostID")); else return Guid.Empty; }
            set { SetValue("CorpTypeAssignPostID", value.ToString()); }
        }

        public long CorpTypeID
        {
            get { if (GetValue("CorpTypeID") != null && GetValue("CorpTypeID") != "") return Convert.ToInt64(GetValue("CorpTypeID")); else return 0; }
            set { SetValue("CorpTypeID", value.ToString()); }
        }

        public string RoleCode
        {
            get { if (GetValue("RoleCode") != null && GetValue("RoleCode") != "") return GetValue("RoleCode"); else return null; }
            set { SetValue("RoleCode", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
