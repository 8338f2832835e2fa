using System;
using System.Text;
using LansaNix.Framework.CFDi.Common.Utils;
using System.Management;
using PS_Factura_Common.Crypto;
using System.Runtime.InteropServices;

namespace LansaNix.Framework.CFDi.Engine
{
    /// <summary>
    /// Clase que se va a utilizar para generar la licencia de uso correspondiente para la PAC
    /// </summary>
    public class LicenciaGenerator
    {
        /// <summary>
        /// Método que retorna la licencia de uso generada 
        /// </summary>
        /// <param name="serialKey">Serial Number Key a validar</param>
        [ComVisible(true)]
        public string GenerarLicencia(string serialKey)
        {
            //Obtenemos VolumenSerial
            string volumenSerial = GetVolumenSerial(GetHardDrive());

            //Obtener el processorId
            string processorId = GetCPUID();

            // Pads to 16 characters so the substrings below never run past the end. IDs longer
            // than 16 are left as they are, so Substring(13) then returns more than three
            // characters.
            if (processorId.Length <= 16)
                processorId = processorId.PadRight(16, '0');

            // With a 16-character ID the layout is chars 13-15, then 1-4, then the volume serial,
            // then 4-7. Changing this order or any offset changes every license already issued.
            string licenseProcessorID = processorId.Substring(13) + processorId.Substring(1, 4) +
                volumenSerial + processorId.Substring(4, 4);

            //Encriptar la licencia basado en el serialKey
            PS_Factura_Common.Crypto.Utils utils = new PS_Factura_Common.Crypto.Utils();
            // The same hardware and serialKey must always give the same bytes. Only the random
            // fallbacks break that.
            string result = LansaNix.Framework.CFDi.Common.Utils.Utils.ByteArrayToString(utils.Encrypt(Encoding.UTF8.GetBytes(licenseProcessorID), serialKey));

            //Retornar la licencia encriptada
            return result;
        }

        /// <summary>
        /// Método usado para obtener el drive del disco duro que contiene el Sistema operativo
        /// </summary>
        /// <returns></returns>
        private string GetHardDrive()
        {
            // Stays empty when no fixed drive is ready. The WMI query then asks for ":" and fails
            // over to a random serial.
            string ret = string.Empty;
            // Takes the first ready fixed drive in enumeration order, which need not be the system
            // drive.
            foreach (System.IO.DriveInfo d in System.IO.DriveInfo.GetDrives())
            {
                if (d.IsReady == true)
                {
                    if (d.DriveType == System.IO.DriveType.Fixed)
                    {
                        ret = d.RootDirectory.Name;
                        break;
                    }
                }
            }

            // "C:\" becomes "C" because two characters are removed, both the colon and the
            // backslash. GetVolumenSerial adds the colon back.
            if (ret.EndsWith("\\"))
                ret = ret.Substring(0, ret.Length - 2);

            return ret;
        }

        /// <summary>
        /// Obtenemos el volumen serial del hardisk a partir del letra del drive
        /// </summary>
        /// <param name="drive">Drive a de donde se va a obtener el volumen serial</param>
        /// <returns></returns>
        private string GetVolumenSerial(string drive)
        {
            try
            {
                // The device ID must be a letter followed by a colon, for example "C:".
                ManagementObject disk = new ManagementObject("win32_logicaldisk.deviceid=\"" + drive + ":\"");
                if (disk != null)
                {
                    disk.Get();
                    // Throws when the property is null. The catch below then returns a random
                    // value instead.
                    string volumeSerial = disk["VolumeSerialNumber"].ToString();
                    disk.Dispose();
                    return volumeSerial;
                }
                else
                    return GenerateRandomString();
            }
            catch
            {
                // Any WMI failure yields a new random string on every call, so the license is not
                // repeatable on that machine.
                return GenerateRandomString();
            }
        }

        /// <summary>
        /// Metodo utilizado para generar un número random que se pueda utilizar para mandar un error en caso de que no pueda leerse
        /// el serial del hardware.
        /// </summary>
        /// <returns></returns>
        private string GenerateRandomString()
        {
            // Random is seeded from the clock, so two calls very close together can return the
            // same bytes.
            Random rnd = new Random();
            byte[] bytes = new byte[20];
            rnd.NextBytes(bytes);
            return LansaNix.Framework.CFDi.Common.Utils.Utils.ByteArrayToString(bytes);
        }

        /// <summary>
        /// Metodo utilizado para leer el CPUI del hardware 
        /// </summary>
        /// <returns></returns>
        private string GetCPUID()
        {
            string cpuInfo = string.Empty;
            try
            {
                ManagementClass mc = new ManagementClass("win32_processor");
                ManagementObjectCollection moc = mc.GetInstances();

                foreach (ManagementBaseObject mo in moc)
                {
                    // Only the first processor instance is used, even on multi-socket machines.
                    if (cpuInfo == string.Empty)
                    {
                        cpuInfo = mo.Properties["processorID"].Value.ToString();
                        break;
                    }
                }
            }
            catch
            {
                //NOTHING HERE
            }

            // Also covers a WMI exception or a machine with no processor instances.
            if (cpuInfo == string.Empty)
                cpuInfo = GenerateRandomString();

            return cpuInfo;
        }
    }
}
