/*
 * Client channel for the IServicioElectronicos contract, built on WcfContrib's ClientChannel,
 * where every constructor binds to the endpoint configuration named by DefaultEndPointName.
 */
using System;
using System.ServiceModel;
using WcfContrib.Client;
using LansaNix.Framework.CFDi.Business.Entity.Contract.Services;

namespace LansaNix.Framework.CFDi.Engine.Client
{
    /// <summary>
    /// Cliente generado con WCFContrib
    /// </summary>
    class ServiciosElectronicClient : ClientChannel<ServiciosElectronicClient, IServicioElectronicos>
    {
        /// <summary>
        /// Endpoint configuration name every constructor passes to the base class; renaming it
        /// changes which configured endpoint is used.
        /// </summary>
        private const string DefaultEndPointName = "PSServiceUrl";

        #region Ctors
        public ServiciosElectronicClient()
            : base(DefaultEndPointName, ChannelManageOptions.Default)
        { }

        /// <summary>
        /// Lets callers choose channel management options instead of ChannelManageOptions.Default.
        /// </summary>
        public ServiciosElectronicClient(ChannelManageOptions options)
            : base(DefaultEndPointName, options)
        { }

        public ServiciosElectronicClient(string Version)
            : base(DefaultEndPointName, ChannelManageOptions.Default)
        { }
        #endregion
    }
}
