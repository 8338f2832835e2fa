// Stand-in de WcfContrib, que no se sirve en NuGet: solo lo que usa ServiciosElectronicClient.
using System.ServiceModel;

namespace WcfContrib.Client
{
    /// <summary>
    /// Cliente base que abre el canal del endpoint nombrado en el .config del programa que llama
    /// </summary>
    /// <typeparam name="TClient">Cliente que hereda de esta clase</typeparam>
    /// <typeparam name="TChannel">Contrato del servicio</typeparam>
    public abstract class ClientChannel<TClient, TChannel>
        where TClient : ClientChannel<TClient, TChannel>
        where TChannel : class
    {
        private readonly string endpointConfigurationName;
        private TChannel channel;

        /// <summary>
        /// Constructor con el nombre del endpoint cliente y las opciones de manejo
        /// </summary>
        /// <param name="endpointConfigurationName">Nombre del endpoint en system.serviceModel/client</param>
        /// <param name="options">Opciones de manejo del canal</param>
        protected ClientChannel(string endpointConfigurationName, ChannelManageOptions options)
        {
            this.endpointConfigurationName = endpointConfigurationName;
        }

        /// <summary>
        /// Canal hacia el servicio, creado en el primer uso
        /// </summary>
        public TChannel Channel
        {
            get
            {
                if (channel == null)
                    channel = new ChannelFactory<TChannel>(endpointConfigurationName).CreateChannel();
                return channel;
            }
        }
    }
}
