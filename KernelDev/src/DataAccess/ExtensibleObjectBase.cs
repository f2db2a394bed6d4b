/*
 * Keeps an entity's fields as text in a dictionary keyed by name, and takes part in runtime
 * serialization through ISerializable. GetObjectData writes each entry under its name. The
 * serialization constructor reads every entry back through ToString, so values round-trip as
 * strings.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace KernelDev.DataAccess
{
    /// <summary>
    /// 表实体基类：每个字段以名称保存为文本，可序列化。
    /// </summary>
    [Serializable]
    public class ExtensibleObjectBase : ISerializable
    {
        /// <summary>
        /// Keys ignore case, so SetValue("Name", …) and GetValue("NAME") reach the same entry.
        /// </summary>
        private readonly Dictionary<string, string> mValues = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        public ExtensibleObjectBase()
        {
        }

        public ExtensibleObjectBase(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        /// <summary>取字段值；未设置时为null</summary>
        public string GetValue(string name)
        {
            string v;
            return mValues.TryGetValue(name, out v) ? v : null;
        }

        public void SetValue(string name, string value)
        {
            mValues[name] = value;
        }

        public void SetValue(string name, object value)
        {
            // Non-string values are stored via ToString, so dates and decimals take the current
            // culture's format.
            mValues[name] = value == null ? null : value.ToString();
        }

        public void Deserialize(SerializationInfo info, StreamingContext context)
        {
            foreach (SerializationEntry e in info)
                mValues[e.Name] = e.Value == null ? null : e.Value.ToString();
        }

        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            foreach (KeyValuePair<string, string> kv in mValues)
                info.AddValue(kv.Key, kv.Value);
        }
    }
}
