/*
 * Sample console program that runs the CFDi library's calls in sequence with a user and plain
 * password from the command line: prefactura V3, timbrado, printed version, cancellation and
 * license activation. It prints each outcome. OperationResult outputs go through Describir, and
 * the text outputs are printed as returned.
 */
using System;
using System.Text;
using LansaNix.Framework.CFDi.Business.Entity.Contract;
using LansaNix.Framework.CFDi.Engine;

namespace Example
{
    /// <summary>
    /// Ejemplo de uso: hace la parte del programa COM que llama a la librería
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length != 2)
            {
                Console.Error.WriteLine("Uso: Example.exe <usuario> <password>");
                // Exit code 2 means wrong usage. Otherwise the program returns 0 whether or not
                // the calls succeed.
                return 2;
            }
            string user = args[0];
            // The password is passed on as Base64 of its UTF-8 bytes; for example "abc" becomes
            // "YWJj".
            string passwordEncoded = Convert.ToBase64String(Encoding.UTF8.GetBytes(args[1]));
            // One new random GUID serves as the comprobante ID for both the printed version and
            // the cancellation.
            string comprobanteId = Guid.NewGuid().ToString();
            CFDi cfdi = new CFDi();
            OperationResult resultado;
            string texto;

            cfdi.GenerarPrefacturaV3(new CFDiRequestV3(), user, passwordEncoded, out resultado);
            Console.WriteLine("Prefactura V3: " + Describir(resultado));

            cfdi.GenerarFactura(new CFDiTimbradoRequest(), user, passwordEncoded, out resultado);
            Console.WriteLine("Timbrado: " + Describir(resultado));

            byte[] impresa = cfdi.GenerarVersionImpresa(user, passwordEncoded, "AAA010101AAA", comprobanteId, "A-1", out texto);
            // A null array means the call failed, and texto then holds the error text.
            Console.WriteLine("Version impresa: " + (impresa != null ? impresa.Length + " bytes" : texto));

            bool cancelada = cfdi.CancelarFactura(user, passwordEncoded, "AAA010101AAA", comprobanteId, "A-1", out texto);
            Console.WriteLine("Cancelacion: " + cancelada + " " + texto);

            new ActivationService().ActivarLicencia("SERIAL-DEMO", user, passwordEncoded, "AAA010101AAA", "01", "Matriz", "America/Mexico_City", out resultado);
            Console.WriteLine("Activacion: " + Describir(resultado));
            return 0;
        }

        private static string Describir(OperationResult resultado)
        {
            ErrorResponse error = resultado as ErrorResponse;
            // Yields the result's type name, with the error code and message appended for an
            // ErrorResponse.
            return resultado.GetType().Name + (error != null ? " " + error.ErrorID + " " + error.Mensaje : string.Empty);
        }
    }
}
