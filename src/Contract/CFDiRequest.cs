using System.Runtime.Serialization;

namespace LansaNix.Framework.CFDi.Business.Entity.Contract
{
    /// <summary>
    /// Solicitud de prefactura, versión 1
    /// </summary>
    [DataContract]
    public class CFDiRequest
    {
    }
}
