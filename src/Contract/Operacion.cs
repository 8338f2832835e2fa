/*
 * Enumerates the actions an OperationHeader can request; members have no explicit values, so each
 * is numbered by position from zero.
 */
namespace LansaNix.Framework.CFDi.Business.Entity.Contract
{
    /// <summary>
    /// Acciones que atiende el servicio
    /// </summary>
    public enum Operacion
    {
        ActivarLicencia,
        ConsultarFolios,
        GeneraCFDi,
        TimbraCFDi,
        CancelaCFDi,
        VersionImpresa,
        VersionImpresaAcuse,
        ReenvioCFDi,
        ConsultarEstatusUUID,
        ConsReactUUID,
        ConsultarPeticionesPendientesRFC,
        RespuestaUUIDRequerido,
        ConsultaRequestUUIDReact
    }
}
