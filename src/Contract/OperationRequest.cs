using System.Runtime.Serialization;

namespace LansaNix.Framework.CFDi.Business.Entity.Contract
{
    /// <summary>
    /// Solicitud que se envía al servicio: el encabezado indica cómo leer RequestData
    /// </summary>
    [DataContract]
    [KnownType(typeof(ActivationRequest))]
    [KnownType(typeof(CFDiRequest))]
    [KnownType(typeof(CFDiRequestV2))]
    [KnownType(typeof(CFDiRequestV3))]
    [KnownType(typeof(CFDiRequestV4))]
    [KnownType(typeof(CFDiTimbradoRequest))]
    [KnownType(typeof(CFDiExtraRequest))]
    [KnownType(typeof(CFDiCancelacionRequest))]
    [KnownType(typeof(CFDiCancelacionNuevoEsquemaRequest))]
    [KnownType(typeof(ConsultaReactivacionUUIDRequest))]
    public class OperationRequest
    {
        /// <summary>
        /// Encabezado de la operación
        /// </summary>
        [DataMember]
        public OperationHeader DataOperation { get; set; }

        /// <summary>
        /// Datos de la solicitud, del tipo que corresponde a la acción y versión
        /// </summary>
        [DataMember]
        public object RequestData { get; set; }
    }
}
