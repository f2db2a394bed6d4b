using System;
using System.Data;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.TELTEVIA
{
    // generated-entity (kd)
    [Serializable]
    public class TbTELTEVIAWaivAdjunct : TbHSPRWaivAdjunct
    {
        public TbTELTEVIAWaivAdjunct()
        {
        }

        public TbTELTEVIAWaivAdjunct(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }
    }
}
