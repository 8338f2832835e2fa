/*
 * xUnit tests that call each public operation of CFDi and ActivationService against the service
 * shared through the "Servicio" collection, first on the success path and then with a wrong
 * password or incomplete data. Each test checks the returned bool, the concrete OperationResult
 * subtype, or the exact text built from the request's RFC, folio and comprobante ID. Usuario and
 * PasswordEncoded come from the Servicio class, and the success assertions depend on the service
 * accepting them.
 */
using System;
using System.Collections.Generic;
using System.Text;
using LansaNix.Framework.CFDi.Business.Entity.Contract;
using LansaNix.Framework.CFDi.Engine;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Cada operación y luego sus caminos de error, contra el stand-in del servicio
    /// </summary>
    [Collection("Servicio")]
    public class ConServicioTests
    {
        private const string Usuario = Servicio.Usuario;
        private static readonly string PasswordEncoded = Servicio.PasswordEncoded;
        private const string Rfc = "AAA010101AAA";
        private readonly CFDi cfdi = new CFDi();
        /// <summary>
        /// xUnit creates a new class instance for each test, so every test gets its own CFDi and
        /// its own random comprobante ID.
        /// </summary>
        private readonly string id = Guid.NewGuid().ToString();
        /// <summary>
        /// Arbitrary bytes; the tests depend only on certificate and key being non-null.
        /// </summary>
        private readonly byte[] pfx = { 1, 2, 3 };
        private readonly byte[] cer = { 4, 5, 6 };

        [Fact]
        public void ActivarLicencia_LlegaAlServidorDeLicenciasQueRechaza()
        {
            OperationResult resultado;
            // Activation is expected to fail with SE-003 even with valid credentials, so a
            // wrong-password SE-001 would make this test fail.
            Assert.False(new ActivationService().ActivarLicencia("SERIAL-1", Usuario, PasswordEncoded, Rfc, "01", "Matriz", "America/Mexico_City", out resultado));
            Assert.Equal("SE-003", ((ErrorResponse)resultado).ErrorID);
        }

        [Fact]
        public void ConsultarFolios()
        {
            OperationResult resultado;
            Assert.True(new ActivationService().ConsultarFolios(Usuario, PasswordEncoded, Rfc, out resultado));
            Assert.IsType<ActivationResponse>(resultado);
        }

        [Fact]
        public void GenerarPrefactura_CuatroVersiones()
        {
            // La versión 1 es obsoleta como error: solo se alcanza en tiempo de ejecución, como COM
            object[] args = { new CFDiRequest(), Usuario, PasswordEncoded, null };
            // After Invoke returns, reflection has written the out value into args[3].
            Assert.True((bool)typeof(CFDi).GetMethod("GenerarPrefactura").Invoke(cfdi, args));
            Assert.IsType<CFDiResponse>(args[3]);
            OperationResult resultado;
#pragma warning disable 618
            // Warning 618 is the obsolete-member warning, so V2 is obsolete only as a warning and
            // can be called directly.
            Assert.True(cfdi.GenerarPrefacturaV2(new CFDiRequestV2(), Usuario, PasswordEncoded, out resultado));
#pragma warning restore 618
            Assert.IsType<CFDiResponse>(resultado);
            Assert.True(cfdi.GenerarPrefacturaV3(new CFDiRequestV3(), Usuario, PasswordEncoded, out resultado));
            Assert.IsType<CFDiResponse>(resultado);
            Assert.True(cfdi.GenerarPrefacturaV4(new CFDiRequestV4(), Usuario, PasswordEncoded, out resultado));
            Assert.IsType<CFDiResponse>(resultado);
        }

        [Fact]
        public void GenerarFactura()
        {
            OperationResult resultado;
            Assert.True(cfdi.GenerarFactura(new CFDiTimbradoRequest(), Usuario, PasswordEncoded, out resultado));
            Assert.IsType<CFDiTimbradoResponse>(resultado);
        }

        [Fact]
        public void CancelarFactura_CuatroVersiones()
        {
            string texto;
            Assert.True(cfdi.CancelarFactura(Usuario, PasswordEncoded, Rfc, id, "A-7", out texto));
            // Version 1 of cancellation returns text through out, built from RFC, folio and
            // comprobante ID in that order.
            Assert.Equal("Cancelado: RFC " + Rfc + ", folio A-7, comprobante " + id, texto);
            // The overloads grow by argument: key and password, then certificate, then motive,
            // description and related UUID. Each returns the OperationResult directly.
            Assert.IsType<CFDiCancelacionResponse>(cfdi.CancelarFactura(Usuario, PasswordEncoded, Rfc, id, "A-7", "clave", pfx));
            Assert.IsType<CFDiCancelacionResponse>(cfdi.CancelarFactura(Usuario, PasswordEncoded, Rfc, id, "A-7", "clave", pfx, cer));
            Assert.IsType<CFDiCancelacionResponse>(cfdi.CancelarFactura(Usuario, PasswordEncoded, Rfc, id, "A-7", "clave", pfx, cer, "02", "Con errores", null));
        }

        [Fact]
        public void GenerarVersionImpresa()
        {
            string error;
            byte[] archivo = cfdi.GenerarVersionImpresa(Usuario, PasswordEncoded, Rfc, id, "A-8", out error);
            // On success the error text is empty, not null.
            Assert.Equal(string.Empty, error);
            // The printed file comes back as raw bytes. Decoded as UTF-8 it is the action name,
            // the document type and then one line each for RFC, folio and comprobante.
            Assert.Equal("VersionImpresa Factura\nRFC: " + Rfc + "\nFolio: A-8\nComprobante: " + id + "\n", Encoding.UTF8.GetString(archivo));
        }

        [Fact]
        public void GenerarVersionImpresaAcuse()
        {
            string error;
            byte[] archivo = cfdi.GenerarVersionImpresaAcuse(Usuario, PasswordEncoded, Rfc, id, "A-9", out error);
            Assert.Equal(string.Empty, error);
            // Only the start is checked. The layout is the one asserted in full in
            // GenerarVersionImpresa.
            Assert.StartsWith("VersionImpresaAcuse Factura\nRFC: " + Rfc + "\nFolio: A-9", Encoding.UTF8.GetString(archivo));
        }

        [Fact]
        public void ReenviarFactura()
        {
            // Resend returns only a bool; this address contains "@".
            Assert.True(cfdi.ReenviarFactura(Usuario, PasswordEncoded, Rfc, id, "A-10", "cliente@correo.mx"));
        }

        [Fact]
        public void ConsultarEstatusComprobante()
        {
            Assert.IsType<CFDiCancelacionResponse>(cfdi.ConsultarEstatusComprobante(Usuario, PasswordEncoded, Rfc, id, cer, pfx, "clave"));
        }

        [Fact]
        public void ConsultarPeticionesPendientes()
        {
            Assert.IsType<CFDiCancelacionResponse>(cfdi.ConsultarPeticionesPendientes(Usuario, PasswordEncoded, Rfc));
        }

        [Fact]
        public void ResponderSolicitudCancelacion()
        {
            List<Guid> uuids = new List<Guid> { Guid.NewGuid(), Guid.NewGuid() };
            // Two UUIDs are paired with two answers in the same order. Unequal counts are
            // rejected, as DatosIncompletos_SeRechazan shows.
            Assert.IsType<CFDiCancelacionResponse>(cfdi.ResponderSolicitudCancelacion(Usuario, PasswordEncoded, Rfc, uuids, new List<string> { "Aceptacion", "Rechazo" }, cer, pfx, "clave"));
        }

        [Fact]
        public void ConsultaReactivacionUUID_DosVersiones()
        {
            // Both reactivation queries succeed with the last three arguments null.
            Assert.IsType<CFDiCancelacionResponse>(cfdi.ConsultaReactivacionUUID(Usuario, PasswordEncoded, Rfc, id, null, null, null));
            Assert.IsType<CFDiCancelacionResponse>(cfdi.ConsultaRequestUUIDReactivarTicketGlobal(Usuario, PasswordEncoded, Rfc, id, null, null, null));
        }

        [Fact]
        public void PasswordIncorrecto_CadaFormaDeReportarlo()
        {
            // Base64 of the bytes 1 and 2, "AQI=", which differs from the accepted password.
            string malo = Convert.ToBase64String(new byte[] { 1, 2 });
            // The text-returning calls report an error as its code and message joined by one
            // space.
            const string esperado = "SE-001 Usuario o contraseña incorrectos";
            OperationResult resultado;
            Assert.False(new ActivationService().ConsultarFolios(Usuario, malo, Rfc, out resultado));
            Assert.Equal("SE-001", ((ErrorResponse)resultado).ErrorID);
            Assert.False(cfdi.GenerarPrefacturaV3(new CFDiRequestV3(), Usuario, malo, out resultado));
            Assert.Equal("SE-001", ((ErrorResponse)resultado).ErrorID);
            string texto;
            Assert.False(cfdi.CancelarFactura(Usuario, malo, Rfc, id, "A-1", out texto));
            Assert.Equal(esperado, texto);
            // The printed version signals failure with a null array and puts the error text in the
            // out parameter.
            Assert.Null(cfdi.GenerarVersionImpresa(Usuario, malo, Rfc, id, "A-1", out texto));
            Assert.Equal(esperado, texto);
            Assert.False(cfdi.ReenviarFactura(Usuario, malo, Rfc, id, "A-1", "cliente@correo.mx"));
        }

        [Fact]
        public void DatosIncompletos_SeRechazan()
        {
            // An empty e-mail makes resend return false.
            Assert.False(cfdi.ReenviarFactura(Usuario, PasswordEncoded, Rfc, id, "A-1", string.Empty));
            // A null motive on the motive overload yields an ErrorResponse rather than a
            // cancellation result.
            Assert.IsType<ErrorResponse>(cfdi.CancelarFactura(Usuario, PasswordEncoded, Rfc, id, "A-1", "clave", pfx, cer, null, null, null));
            // Two UUIDs with a single answer are rejected.
            Assert.IsType<ErrorResponse>(cfdi.ResponderSolicitudCancelacion(Usuario, PasswordEncoded, Rfc, new List<Guid> { Guid.NewGuid(), Guid.NewGuid() }, new List<string> { "Aceptacion" }, null, null, null));
        }
    }
}
