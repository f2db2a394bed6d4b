using System;
using System.Data;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Charges
{
    // generated-entity (kd)
    [Serializable]
    public class TbTELTEVIAWaiversFee : TbHSPRWaiversFee
    {
        public TbTELTEVIAWaiversFee()
        {
        }

        public TbTELTEVIAWaiversFee(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }
    }
}
