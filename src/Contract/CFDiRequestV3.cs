using System.Runtime.Serialization;

namespace LansaNix.Framework.CFDi.Business.Entity.Contract
{
    /// <summary>
    /// Solicitud de prefactura, versión 3
    /// </summary>
    [DataContract]
    public class CFDiRequestV3
    {
    }
}
