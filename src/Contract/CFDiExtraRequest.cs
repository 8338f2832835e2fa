using System;
using System.Runtime.Serialization;

namespace LansaNix.Framework.CFDi.Business.Entity.Contract
{
    /// <summary>
    /// Solicitud sobre una factura emitida: cancelación, versión impresa y reenvío
    /// </summary>
    [DataContract]
    public class CFDiExtraRequest
    {
        /// <summary>
        /// Identificador del comprobante
        /// </summary>
        [DataMember]
        public Guid ComprobanteID { get; set; }

        /// <summary>
        /// Folio del comprobante
        /// </summary>
        [DataMember]
        public string FolioComprobante { get; set; }

        /// <summary>
        /// RFC del emisor
        /// </summary>
        [DataMember]
        public string RFCEmisor { get; set; }

        /// <summary>
        /// Dato adicional de la operación: tipo de documento o correo
        /// </summary>
        [DataMember]
        public string Data { get; set; }
    }
}
