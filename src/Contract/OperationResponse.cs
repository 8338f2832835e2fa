using System.Runtime.Serialization;

namespace LansaNix.Framework.CFDi.Business.Entity.Contract
{
    /// <summary>
    /// Respuesta del servicio a una solicitud
    /// </summary>
    [DataContract]
    public class OperationResponse
    {
        /// <summary>
        /// Resultado de la operación: ErrorResponse o el tipo de éxito de la acción
        /// </summary>
        [DataMember]
        public OperationResult Result { get; set; }
    }
}
