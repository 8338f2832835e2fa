using System.Runtime.Serialization;

namespace LansaNix.Framework.CFDi.Business.Entity.Contract
{
    /// <summary>
    /// Respuesta de cancelación, versión impresa y reenvío
    /// </summary>
    [DataContract]
    public class CFDiExtraResponse : OperationResult
    {
        /// <summary>
        /// Texto o archivo en base64 que devuelve la operación
        /// </summary>
        [DataMember]
        public string Data { get; set; }

        /// <summary>
        /// Indica si la operación tuvo éxito
        /// </summary>
        [DataMember]
        public bool EstatusOperacion { get; set; }
    }
}
