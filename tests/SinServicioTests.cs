using LansaNix.Framework.CFDi.Business.Entity.Contract;
using LansaNix.Framework.CFDi.Engine;
using Xunit;

namespace Tests
{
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
