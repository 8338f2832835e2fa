using System.Runtime.Serialization;

namespace LansaNix.Framework.CFDi.Business.Entity.Contract
{
    /// <summary>
    /// Respuesta exitosa de la generación de prefacturas
    /// </summary>
    [DataContract]
    public class CFDiResponse : OperationResult
    {
    }
}
