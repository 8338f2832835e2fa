using System.ServiceModel;

namespace LansaNix.Framework.CFDi.Business.Entity.Contract.Services
{
    /// <summary>
    /// Contrato del servicio remoto de facturación electrónica
    /// </summary>
    [ServiceContract]
    public interface IServicioElectronicos
    {
        /// <summary>
        /// Procesa una solicitud según la acción y versión de su encabezado
        /// </summary>
        /// <param name="request">Solicitud con encabezado y datos</param>
        /// <returns>Respuesta con el resultado de la operación</returns>
        [OperationContract]
        OperationResponse InvokeProcess(OperationRequest request);
    }
}
