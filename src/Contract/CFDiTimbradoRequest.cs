using System.Runtime.Serialization;

namespace LansaNix.Framework.CFDi.Business.Entity.Contract
{
    /// <summary>
    /// Solicitud de timbrado de una factura
    /// </summary>
    [DataContract]
    public class CFDiTimbradoRequest
    {
    }
}
