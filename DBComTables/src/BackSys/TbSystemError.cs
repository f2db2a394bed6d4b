/*
 * Records one error entry, holding its code, time, URL, source, message and SQLEx as strings in
 * the inherited name-keyed store. No property parses its value, so no read throws FormatException
 * or OverflowException. An empty stored string comes back as null.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.BackSys
{
    [Serializable]
    public class TbSystemError : ExtensibleObjectBase
    {
        public TbSystemError()
        {
        }

        public TbSystemError(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        /// <summary>
        /// ErrorCode is text rather than a number, so codes with letters or leading zeros survive
        /// unchanged.
        /// </summary>
        public string ErrorCode
        {
            get { if (GetValue("ErrorCode") != null && GetValue("ErrorCode") != "") return GetValue("ErrorCode"); else return null; }
            set { SetValue("ErrorCode", value); }
        }

        /// <summary>
        /// ErrorTime is not parsed as a date; later reads return whatever text was set, except that
        /// "" becomes null.
        /// </summary>
        public string ErrorTime
        {
            get { if (GetValue("ErrorTime") != null && GetValue("ErrorTime") != "") return GetValue("ErrorTime"); else return null; }
            set { SetValue("ErrorTime", value); }
        }

        public string ErrorURL
        {
            get { if (GetValue("ErrorURL") != null && GetValue("ErrorURL") != "") return GetValue("ErrorURL"); else return null; }
            set { SetValue("ErrorURL", value); }
        }

        public string ErrorSource
        {
            get { if (GetValue("ErrorSource") != null && GetValue("ErrorSource") != "") return GetValue("ErrorSource"); else return null; }
            set { SetValue("ErrorSource", value); }
        }

        public string ErrorMessage
        {
            get { if (GetValue("ErrorMessage") != null && GetValue("ErrorMessage") != "") return GetValue("ErrorMessage"); else return null; }
            set { SetValue("ErrorMessage", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
