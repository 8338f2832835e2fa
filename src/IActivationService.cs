/*
 * COM-visible dispatch interface, under a fixed GUID, through which COM clients request license
 * activation.
 */
using System;
using System.Runtime.InteropServices;
using LansaNix.Framework.CFDi.Business.Entity.Contract;

namespace LansaNix.Framework.CFDi.Engine
{
    /// <summary>
    /// Metodo de activación COM
    /// </summary>
    [ComVisible(true)]
    [Guid("7C6F0D78-4A63-4495-9CE6-6F25DA6FDCCA")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IActivationService
    {
        /// <summary>
        /// Returns a bool and reports details through the OperationResult written to resultado.
        /// </summary>
        bool ActivarLicencia(string serialNumber, string userName, string password,
            string RFC, string codigoSucursal, string nombreSucursal, string zonaHoraria, out OperationResult resultado);
    }
}
