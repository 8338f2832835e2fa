using System.Runtime.Serialization;

namespace LansaNix.Framework.CFDi.Business.Entity.Contract
{
    /// <summary>
    /// Base de todos los resultados del servicio
    /// </summary>
    [DataContract]
    [KnownType(typeof(ErrorResponse))]
    [KnownType(typeof(CFDiExtraResponse))]
    [KnownType(typeof(CFDiResponse))]
    [KnownType(typeof(CFDiTimbradoResponse))]
    [KnownType(typeof(CFDiCancelacionResponse))]
    [KnownType(typeof(ActivationResponse))]
    public class OperationResult
    {
    }
}
