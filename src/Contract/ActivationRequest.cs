using System.Runtime.Serialization;

namespace LansaNix.Framework.CFDi.Business.Entity.Contract
{
    /// <summary>
    /// Solicitud de activación de licencia y de consulta de folios
    /// </summary>
    [DataContract]
    public class ActivationRequest
    {
        /// <summary>
        /// Usuario
        /// </summary>
        [DataMember]
        public string UserName { get; set; }

        /// <summary>
        /// Contraseña
        /// </summary>
        [DataMember]
        public byte[] Password { get; set; }

        /// <summary>
        /// RFC del contribuyente
        /// </summary>
        [DataMember]
        public string RFC { get; set; }

        /// <summary>
        /// Licencia generada para el equipo
        /// </summary>
        [DataMember]
        public string SerialKey { get; set; }

        /// <summary>
        /// Código de la sucursal
        /// </summary>
        [DataMember]
        public string CodigoSucursal { get; set; }

        /// <summary>
        /// Nombre de la sucursal
        /// </summary>
        [DataMember]
        public string NombreSucursal { get; set; }

        /// <summary>
        /// Zona horaria de la sucursal
        /// </summary>
        [DataMember]
        public string ZonaHoraria { get; set; }
    }
}
