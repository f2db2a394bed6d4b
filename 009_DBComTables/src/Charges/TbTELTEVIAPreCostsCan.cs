using System;
using System.Data;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Charges
{
    // generated-entity (kd)
    [Serializable]
    public class TbTELTEVIAPreCostsCan : TbHSPRPreCostsCan
    {
        public TbTELTEVIAPreCostsCan()
        {
        }

        public TbTELTEVIAPreCostsCan(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }
    }
}
