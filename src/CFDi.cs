/*
 * Exposes invoice operations to COM clients. Except for the local seal in GenerarSello, each one
 * wraps a single call to a remote service. Every service method creates a new
 * ServiciosElectronicClient and builds an OperationRequest. Its OperationHeader carries the
 * caller's user, the encoded password, the current local time, an Operacion action and a version
 * number, and a payload is attached before the request is sent through
 * client.Channel.InvokeProcess. Each method then inspects the runtime type of response.Result and
 * maps it to its own return style: a bool with an out OperationResult, a bool with an out error
 * string, a byte array, or the OperationResult itself. No state is kept between calls, so the
 * methods need no particular calling order.
 */
namespace LansaNix.Framework.CFDi.Engine
{
    using LansaNix.Framework.CFDi.Business.Entity.Contract;
    using LansaNix.Framework.CFDi.Business.Entity.Contract.Services;
    using LansaNix.Framework.CFDi.Engine.Client;
    using LansaNix.Framework.CFDi.Engine.Interfaces;
    using PS_Factura_Common.Crypto;
    using System;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Registered for COM under the ProgId LansaNix.CFdi.Generacion with a fixed Guid. AutoDispatch
    /// gives late-bound callers an IDispatch class interface, and ICFDi is the default interface.
    /// The class is sealed and has no fields, so an instance carries nothing from one call to the
    /// next.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDispatch), Guid("dad3cbbb-3075-49a0-9bd9-a16e622ce030"), ProgId("LansaNix.CFdi.Generacion"), ComDefaultInterface(typeof(ICFDi)), ComVisible(true)]
    public sealed class CFDi : ICFDi
    {
        /// <summary>
        /// Oldest prefactura entry point, sending Version 1 with a CFDiRequest payload. The
        /// Obsolete attribute has its error flag set, so C# code that calls it does not compile,
        /// but it is still marked ComVisible. Returns true only when the service answers with a
        /// CFDiResponse.
        /// </summary>
        [ComVisible(true), Obsolete("Usar GenerarPrefacturaV3", true)]
        public bool GenerarPrefactura(CFDiRequest request, string user, string passwordEncoded, out OperationResult resultado)
        {
            // A new client is created for every call; no client or channel is shared between calls
            // on this instance.
            ServiciosElectronicClient client = new ServiciosElectronicClient();
            // Action GeneraCFDi at Version 1 goes with the CFDiRequest payload. V2, V3 and V4 send
            // the same action with the matching version number and request type, so the version
            // and the payload type must change together.
            OperationRequest operationRequest = new OperationRequest
            {
                DataOperation = new OperationHeader
                {
                    Action = Operacion.GeneraCFDi,
                    DateOperation = DateTime.Now,
                    PasswordEncoded = passwordEncoded,
                    UserName = user,
                    Version = 1
                },
                RequestData = request
            };
            try
            {
                // InvokeProcess sits inside the try, so transport faults and exceptions from the
                // channel become an ErrorResponse below instead of reaching the caller.
                OperationResponse response = client.Channel.InvokeProcess(operationRequest);
                // A service-reported ErrorResponse is handed back unchanged in resultado with a
                // false return, keeping its ErrorID and Mensaje.
                if (response.Result is ErrorResponse)
                {
                    resultado = response.Result;
                    return false;
                }
                else if (response.Result is CFDiResponse)
                {
                    resultado = response.Result;
                    return true;
                }
                // Any other result type, or a null Result, is turned into an exception so that the
                // catch below builds the error. Example: a null Result yields ErrorID CFDi-9999
                // with Mensaje "Error se obtuvo respuesta inesperada:Null Data".
                throw new Exception("Error se obtuvo respuesta inesperada:" + ((response.Result != null) ? response.Result.GetType().FullName : "Null Data"));
            }
            catch (Exception ex)
            {
                // Every local failure ends here with the fixed ErrorID CFDi-9999 and the
                // exception's message, so the out parameter is assigned on every path out of the
                // try.
                resultado = new ErrorResponse
                {
                    ErrorID = "CFDi-9999",
                    Mensaje = ex.Message
                };
                return false;
            }
        }

        /// <summary>
        /// Same flow as GenerarPrefactura, with Version 2 and a CFDiRequestV2 payload. Its Obsolete
        /// attribute has the error flag off, so C# callers get a warning and still compile.
        /// </summary>
        [ComVisible(true), Obsolete("Usar GenerarPrefacturaV3", false)]
        public bool GenerarPrefacturaV2(CFDiRequestV2 request, string user, string passwordEncoded, out OperationResult resultado)
        {
            ServiciosElectronicClient client = new ServiciosElectronicClient();
            OperationRequest operationRequest = new OperationRequest
            {
                DataOperation = new OperationHeader
                {
                    Action = Operacion.GeneraCFDi,
                    DateOperation = DateTime.Now,
                    PasswordEncoded = passwordEncoded,
                    UserName = user,
                    Version = 2
                },
                RequestData = request
            };
            try
            {
                // Sent once; a failed call is not retried, and it is reported through the catch
                // below.
                OperationResponse response = client.Channel.InvokeProcess(operationRequest);
                if (response.Result is ErrorResponse)
                {
                    resultado = response.Result;
                    return false;
                }
                else if (response.Result is CFDiResponse)
                {
                    resultado = response.Result;
                    return true;
                }
                // Reached only when Result is neither ErrorResponse nor CFDiResponse. The thrown
                // exception is caught a few lines down, so the caller sees a CFDi-9999
                // ErrorResponse rather than this exception.
                throw new Exception("Error se obtuvo respuesta inesperada:" + ((response.Result != null) ? response.Result.GetType().FullName : "Null Data"));
            }
            catch (Exception ex)
            {
                resultado = new ErrorResponse
                {
                    ErrorID = "CFDi-9999",
                    Mensaje = ex.Message
                };
                return false;
            }
        }

        /// <summary>
        /// Version 3 variant taking CFDiRequestV3, with no Obsolete mark. Result mapping matches
        /// the other prefactura methods: ErrorResponse gives false, CFDiResponse gives true, and
        /// anything else becomes a CFDi-9999 ErrorResponse.
        /// </summary>
        [ComVisible(true)]
        public bool GenerarPrefacturaV3(CFDiRequestV3 request, string user, string passwordEncoded, out OperationResult resultado)
        {
            ServiciosElectronicClient client = new ServiciosElectronicClient();
            OperationRequest operationRequest = new OperationRequest
            {
                DataOperation = new OperationHeader
                {
                    Action = Operacion.GeneraCFDi,
                    DateOperation = DateTime.Now,
                    PasswordEncoded = passwordEncoded,
                    UserName = user,
                    Version = 3
                },
                RequestData = request
            };
            try
            {
                // One round trip per call; nothing is cached or retried.
                OperationResponse response = client.Channel.InvokeProcess(operationRequest);
                if (response.Result is ErrorResponse)
                {
                    resultado = response.Result;
                    return false;
                }
                else if (response.Result is CFDiResponse)
                {
                    resultado = response.Result;
                    return true;
                }
                throw new Exception("Error se obtuvo respuesta inesperada:" + ((response.Result != null) ? response.Result.GetType().FullName : "Null Data"));
            }
            catch (Exception ex)
            {
                // The exception message goes into Mensaje and its type and stack are dropped, so
                // the caller gets only the text.
                resultado = new ErrorResponse
                {
                    ErrorID = "CFDi-9999",
                    Mensaje = ex.Message
                };
                return false;
            }
        }

        /// <summary>
        /// Version 4 variant taking CFDiRequestV4, with the same result mapping as V3.
        /// </summary>
        [ComVisible(true)]
        public bool GenerarPrefacturaV4(CFDiRequestV4 request, string user, string passwordEncoded, out OperationResult resultado)
        {
            ServiciosElectronicClient client = new ServiciosElectronicClient();
            OperationRequest operationRequest = new OperationRequest
            {
                DataOperation = new OperationHeader
                {
                    Action = Operacion.GeneraCFDi,
                    DateOperation = DateTime.Now,
                    PasswordEncoded = passwordEncoded,
                    UserName = user,
                    Version = 4
                },
                RequestData = request
            };
            try
            {
                OperationResponse response = client.Channel.InvokeProcess(operationRequest);
                if (response.Result is ErrorResponse)
                {
                    resultado = response.Result;
                    return false;
                }
                else if (response.Result is CFDiResponse)
                {
                    resultado = response.Result;
                    return true;
                }
                // The message names the unexpected result by its namespace-qualified type name.
                // Example: a CFDiExtraResponse coming back here would be reported by its full name
                // under CFDi-9999.
                throw new Exception("Error se obtuvo respuesta inesperada:" + ((response.Result != null) ? response.Result.GetType().FullName : "Null Data"));
            }
            catch (Exception ex)
            {
                resultado = new ErrorResponse
                {
                    ErrorID = "CFDi-9999",
                    Mensaje = ex.Message
                };
                return false;
            }
        }

        /// <summary>
        /// Runs locally: unlike the other public methods, it sends nothing to the service and
        /// builds no OperationRequest.
        /// </summary>
        [ComVisible(true)]
        public string GenerarSello(string cadenaOriginal, string certificateB64, string privateKeyB64, string passwordPrivateKeyB64)
        {
            // Each call builds its own signer from this call's certificate, key and password. An
            // exception from building it or from signing is not caught and reaches the COM caller.
            PKISigner signer = new PKISigner(certificateB64, privateKeyB64, passwordPrivateKeyB64, true);
            // The seal comes straight from GenerateSeal; this method adds no formatting and maps
            // no errors.
            return signer.GenerateSeal(cadenaOriginal);
        }

        /// <summary>
        /// Sends the TimbraCFDi action at Version 1 with a CFDiTimbradoRequest. Success depends on
        /// a CFDiTimbradoResponse, not the CFDiResponse the prefactura methods expect, so a
        /// CFDiResponse here is treated as unexpected.
        /// </summary>
        [ComVisible(true)]
        public bool GenerarFactura(CFDiTimbradoRequest request, string user, string passwordEncoded, out OperationResult resultado)
        {
            ServiciosElectronicClient client = new ServiciosElectronicClient();
            OperationRequest operationRequest = new OperationRequest
            {
                DataOperation = new OperationHeader
                {
                    Action = Operacion.TimbraCFDi,
                    DateOperation = DateTime.Now,
                    PasswordEncoded = passwordEncoded,
                    UserName = user,
                    Version = 1
                },
                RequestData = request
            };
            try
            {
                // Errors from the channel call are caught below and reported as a CFDi-9999
                // ErrorResponse.
                OperationResponse response = client.Channel.InvokeProcess(operationRequest);
                if (response.Result is ErrorResponse)
                {
                    resultado = response.Result;
                    return false;
                }
                else if (response.Result is CFDiTimbradoResponse)
                {
                    resultado = response.Result;
                    return true;
                }
                // Example: a CFDiResponse result reaches this line and becomes a CFDi-9999 error
                // naming its full type.
                throw new Exception("Error se obtuvo respuesta inesperada:" + ((response.Result != null) ? response.Result.GetType().FullName : "Null Data"));
            }
            catch (Exception ex)
            {
                resultado = new ErrorResponse
                {
                    ErrorID = "CFDi-9999",
                    Mensaje = ex.Message
                };
                return false;
            }
        }

        /// <summary>
        /// Cancels through the CancelaCFDi action at Version 1 and reports through a bool and an
        /// error string instead of an OperationResult. The three overloads further down send the
        /// same action at Versions 2 to 4 with PFX-based payloads.
        /// </summary>
        [ComVisible(true)]
        public bool CancelarFactura(string user, string passwordEncoded, string rfcemisor, string comprobanteId, string folioFactura, out string error)
        {
            ServiciosElectronicClient client = new ServiciosElectronicClient();
            // comprobanteId is parsed with new Guid while the request is built, before the try. A
            // string not in a Guid format therefore throws FormatException, and a null throws
            // ArgumentNullException, directly to the caller.
            OperationRequest request = new OperationRequest
            {
                DataOperation = new OperationHeader
                {
                    Action = Operacion.CancelaCFDi,
                    DateOperation = DateTime.Now,
                    PasswordEncoded = passwordEncoded,
                    UserName = user,
                    Version = 1
                },
                RequestData = new CFDiExtraRequest
                {
                    ComprobanteID = new Guid(comprobanteId),
                    FolioComprobante = folioFactura,
                    RFCEmisor = rfcemisor,
                    Data = string.Empty
                }
            };
            // Default text for the out parameter. Each branch below assigns its own value before
            // returning.
            error = "Error inesperado";
            try
            {
                OperationResponse response = client.Channel.InvokeProcess(request);
                if (response.Result is ErrorResponse)
                {
                    ErrorResponse res = (ErrorResponse)response.Result;
                    // Flattens the service error into one string. Example: ErrorID "E1" and
                    // Mensaje "No existe" give "E1 No existe".
                    error = res.ErrorID + " " + res.Mensaje;
                    return false;
                }
                else if (response.Result is CFDiExtraResponse)
                {
                    CFDiExtraResponse resultData = (CFDiExtraResponse)response.Result;
                    // On a CFDiExtraResponse, error receives Data whatever the status, and the
                    // return value is EstatusOperacion. A false return can therefore still carry
                    // service text in error.
                    error = resultData.Data;
                    return resultData.EstatusOperacion;
                }
                error = "Se recibio una respuesta inesperada: " + response.Result.GetType().FullName;
                return false;
            }
            catch (Exception ex)
            {
                // Only the exception message is kept; the caller sees false and that text.
                error = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Fetches the printable version through the VersionImpresa action, which comes back
        /// Base64-encoded in CFDiExtraResponse.Data. On success it returns the decoded bytes with
        /// an empty errorReturn; otherwise it returns null with a message.
        /// </summary>
        [ComVisible(true)]
        public byte[] GenerarVersionImpresa(string user, string passwordEncoded, string rfcemisor, string comprobanteId, string folioFactura, out string errorReturn)
        {
            ServiciosElectronicClient client = new ServiciosElectronicClient();
            // Data carries the document kind as the enum name text of TipoDeDocumentos.Factura,
            // not the empty string that CancelarFactura sends.
            OperationRequest request = new OperationRequest
            {
                DataOperation = new OperationHeader
                {
                    Action = Operacion.VersionImpresa,
                    DateOperation = DateTime.Now,
                    PasswordEncoded = passwordEncoded,
                    UserName = user,
                    Version = 1
                },
                RequestData = new CFDiExtraRequest
                {
                    ComprobanteID = new Guid(comprobanteId),
                    Data = TipoDeDocumentos.Factura.ToString(),
                    RFCEmisor = rfcemisor,
                    FolioComprobante = folioFactura
                }
            };
            try
            {
                // Guid parsing has already happened outside the try, so only the call and the
                // result handling below are covered by the catch.
                OperationResponse response = client.Channel.InvokeProcess(request);
                if (response.Result is ErrorResponse)
                {
                    ErrorResponse res = (ErrorResponse)response.Result;
                    // Thrown on purpose so the catch below turns it into errorReturn. The caller
                    // gets null and "ErrorID Mensaje" rather than an exception.
                    throw new ApplicationException(res.ErrorID + " " + res.Mensaje);
                }
                else if (response.Result is CFDiExtraResponse)
                {
                    CFDiExtraResponse resultData = (CFDiExtraResponse)response.Result;
                    if (resultData.EstatusOperacion)
                    {
                        errorReturn = string.Empty;
                        // Convert.FromBase64String throws FormatException for malformed Data. That
                        // also lands in the catch, giving null and the exception message.
                        return Convert.FromBase64String(resultData.Data);
                    }
                    // A false status puts the service's Data text into errorReturn and returns
                    // null.
                    errorReturn = resultData.Data;
                    return null;
                }
                else
                {
                    errorReturn = "Se recibio una respuesta inesperada: " + response.Result.GetType().FullName;
                    return null;
                }
            }
            catch (Exception ex)
            {
                // Every failure path returns null, so callers must test for null before using the
                // bytes.
                errorReturn = ex.Message;
                return null;
            }
        }

        /// <summary>
        /// Same as GenerarVersionImpresa but with Action VersionImpresaAcuse.
        /// </summary>
        [ComVisible(true)]
        public byte[] GenerarVersionImpresaAcuse(string user, string passwordEncoded, string rfcemisor, string comprobanteId, string folioFactura, out string errorReturn)
        {
            // A new client per call, as in every other service method here.
            ServiciosElectronicClient client = new ServiciosElectronicClient();
            // Data again sends the Factura document kind by its enum name, and comprobanteId is
            // again parsed before the try.
            OperationRequest request = new OperationRequest
            {
                DataOperation = new OperationHeader
                {
                    Action = Operacion.VersionImpresaAcuse,
                    DateOperation = DateTime.Now,
                    PasswordEncoded = passwordEncoded,
                    UserName = user,
                    Version = 1
                },
                RequestData = new CFDiExtraRequest
                {
                    ComprobanteID = new Guid(comprobanteId),
                    Data = TipoDeDocumentos.Factura.ToString(),
                    RFCEmisor = rfcemisor,
                    FolioComprobante = folioFactura
                }
            };
            try
            {
                OperationResponse response = client.Channel.InvokeProcess(request);
                if (response.Result is ErrorResponse)
                {
                    ErrorResponse res = (ErrorResponse)response.Result;
                    // The service error is thrown and caught locally, so a service-reported error
                    // reaches the caller as null plus "ErrorID Mensaje" and not as an exception.
                    throw new ApplicationException(res.ErrorID + " " + res.Mensaje);
                }
                else if (response.Result is CFDiExtraResponse)
                {
                    CFDiExtraResponse resultData = (CFDiExtraResponse)response.Result;
                    if (resultData.EstatusOperacion)
                    {
                        errorReturn = string.Empty;
                        // Data is decoded from Base64; a malformed string goes to the catch and
                        // returns null.
                        return Convert.FromBase64String(resultData.Data);
                    }
                    errorReturn = resultData.Data;
                    return null;
                }
                else
                {
                    // Unexpected result types produce a message with the full type name and a null
                    // return.
                    errorReturn = "Se recibio una respuesta inesperada: " + response.Result.GetType().FullName;
                    return null;
                }
            }
            catch (Exception ex)
            {
                errorReturn = ex.Message;
                return null;
            }
        }

        /// <summary>
        /// Asks the service to resend the invoice to email, which travels in CFDiExtraRequest.Data.
        /// Only a bool comes back. True means a CFDiExtraResponse with EstatusOperacion true, and
        /// any service error, exception from the call, or other result gives false with no detail.
        /// </summary>
        [ComVisible(true)]
        public bool ReenviarFactura(string user, string passwordEncoded, string rfcEmisor, string comprobanteId, string folioFactura, string email)
        {
            ServiciosElectronicClient client = new ServiciosElectronicClient();
            OperationRequest request = new OperationRequest
            {
                DataOperation = new OperationHeader
                {
                    Action = Operacion.ReenvioCFDi,
                    DateOperation = DateTime.Now,
                    PasswordEncoded = passwordEncoded,
                    UserName = user,
                    Version = 1
                },
                RequestData = new CFDiExtraRequest
                {
                    ComprobanteID = new Guid(comprobanteId),
                    Data = email,
                    RFCEmisor = rfcEmisor,
                    FolioComprobante = folioFactura
                }
            };
            try
            {
                OperationResponse response = client.Channel.InvokeProcess(request);
                if (response.Result is ErrorResponse)
                {
                    ErrorResponse res = (ErrorResponse)response.Result;
                    // The text built here is discarded by the catch below, so the caller cannot
                    // see ErrorID or Mensaje.
                    throw new ApplicationException(res.ErrorID + " " + res.Mensaje);
                }
                else if (response.Result is CFDiExtraResponse)
                {
                    CFDiExtraResponse resultData = (CFDiExtraResponse)response.Result;
                    return resultData.EstatusOperacion;
                }
                // Any other result type, including a null Result, falls through to false, because
                // neither type test matches null.
                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// CancelaCFDi overload at Version 2. It cancels with a PFX and its password in a
        /// CFDiCancelacionRequest holding one UUID, and returns the service's OperationResult
        /// directly.
        /// </summary>
        [ComVisible(true)]
        public OperationResult CancelarFactura(string user, string passwordEncoded, string rfcemisor, string comprobanteId, string folioFactura, string passwordPFx, byte[] pfx)
        {
            ServiciosElectronicClient client = new ServiciosElectronicClient();
            // UUIDs is a one-element list built from comprobanteId, parsed before the try like the
            // other methods.
            OperationRequest request = new OperationRequest
            {
                DataOperation = new OperationHeader
                {
                    Action = Operacion.CancelaCFDi,
                    DateOperation = DateTime.Now,
                    PasswordEncoded = passwordEncoded,
                    UserName = user,
                    Version = 2
                },
                RequestData = new CFDiCancelacionRequest
                {
                    PasswordPFX = passwordPFx,
                    PFX = pfx,
                    RFC = rfcemisor,
                    UUIDs = new List<Guid> { new Guid(comprobanteId) }
                }
            };
            try
            {
                OperationResponse response = client.Channel.InvokeProcess(request);
                // Both the ErrorResponse and the CFDiCancelacionResponse branches return the
                // result as is, so the caller must check its runtime type to tell success from
                // failure.
                if (response.Result is ErrorResponse)
                {
                    return response.Result;
                }
                else if (response.Result is CFDiCancelacionResponse)
                {
                    return response.Result;
                }
                // Any other type, or a null Result, becomes ErrorID 9999, without the CFDi- prefix
                // used by the bool-returning methods.
                return new ErrorResponse
                {
                    ErrorID = "9999",
                    Mensaje = "Se obtuvo un tipo de resultado inesperado contacte a soporte"
                };
            }
            catch (Exception ex)
            {
                // Unlike the bool-returning methods, exceptions from the call are rethrown to the
                // caller instead of being mapped to an ErrorResponse.
                throw ex;
            }
        }

        /// <summary>
        /// Version 3 overload: adds the certificate bytes as CERT next to the PFX and otherwise
        /// behaves like the Version 2 overload.
        /// </summary>
        [ComVisible(true)]
        public OperationResult CancelarFactura(string user, string passwordEncoded, string rfcemisor, string comprobanteId, string folioFactura, string passwordPFx, byte[] pfx, byte[] cert)
        {
            ServiciosElectronicClient client = new ServiciosElectronicClient();
            OperationRequest request = new OperationRequest
            {
                DataOperation = new OperationHeader
                {
                    Action = Operacion.CancelaCFDi,
                    DateOperation = DateTime.Now,
                    PasswordEncoded = passwordEncoded,
                    UserName = user,
                    Version = 3
                },
                RequestData = new CFDiCancelacionRequest
                {
                    PasswordPFX = passwordPFx,
                    PFX = pfx,
                    CERT = cert,
                    RFC = rfcemisor,
                    UUIDs = new List<Guid> { new Guid(comprobanteId) }
                }
            };
            try
            {
                // The same type checks follow: ErrorResponse and CFDiCancelacionResponse are
                // returned unchanged, and other types become ErrorID 9999.
                OperationResponse response = client.Channel.InvokeProcess(request);
                if (response.Result is ErrorResponse)
                {
                    return response.Result;
                }
                else if (response.Result is CFDiCancelacionResponse)
                {
                    return response.Result;
                }
                return new ErrorResponse
                {
                    ErrorID = "9999",
                    Mensaje = "Se obtuvo un tipo de resultado inesperado contacte a soporte"
                };
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Version 4 overload: adds MotivoCancelCfdi, the description and UuidMotivCanCfdi to the
        /// Version 3 payload. The parameter DescripMotivoCanCfd fills the property
        /// DescripMotivoCanCfdi, and none of the three strings is checked here.
        /// </summary>
        [ComVisible(true)]
        public OperationResult CancelarFactura(string user, string passwordEncoded, string rfcemisor, string comprobanteId, string folioFactura, string passwordPFx, byte[] pfx, byte[] cert, string MotivoCancelCfdi, string DescripMotivoCanCfd, string UuidMotivCanCfdi)
        {
            ServiciosElectronicClient client = new ServiciosElectronicClient();
            OperationRequest request = new OperationRequest
            {
                DataOperation = new OperationHeader
                {
                    Action = Operacion.CancelaCFDi,
                    DateOperation = DateTime.Now,
                    PasswordEncoded = passwordEncoded,
                    UserName = user,
                    Version = 4
                },
                RequestData = new CFDiCancelacionRequest
                {
                    PasswordPFX = passwordPFx,
                    PFX = pfx,
                    CERT = cert,
                    RFC = rfcemisor,
                    UUIDs = new List<Guid> { new Guid(comprobanteId) },
                    MotivoCancelCfdi = MotivoCancelCfdi,
                    DescripMotivoCanCfdi = DescripMotivoCanCfd,
                    UuidMotivCanCfdi = UuidMotivCanCfdi
                }
            };
            try
            {
                // Result handling matches the Version 2 and Version 3 overloads, and exceptions
                // are rethrown.
                OperationResponse response = client.Channel.InvokeProcess(request);
                if (response.Result is ErrorResponse)
                {
                    return response.Result;
                }
                else if (response.Result is CFDiCancelacionResponse)
                {
                    return response.Result;
                }
                return new ErrorResponse
                {
                    ErrorID = "9999",
                    Mensaje = "Se obtuvo un tipo de resultado inesperado contacte a soporte"
                };
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Queries the status of one UUID with the ConsultarEstatusUUID action at Version 3, using
        /// a CFDiCancelacionNuevoEsquemaRequest. certificado goes into CERT and archivoKey into
        /// PFX. Success is recognised as a CFDiCancelacionResponse, as in the cancellation
        /// overloads.
        /// </summary>
        [ComVisible(true)]
        public OperationResult ConsultarEstatusComprobante(string user, string passwordEncoded, string rfcemisor, string comprobanteId, byte[] certificado, byte[] archivoKey, string contrasenya)
        {
            ServiciosElectronicClient client = new ServiciosElectronicClient();
            // UUIDRespuestas gets one empty string, so it has the same length as the single-entry
            // UUIDs list.
            OperationRequest request = new OperationRequest
            {
                DataOperation = new OperationHeader
                {
                    Action = Operacion.ConsultarEstatusUUID,
                    DateOperation = DateTime.Now,
                    PasswordEncoded = passwordEncoded,
                    UserName = user,
                    Version = 3
                },
                RequestData = new CFDiCancelacionNuevoEsquemaRequest
                {
                    RFC = rfcemisor,
                    UUIDs = new List<Guid> { new Guid(comprobanteId) },
                    UUIDRespuestas = new List<string>{String.Empty},
                    CERT = certificado,
                    PFX = archivoKey,
                    PasswordPFX = contrasenya
                }
            };
            try
            {
                OperationResponse response = client.Channel.InvokeProcess(request);
                if (response.Result is ErrorResponse)
                {
                    return response.Result;
                }
                else if (response.Result is CFDiCancelacionResponse)
                {
                    return response.Result;
                }
                // Other result types become ErrorID 9999; exceptions are rethrown below.
                return new ErrorResponse
                {
                    ErrorID = "9999",
                    Mensaje = "Se obtuvo un tipo de resultado inesperado contacte a soporte"
                };
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Sends the ConsReactUUID action at Version 3 with only the UUID string in the payload.
        /// Unlike the other OperationResult methods, it returns response.Result without checking
        /// its type, so the caller may receive any OperationResult subtype or null.
        /// </summary>
        [ComVisible(true)]
        public OperationResult ConsultaReactivacionUUID(string user, string passwordEncoded, string rfcemisor, string UUID, byte[] certificado, byte[] archivoKey, string contrasenya)
        {
            ServiciosElectronicClient client = new ServiciosElectronicClient();
            OperationRequest request = new OperationRequest
            {
                DataOperation = new OperationHeader
                {
                    Action = Operacion.ConsReactUUID,
                    DateOperation = DateTime.Now,
                    PasswordEncoded = passwordEncoded,
                    UserName = user,
                    Version = 3
                },
                RequestData = new ConsultaReactivacionUUIDRequest
                {
                    UUID = UUID
                }
            };
            try
            {
                // No ErrorResponse check: a service error is returned to the caller like any other
                // result.
                OperationResponse response = client.Channel.InvokeProcess(request);
                return response.Result;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Lists pending requests for an RFC through ConsultarPeticionesPendientesRFC at Version 3.
        /// The CFDiCancelacionRequest is reused with a null PFX and password and an empty UUIDs
        /// list, so the RFC is the only payload data besides the header.
        /// </summary>
        [ComVisible(true)]
        public OperationResult ConsultarPeticionesPendientes(string user, string passwordEncoded, string rfcemisor)
        {
            ServiciosElectronicClient client = new ServiciosElectronicClient();
            OperationRequest request = new OperationRequest
            {
                DataOperation = new OperationHeader
                {
                    Action = Operacion.ConsultarPeticionesPendientesRFC,
                    DateOperation = DateTime.Now,
                    PasswordEncoded = passwordEncoded,
                    UserName = user,
                    Version = 3
                },
                RequestData = new CFDiCancelacionRequest
                {
                    PasswordPFX = null,
                    PFX = null,
                    RFC = rfcemisor,
                    UUIDs = new List<Guid>()
                }
            };
            try
            {
                // No Guid is parsed here, so the only exceptions come from the call itself, and
                // they are rethrown.
                OperationResponse response = client.Channel.InvokeProcess(request);
                if (response.Result is ErrorResponse)
                {
                    return response.Result;
                }
                else if (response.Result is CFDiCancelacionResponse)
                {
                    return response.Result;
                }
                return new ErrorResponse
                {
                    ErrorID = "9999",
                    Mensaje = "Se obtuvo un tipo de resultado inesperado contacte a soporte"
                };
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Sends the RespuestaUUIDRequerido action at Version 3 with the caller's uuids and
        /// respuestas lists. The lists are assigned as given, with no check here of their length,
        /// nulls or content.
        /// </summary>
        [ComVisible(true)]
        public OperationResult ResponderSolicitudCancelacion(string user, string passwordEncoded, string rfcEmisor, List<Guid> uuids, List<string> respuestas, byte[] cer, byte[] pfx, string passwordPFx)
        {
            ServiciosElectronicClient client = new ServiciosElectronicClient();
            OperationRequest request = new OperationRequest
            {
                DataOperation = new OperationHeader
                {
                    Action = Operacion.RespuestaUUIDRequerido,
                    DateOperation = DateTime.Now,
                    PasswordEncoded = passwordEncoded,
                    UserName = user,
                    Version = 3
                },
                RequestData = new CFDiCancelacionNuevoEsquemaRequest
                {
                    RFC = rfcEmisor,
                    UUIDs = uuids,
                    UUIDRespuestas = respuestas,
                    CERT = cer,
                    PFX = pfx,
                    PasswordPFX = passwordPFx
                }
            };
            try
            {
                OperationResponse response = client.Channel.InvokeProcess(request);
                if (response.Result is ErrorResponse)
                {
                    return response.Result;
                }
                else if (response.Result is CFDiCancelacionResponse)
                {
                    return response.Result;
                }
                // Other result types become ErrorID 9999, as in the cancellation overloads.
                return new ErrorResponse
                {
                    ErrorID = "9999",
                    Mensaje = "Se obtuvo un tipo de resultado inesperado contacte a soporte"
                };
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

		/// <summary>
		/// Sends ConsultaRequestUUIDReact at Version 4 with only the UUID in a
		/// ConsultaReactivacionUUIDRequest. Like ConsultaReactivacionUUID at Version 3, it returns
		/// response.Result with no type check.
		/// </summary>
		[ComVisible(true)]
		public OperationResult ConsultaRequestUUIDReactivarTicketGlobal(string user, string passwordEncoded, string rfcemisor, string UUID, byte[] certificado, byte[] archivoKey, string contrasenya)
		{
			ServiciosElectronicClient client = new ServiciosElectronicClient();
			OperationRequest request = new OperationRequest
			{
				DataOperation = new OperationHeader
				{
					Action = Operacion.ConsultaRequestUUIDReact,
					DateOperation = DateTime.Now,
					PasswordEncoded = passwordEncoded,
					UserName = user,
					Version = 4
				},
				RequestData = new ConsultaReactivacionUUIDRequest
				{
					UUID = UUID
				}
			};
			try
			{
				OperationResponse response = client.Channel.InvokeProcess(request);
				return response.Result;
			}
			catch (Exception ex)
			{
				// Exceptions from the call propagate to the COM caller.
				throw ex;
			}
		}
	}
}
