// Stand-in de WcfContrib, que no se sirve en NuGet: solo lo que usa ServiciosElectronicClient.
namespace WcfContrib.Client
{
    /// <summary>
    /// Opciones de manejo del canal; solo existe la opción por defecto
    /// </summary>
    public enum ChannelManageOptions
    {
        Default
    }
}
