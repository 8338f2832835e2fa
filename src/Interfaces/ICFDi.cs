using System;
using System.Runtime.InteropServices;
using LansaNix.Framework.CFDi.Business.Entity.Contract;

namespace LansaNix.Framework.CFDi.Engine.Interfaces
{
    /// <summary>
    /// Interfaz usada para el manejo de objetos COM para PS_Facturacion
    /// </summary>
    [ComVisible(true)]
    [Guid("7850A47B-90F2-4F7E-AB71-2262E54DECFF")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface ICFDi
    {
        /// <summary>
        /// Metodo de generar prefacturas
        /// </summary>
        /// <param name="request"></param>
        /// <param name="user"></param>
        /// <param name="passwordEncoded"></param>
        /// <param name="response"></param>
        /// <returns></returns>
        [Obsolete("Favor de utilizar Version 3.0", true)]
        bool GenerarPrefactura(CFDiRequest request, string user, string passwordEncoded, out OperationResult response);

        /// <summary>
        /// Metodo de generar prefacturas versión 2
        /// </summary>
        /// <param name="request"></param>
        /// <param name="user"></param>
        /// <param name="passwordEncoded"></param>
        /// <param name="response"></param>
        /// <returns></returns>
        [Obsolete("Favor de utilizar Version 3.0")]
        bool GenerarPrefacturaV2(CFDiRequestV2 request, string user, string passwordEncoded, out OperationResult response);

        /// <summary>
        /// Método de generar prefacturas versión 3
        /// </summary>
        /// <param name="request"></param>
        /// <param name="user"></param>
        /// <param name="passwordEncoded"></param>
        /// <param name="response"></param>
        /// <returns></returns>
        bool GenerarPrefacturaV3(CFDiRequestV3 request, string user, string passwordEncoded, out OperationResult response);

        /// <summary>
        /// Metodo de generar facturas
        /// </summary>
        /// <param name="request"></param>
        /// <param name="user"></param>
        /// <param name="passwordEncoded"></param>
        /// <param name="resultado"></param>
        /// <returns></returns>
        bool GenerarFactura(CFDiTimbradoRequest request, string user, string passwordEncoded, out OperationResult resultado);

        /// <summary>
        /// Método para generación del sello
        /// </summary>
        /// <param name="cadenaOriginal"></param>
        /// <param name="certificateB64"></param>
        /// <param name="privateKeyB64"></param>
        /// <param name="passwordPrivateKeyB64"></param>
        /// <returns></returns>
        string GenerarSello(string cadenaOriginal, string certificateB64, string privateKeyB64, string passwordPrivateKeyB64);

        /// <summary>
        /// Método que cancela una factura emitida previamente
        /// </summary>
        /// <param name="user"></param>
        /// <param name="passwordEncoded"></param>
        /// <param name="rfcemisor"></param>
        /// <param name="comprobanteId"></param>
        /// <param name="folioFactura"></param>
        /// <param name="error"></param>
        /// <returns></returns>
        bool CancelarFactura(string user, string passwordEncoded, string rfcemisor, string comprobanteId, string folioFactura, out string error);

        /// <summary>
        /// Método para generar el formato imprimible del cfdi
        /// </summary>
        /// <param name="user"></param>
        /// <param name="passwordEncoded"></param>
        /// <param name="rfcemisor"></param>
        /// <param name="comprobanteId"></param>
        /// <param name="folioFactura"></param>
        /// <param name="error"></param>
        /// <returns></returns>
        byte[] GenerarVersionImpresa(string user, string passwordEncoded, string rfcemisor, string comprobanteId, string folioFactura, out string error);

        /// <summary>
        /// Método que permite el reenvio de una facturación a alguno de sus correos
        /// </summary>
        /// <param name="user"></param>
        /// <param name="passwordEncoded"></param>
        /// <param name="rfcEmisor"></param>
        /// <param name="comprobanteId"></param>
        /// <param name="folioFactura"></param>
        /// <param name="email"></param>
        /// <returns></returns>
        bool ReenviarFactura(string user, string passwordEncoded, string rfcEmisor, string comprobanteId, string folioFactura, string email);
    }
}
