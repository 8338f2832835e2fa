/*
 * Imports the standard COM IObjectSafety interface by its fixed IID, through which a host queries
 * and sets a component's safety options per interface.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace LansaNix.Framework.CFDi.Engine
{
    /// <summary>
    /// IObjeto safety obligatorio para componentes COM
    /// </summary>
    [ComImport, Guid("CB5BDC81-93C1-11cf-8F20-00805F2CD064"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    interface IObjectSafety
    {
        /// <summary>
        /// PreserveSig keeps the HRESULT as the int return rather than raising exceptions.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.PreserveSig)]
        int GetInterfaceSafetyOptions(ref Guid riid, out int pdwSupportedOptions, out int pdwEnabledOptions);
        /// <summary>
        /// dwOptionSetMask selects which option bits change; dwEnabledOptions gives their values.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.PreserveSig)]
        int SetInterfaceSafetyOptions(ref Guid riid, int dwOptionSetMask, int dwEnabledOptions);
    }

}
