using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LansaNix.Framework.CFDi.Business.Entity.Contract
{
    /// <summary>
    /// Solicitud del nuevo esquema de cancelación: consulta de estatus y respuesta a solicitudes
    /// </summary>
    [DataContract]
    public class CFDiCancelacionNuevoEsquemaRequest
    {
        /// <summary>
        /// RFC del emisor
        /// </summary>
        [DataMember]
        public string RFC { get; set; }

        /// <summary>
        /// UUIDs de la operación
        /// </summary>
        [DataMember]
        public List<Guid> UUIDs { get; set; }

        /// <summary>
        /// Respuesta a cada UUID, en el mismo orden
        /// </summary>
        [DataMember]
        public List<string> UUIDRespuestas { get; set; }

        /// <summary>
        /// Archivo del certificado
        /// </summary>
        [DataMember]
        public byte[] CERT { get; set; }

        /// <summary>
        /// Archivo de la llave
        /// </summary>
        [DataMember]
        public byte[] PFX { get; set; }

        /// <summary>
        /// Contraseña de la llave
        /// </summary>
        [DataMember]
        public string PasswordPFX { get; set; }
    }
}
