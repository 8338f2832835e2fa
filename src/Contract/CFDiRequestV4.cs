using System.Runtime.Serialization;

namespace LansaNix.Framework.CFDi.Business.Entity.Contract
{
    /// <summary>
    /// Solicitud de prefactura, versión 4
    /// </summary>
    [DataContract]
    public class CFDiRequestV4
    {
    }
}
