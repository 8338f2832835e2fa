/*
 * Hosts a service at the address configured for the PSServiceUrl client endpoint, shared by the
 * Servicio collection's tests and closed when they finish; assembly-wide parallelization is off.
 */
using System;
using System.ServiceModel;
using System.Text;
using LansaNix.Framework.CFDi.Business.Entity.Contract.Services;
using ServiciosElectronicos;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Hospeda el stand-in del servicio en el endpoint PSServiceUrl de App.config
    /// </summary>
    public sealed class Servicio : IDisposable
    {
        public const string Usuario = "usuario";
        /// <summary>
        /// Base64 of the UTF-8 bytes of the password given to Hospedar below, for tests to send
        /// alongside Usuario.
        /// </summary>
        public static readonly string PasswordEncoded = Convert.ToBase64String(Encoding.UTF8.GetBytes("secreto"));
        /// <summary>
        /// Reading the URI from client configuration keeps host and clients on one address.
        /// </summary>
        private readonly ServiceHost host = ServicioElectronicos.Hospedar(
            new ChannelFactory<IServicioElectronicos>("PSServiceUrl").Endpoint.Address.Uri.ToString(), Usuario, "secreto");

        public void Dispose()
        {
            host.Close();
        }
    }

    [CollectionDefinition("Servicio")]
    public class ServicioCollection : ICollectionFixture<Servicio>
    {
    }
}
