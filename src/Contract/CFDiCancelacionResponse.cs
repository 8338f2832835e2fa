using System.Runtime.Serialization;

namespace LansaNix.Framework.CFDi.Business.Entity.Contract
{
    /// <summary>
    /// Respuesta exitosa de las operaciones de cancelación y consulta de UUID
    /// </summary>
    [DataContract]
    public class CFDiCancelacionResponse : OperationResult
    {
    }
}
