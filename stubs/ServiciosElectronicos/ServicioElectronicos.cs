// Stand-in del servicio remoto de facturación electrónica, que no se puede tener aquí: calcula
// cada respuesta a partir de la solicitud y rechaza siempre la activación de licencias.
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Text;
using LansaNix.Framework.CFDi.Business.Entity.Contract;
using LansaNix.Framework.CFDi.Business.Entity.Contract.Services;

namespace ServiciosElectronicos
{
    /// <summary>
    /// Servicio que valida usuario, contraseña y tipo de solicitud, y responde cada acción
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public class ServicioElectronicos : IServicioElectronicos
    {
        /// <summary>
        /// Tipo de RequestData que corresponde a cada acción y versión
        /// </summary>
        private static readonly Dictionary<string, Type> TiposSolicitud = new Dictionary<string, Type>
        {
            { "ActivarLicencia/1", typeof(ActivationRequest) },
            { "ConsultarFolios/1", typeof(ActivationRequest) },
            { "GeneraCFDi/1", typeof(CFDiRequest) },
            { "GeneraCFDi/2", typeof(CFDiRequestV2) },
            { "GeneraCFDi/3", typeof(CFDiRequestV3) },
            { "GeneraCFDi/4", typeof(CFDiRequestV4) },
            { "TimbraCFDi/1", typeof(CFDiTimbradoRequest) },
            { "CancelaCFDi/1", typeof(CFDiExtraRequest) },
            { "CancelaCFDi/2", typeof(CFDiCancelacionRequest) },
            { "CancelaCFDi/3", typeof(CFDiCancelacionRequest) },
            { "CancelaCFDi/4", typeof(CFDiCancelacionRequest) },
            { "VersionImpresa/1", typeof(CFDiExtraRequest) },
            { "VersionImpresaAcuse/1", typeof(CFDiExtraRequest) },
            { "ReenvioCFDi/1", typeof(CFDiExtraRequest) },
            { "ConsultarEstatusUUID/3", typeof(CFDiCancelacionNuevoEsquemaRequest) },
            { "ConsultarPeticionesPendientesRFC/3", typeof(CFDiCancelacionRequest) },
            { "RespuestaUUIDRequerido/3", typeof(CFDiCancelacionNuevoEsquemaRequest) },
            { "ConsReactUUID/3", typeof(ConsultaReactivacionUUIDRequest) },
            { "ConsultaRequestUUIDReact/4", typeof(ConsultaReactivacionUUIDRequest) }
        };

        private readonly string usuario;
        private readonly string passwordEncoded;

        /// <summary>
        /// Constructor con el único usuario y contraseña que acepta el servicio
        /// </summary>
        public ServicioElectronicos(string usuario, string password)
        {
            this.usuario = usuario;
            passwordEncoded = Convert.ToBase64String(Encoding.UTF8.GetBytes(password));
        }

        /// <summary>
        /// Hospeda el servicio con basicHttpBinding en la url dada, que debe ser de loopback
        /// </summary>
        public static ServiceHost Hospedar(string url, string usuario, string password)
        {
            ServiceHost host = new ServiceHost(new ServicioElectronicos(usuario, password));
            host.AddServiceEndpoint(typeof(IServicioElectronicos), new BasicHttpBinding { HostNameComparisonMode = HostNameComparisonMode.Exact }, url);
            host.Open();
            return host;
        }

        public OperationResponse InvokeProcess(OperationRequest request)
        {
            return new OperationResponse { Result = Procesar(request.DataOperation, request.RequestData) };
        }

        private OperationResult Procesar(OperationHeader header, object data)
        {
            if (header.UserName != usuario || header.PasswordEncoded != passwordEncoded)
                return Error("SE-001", "Usuario o contraseña incorrectos");
            Type tipo;
            if (!TiposSolicitud.TryGetValue(header.Action + "/" + header.Version, out tipo) || data == null || data.GetType() != tipo)
                return Error("SE-002", "Solicitud no valida para " + header.Action + " version " + header.Version);

            switch (header.Action)
            {
                case Operacion.ActivarLicencia:
                    return Error("SE-003", "Licencia rechazada");
                case Operacion.ConsultarFolios:
                    return new ActivationResponse();
                case Operacion.GeneraCFDi:
                    return new CFDiResponse();
                case Operacion.TimbraCFDi:
                    return new CFDiTimbradoResponse();
                case Operacion.CancelaCFDi:
                    return Cancelar(header.Version, data);
                case Operacion.VersionImpresa:
                case Operacion.VersionImpresaAcuse:
                    CFDiExtraRequest impresa = (CFDiExtraRequest)data;
                    string documento = header.Action + " " + impresa.Data + "\nRFC: " + impresa.RFCEmisor + "\nFolio: " + impresa.FolioComprobante + "\nComprobante: " + impresa.ComprobanteID + "\n";
                    return new CFDiExtraResponse { EstatusOperacion = true, Data = Convert.ToBase64String(Encoding.UTF8.GetBytes(documento)) };
                case Operacion.ReenvioCFDi:
                    string email = ((CFDiExtraRequest)data).Data;
                    bool valido = email != null && email.Contains("@");
                    return new CFDiExtraResponse { EstatusOperacion = valido, Data = valido ? "Enviado a " + email : "Correo no valido" };
                case Operacion.RespuestaUUIDRequerido:
                    CFDiCancelacionNuevoEsquemaRequest respuesta = (CFDiCancelacionNuevoEsquemaRequest)data;
                    if (respuesta.UUIDs == null || respuesta.UUIDRespuestas == null || respuesta.UUIDs.Count != respuesta.UUIDRespuestas.Count)
                        return Error("SE-005", "Los UUIDs y las respuestas no coinciden");
                    return new CFDiCancelacionResponse();
                case Operacion.ConsReactUUID:
                case Operacion.ConsultaRequestUUIDReact:
                    Guid uuid;
                    if (!Guid.TryParse(((ConsultaReactivacionUUIDRequest)data).UUID, out uuid))
                        return Error("SE-006", "UUID no valido");
                    return new CFDiCancelacionResponse();
                default:
                    // ConsultarEstatusUUID y ConsultarPeticionesPendientesRFC
                    return new CFDiCancelacionResponse();
            }
        }

        private static OperationResult Cancelar(int version, object data)
        {
            if (version == 1)
            {
                CFDiExtraRequest extra = (CFDiExtraRequest)data;
                return new CFDiExtraResponse { EstatusOperacion = true, Data = "Cancelado: RFC " + extra.RFCEmisor + ", folio " + extra.FolioComprobante + ", comprobante " + extra.ComprobanteID };
            }
            CFDiCancelacionRequest cancelacion = (CFDiCancelacionRequest)data;
            if (cancelacion.PFX == null || string.IsNullOrEmpty(cancelacion.PasswordPFX)
                || (version >= 3 && cancelacion.CERT == null)
                || (version == 4 && string.IsNullOrEmpty(cancelacion.MotivoCancelCfdi)))
                return Error("SE-004", "Faltan datos para la cancelacion version " + version);
            return new CFDiCancelacionResponse();
        }

        private static ErrorResponse Error(string id, string mensaje)
        {
            return new ErrorResponse { ErrorID = id, Mensaje = mensaje };
        }
    }
}
