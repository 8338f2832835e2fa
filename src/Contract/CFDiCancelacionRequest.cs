using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LansaNix.Framework.CFDi.Business.Entity.Contract
{
    /// <summary>
    /// Solicitud de cancelación con los archivos del certificado
    /// </summary>
    [DataContract]
    public class CFDiCancelacionRequest
    {
        /// <summary>
        /// RFC del emisor
        /// </summary>
        [DataMember]
        public string RFC { get; set; }

        /// <summary>
        /// UUIDs a cancelar
        /// </summary>
        [DataMember]
        public List<Guid> UUIDs { get; set; }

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

        /// <summary>
        /// Archivo del certificado
        /// </summary>
        [DataMember]
        public byte[] CERT { get; set; }

        /// <summary>
        /// Motivo de la cancelación
        /// </summary>
        [DataMember]
        public string MotivoCancelCfdi { get; set; }

        /// <summary>
        /// Descripción del motivo
        /// </summary>
        [DataMember]
        public string DescripMotivoCanCfdi { get; set; }

        /// <summary>
        /// UUID relacionado con el motivo
        /// </summary>
        [DataMember]
        public string UuidMotivCanCfdi { get; set; }
    }
}
