using System.Runtime.Serialization;

namespace LansaNix.Framework.CFDi.Business.Entity.Contract
{
    /// <summary>
    /// Respuesta de error de cualquier operación
    /// </summary>
    [DataContract]
    public class ErrorResponse : OperationResult
    {
        /// <summary>
        /// Código del error
        /// </summary>
        [DataMember]
        public string ErrorID { get; set; }

        /// <summary>
        /// Descripción del error
        /// </summary>
        [DataMember]
        public string Mensaje { get; set; }
    }
}
