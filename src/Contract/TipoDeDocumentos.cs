namespace LansaNix.Framework.CFDi.Business.Entity.Contract
{
    /// <summary>
    /// Tipos de documento de la versión impresa
    /// </summary>
    public enum TipoDeDocumentos
    {
        Factura
    }
}
