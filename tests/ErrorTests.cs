using System;
using System.Collections.Generic;
using LansaNix.Framework.CFDi.Business.Entity.Contract;
using LansaNix.Framework.CFDi.Engine;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Caminos de error de los trabajos contra el stand-in del servicio
    /// </summary>
    [Collection("Servicio")]
    public class ErrorTests
    {
        private const string U = Servicio.Usuario;
        private static readonly string P = Servicio.PasswordEncoded;
        private const string Rfc = "AAA010101AAA";
        private readonly CFDi cfdi = new CFDi();
        private readonly string id = Guid.NewGuid().ToString();

        [Fact]
        public void PasswordIncorrecto_CadaFormaDeReportarlo()
        {
            string malo = Convert.ToBase64String(new byte[] { 1, 2 });
            const string esperado = "SE-001 Usuario o contraseña incorrectos";
            OperationResult resultado;
            Assert.False(new ActivationService().ConsultarFolios(U, malo, Rfc, out resultado));
            Assert.Equal("SE-001", ((ErrorResponse)resultado).ErrorID);
            Assert.False(cfdi.GenerarPrefacturaV3(new CFDiRequestV3(), U, malo, out resultado));
            Assert.Equal("SE-001", ((ErrorResponse)resultado).ErrorID);
            string texto;
            Assert.False(cfdi.CancelarFactura(U, malo, Rfc, id, "A-1", out texto));
            Assert.Equal(esperado, texto);
            Assert.Null(cfdi.GenerarVersionImpresa(U, malo, Rfc, id, "A-1", out texto));
            Assert.Equal(esperado, texto);
            Assert.False(cfdi.ReenviarFactura(U, malo, Rfc, id, "A-1", "cliente@correo.mx"));
        }

        [Fact]
        public void DatosIncompletos_SeRechazan()
        {
            Assert.False(cfdi.ReenviarFactura(U, P, Rfc, id, "A-1", string.Empty));
            Assert.IsType<ErrorResponse>(cfdi.CancelarFactura(U, P, Rfc, id, "A-1", "clave", new byte[] { 1 }, new byte[] { 2 }, null, null, null));
            Assert.IsType<ErrorResponse>(cfdi.ResponderSolicitudCancelacion(U, P, Rfc, new List<Guid> { Guid.NewGuid(), Guid.NewGuid() }, new List<string> { "Aceptacion" }, null, null, null));
        }
    }

    /// <summary>
    /// Sin el servicio escuchando: fuera de la colección que lo hospeda
    /// </summary>
    public class SinServicioTests
    {
        [Fact]
        public void GenerarPrefactura_SinServicio_RegresaCFDi9999()
        {
            OperationResult resultado;
            Assert.False(new CFDi().GenerarPrefacturaV3(new CFDiRequestV3(), Servicio.Usuario, Servicio.PasswordEncoded, out resultado));
            Assert.Equal("CFDi-9999", ((ErrorResponse)resultado).ErrorID);
        }
    }
}
