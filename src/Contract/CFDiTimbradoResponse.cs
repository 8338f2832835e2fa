using System.Runtime.Serialization;

namespace LansaNix.Framework.CFDi.Business.Entity.Contract
{
    /// <summary>
    /// Respuesta exitosa del timbrado de una factura
    /// </summary>
    [DataContract]
    public class CFDiTimbradoResponse : OperationResult
    {
    }
}
