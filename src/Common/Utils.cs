using System;

namespace LansaNix.Framework.CFDi.Common.Utils
{
    /// <summary>
    /// Utilerías comunes
    /// </summary>
    public static class Utils
    {
        /// <summary>
        /// Convierte los bytes en texto hexadecimal, dos dígitos por byte
        /// </summary>
        /// <param name="bytes">Bytes a convertir</param>
        /// <returns></returns>
        public static string ByteArrayToString(byte[] bytes)
        {
            return BitConverter.ToString(bytes).Replace("-", string.Empty);
        }
    }
}
