using System.Runtime.Serialization;

namespace LansaNix.Framework.CFDi.Business.Entity.Contract
{
    /// <summary>
    /// Respuesta exitosa de la activación de licencia y de la consulta de folios
    /// </summary>
    [DataContract]
    public class ActivationResponse : OperationResult
    {
    }
}
