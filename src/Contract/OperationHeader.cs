using System;
using System.Runtime.Serialization;

namespace LansaNix.Framework.CFDi.Business.Entity.Contract
{
    /// <summary>
    /// Encabezado de cada solicitud: acción, versión y credenciales del usuario
    /// </summary>
    [DataContract]
    public class OperationHeader
    {
        /// <summary>
        /// Acción solicitada
        /// </summary>
        [DataMember]
        public Operacion Action { get; set; }

        /// <summary>
        /// Fecha de la operación
        /// </summary>
        [DataMember]
        public DateTime DateOperation { get; set; }

        /// <summary>
        /// Usuario del servicio
        /// </summary>
        [DataMember]
        public string UserName { get; set; }

        /// <summary>
        /// Contraseña del usuario en base64
        /// </summary>
        [DataMember]
        public string PasswordEncoded { get; set; }

        /// <summary>
        /// Versión de la acción, que define el tipo de RequestData
        /// </summary>
        [DataMember]
        public int Version { get; set; }
    }
}
