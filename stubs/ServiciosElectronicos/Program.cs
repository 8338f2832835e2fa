// Stand-in del servicio remoto de facturación electrónica, que no se puede tener aquí.
using System;
using System.Threading;

namespace ServiciosElectronicos
{
    /// <summary>
    /// Hospeda el stand-in: ServiciosElectronicos.exe url usuario password
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length != 3)
            {
                Console.Error.WriteLine("Uso: ServiciosElectronicos.exe <url> <usuario> <password>");
                return 2;
            }
            ServicioElectronicos.Hospedar(args[0], args[1], args[2]);
            Console.WriteLine("Escuchando en " + args[0]);
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
