/*
 * Exposes two license operations to COM callers: each builds an OperationRequest with a header
 * (action, local time, user, version 1, Base64 password) and an ActivationRequest body, sends it
 * through a new ServiciosElectronicClient channel's InvokeProcess, and returns the reply as an out
 * OperationResult plus a bool. An ErrorResponse gives false, an ActivationResponse gives true, and
 * any other or null result throws. Calls share no state, since each creates its own client. The
 * IObjectSafety methods report the caller and data options as both supported and enabled.
 */
namespace LansaNix.Framework.CFDi.Engine
{
    using LansaNix.Framework.CFDi.Business.Entity.Contract;
    using LansaNix.Framework.CFDi.Engine.Client;
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The GUID and ProgId are the COM registration identity, so changing them breaks callers
    /// registered against the current values; AutoDispatch plus ComDefaultInterface exposes
    /// IActivationService for late-bound use.
    /// </summary>
    [Guid("c90dc697-0e29-4865-8876-7957fb69ab10"), ClassInterface(ClassInterfaceType.AutoDispatch), ComDefaultInterface(typeof(IActivationService)), ComVisible(true), ProgId("LansaNix.CFdi.Activation")]
    public sealed class ActivationService : IActivationService, IObjectSafety
    {
        /// <summary>
        /// The two flags below are bits combined with OR, so 1 | 2 gives 3.
        /// </summary>
        private const int S_OK = 0;
        private const int INTERFACESAFE_FOR_UNTRUSTED_CALLER = 1;
        private const int INTERFACESAFE_FOR_UNTRUSTED_DATA = 2;

        [ComVisible(true)]
        public bool ActivarLicencia(string serialNumber, string userName, string passwordEncodedInB64, string RFC, string codigoSucursal, string nombreSucursal, string zonaHoraria, out OperationResult resultado)
        {
            ServiciosElectronicClient client = new ServiciosElectronicClient();
            // The generator turns the caller's serialNumber into the SerialKey placed in the
            // request body.
            LicenciaGenerator generator = new LicenciaGenerator();
            OperationRequest request = new OperationRequest();
            request.DataOperation = new OperationHeader();
            request.DataOperation.Action = Operacion.ActivarLicencia;
            // Local time, not UTC.
            request.DataOperation.DateOperation = DateTime.Now;
            request.DataOperation.UserName = userName;
            request.DataOperation.Version = 1;
            request.DataOperation.PasswordEncoded = passwordEncodedInB64;
            // The password travels twice: as the Base64 string in the header and as the decoded
            // bytes in the body, where invalid Base64 throws FormatException before any network
            // call.
            request.RequestData = new ActivationRequest();
            ((ActivationRequest)request.RequestData).CodigoSucursal = codigoSucursal;
            ((ActivationRequest)request.RequestData).NombreSucursal = nombreSucursal;
            ((ActivationRequest)request.RequestData).Password = Convert.FromBase64String(passwordEncodedInB64);
            ((ActivationRequest)request.RequestData).RFC = RFC;
            ((ActivationRequest)request.RequestData).SerialKey = generator.GenerarLicencia(serialNumber);
            ((ActivationRequest)request.RequestData).UserName = userName;
            ((ActivationRequest)request.RequestData).ZonaHoraria = zonaHoraria;
            OperationResponse response = client.Channel.InvokeProcess(request);
            // The type test decides the bool, so a new response type must be added here or it
            // falls through to the exception.
            if (response.Result is ErrorResponse)
            {
                resultado = response.Result;
                return false;
            }
            if (response.Result is ActivationResponse)
            {
                resultado = response.Result;
                return true;
            }
            // A null Result fails both is tests, so the message ends with "Null Data".
            throw new Exception("Error se obtuvo respuesta inesperada:" + ((response.Result != null) ? response.Result.GetType().FullName : "Null Data"));
        }

        /// <summary>
        /// Ignores riid and reports 3 in both outputs for every interface.
        /// </summary>
        public int GetInterfaceSafetyOptions(ref Guid riid, out int pdwSupportedOptions, out int pdwEnabledOptions)
        {
            pdwSupportedOptions = INTERFACESAFE_FOR_UNTRUSTED_CALLER | INTERFACESAFE_FOR_UNTRUSTED_DATA;
            pdwEnabledOptions = INTERFACESAFE_FOR_UNTRUSTED_CALLER | INTERFACESAFE_FOR_UNTRUSTED_DATA;
            return S_OK;
        }

        [ComVisible(true)]
        public bool ConsultarFolios(string userName, string passwordEncodedInB64, string RFC, out OperationResult resultado)
        {
            ServiciosElectronicClient client = new ServiciosElectronicClient();
            OperationRequest request = new OperationRequest();
            request.DataOperation = new OperationHeader();
            request.DataOperation.Action = Operacion.ConsultarFolios;
            request.DataOperation.DateOperation = DateTime.Now;
            request.DataOperation.UserName = userName;
            request.DataOperation.Version = 1;
            request.DataOperation.PasswordEncoded = passwordEncodedInB64;
            // Reuses the activation body type; fields this query does not use are sent as empty
            // strings.
            request.RequestData = new ActivationRequest();
            ((ActivationRequest)request.RequestData).UserName = userName;
            ((ActivationRequest)request.RequestData).Password = Convert.FromBase64String(passwordEncodedInB64);
            ((ActivationRequest)request.RequestData).SerialKey = "";
            ((ActivationRequest)request.RequestData).RFC = RFC;
            ((ActivationRequest)request.RequestData).CodigoSucursal = "";
            ((ActivationRequest)request.RequestData).NombreSucursal = "";
            ((ActivationRequest)request.RequestData).ZonaHoraria = "";
            OperationResponse response = client.Channel.InvokeProcess(request);
            if (response.Result is ErrorResponse)
            {
                resultado = response.Result;
                return false;
            }
            // Success here also requires an ActivationResponse, the same mapping as
            // ActivarLicencia.
            if (response.Result is ActivationResponse)
            {
                resultado = response.Result;
                return true;
            }
            throw new Exception("Error se obtuvo respuesta inesperada:" + ((response.Result != null) ? response.Result.GetType().FullName : "Null Data"));
        }

        /// <summary>
        /// Ignores the mask and options and stores nothing, so GetInterfaceSafetyOptions keeps
        /// reporting 3 after any call.
        /// </summary>
        public int SetInterfaceSafetyOptions(ref Guid riid, int dwOptionSetMask, int dwEnabledOptions)
        {
            return S_OK;
        }
    }
}
