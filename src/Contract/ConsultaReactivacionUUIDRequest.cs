using System.Runtime.Serialization;

namespace LansaNix.Framework.CFDi.Business.Entity.Contract
{
    /// <summary>
    /// Solicitud de consulta de reactivación de un UUID
    /// </summary>
    [DataContract]
    public class ConsultaReactivacionUUIDRequest
    {
        /// <summary>
        /// UUID a consultar
        /// </summary>
        [DataMember]
        public string UUID { get; set; }
    }
}
