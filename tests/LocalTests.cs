using System.Text.RegularExpressions;
using LansaNix.Framework.CFDi.Engine;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Lo que se hace en el equipo, sin el servicio: el sello y la licencia
    /// </summary>
    public class LocalTests
    {
        // Llave RSA de 1024 bits de prueba, su certificado autofirmado (DER) y la llave en PKCS#8
        // cifrado (DER) con contraseña 12345678a, hechos con openssl.
        private const string Certificado = "MIICLDCCAZWgAwIBAgIUNxR4NU+ECq1cb6bgBNLm+HQZ6J0wDQYJKoZIhvcNAQELBQAwKDEPMA0GA1UEAwwGUHJ1ZWJhMRUwEwYDVQQKDAxBQUEwMTAxMDFBQUEwHhcNMjYxMjEzMTkyNTM2WhcNMzYxMjEwMTkyNTM2WjAoMQ8wDQYDVQQDDAZQcnVlYmExFTATBgNVBAoMDEFBQTAxMDEwMUFBQTCBnzANBgkqhkiG9w0BAQEFAAOBjQAwgYkCgYEA14Sg/o7E84RmTiaO8CmyluSj1KifabpjD/Pd52qolgeFVoAbrqtpWQO0MQ/+3qN5NDh7ZvWzYzfs514Ks582ce96sSuE3XP4cMymdrwAcFPjHjt0TX2Wb6sc+XHnQzLooeJ+6HcTjFKWjX1TN6FhCrc3n1zpEmk4u/fr9oBaLXMCAwEAAaNTMFEwHQYDVR0OBBYEFAnFCQYPUqUk59grO9GbSfbLWelkMB8GA1UdIwQYMBaAFAnFCQYPUqUk59grO9GbSfbLWelkMA8GA1UdEwEB/wQFMAMBAf8wDQYJKoZIhvcNAQELBQADgYEAwTQVuUHcADvwghi8o/khzSJ/O+k4ipbovnU/dihez6UkQ7xnXA0YfHHSI3berQis9UZ368uZeeJnfHi3gZyfMWufBVxxZUEt95DsX2L9NeXXRQuGpRxuddMpf7Ua3envRtZtOq2m57qyPRvnTms1OykImQf/edTE+vKTnMnjKp8=";
        private const string Llave = "MIIC1DBOBgkqhkiG9w0BBQ0wQTApBgkqhkiG9w0BBQwwHAQIFqZhTNvICpACAggAMAwGCCqGSIb3DQIJBQAwFAYIKoZIhvcNAwcECAJcjfvLzobXBIICgFF12lkJkhfqVp8JM4sNAtw5OjSYOO2UygRlH7eyKYPGjlVkq8mMpkxu5xErdl0EIgoRbkKOpEXi4ADvGj+orsXZjqCJcBwRQ09pebp+lqpcHLKERhASi0s8WmBYvbd5mLEgSs0ZeXZV17vIgMyDV+mtR2611xU0xTtJeZEl8QbHfvOypn9+fxwjhHq3QMFKHTYSg3VtBSyY0IAo6X2QrWVu71GQC2Ty382QuyOhEnvTXeipPjrvf9y9u35wgg25ScLnp3kPig9JPmHeB2o8UhLxzx4VSAXxCcAol7Eo9umYartDHES2WEeRP5llw8yALFFK9vlnd1AOK/EaAPowBk/yj2E7SMjDEorQhWFA0CB1bzfTOyBH7gEkDTybGWOZy4L0U5nTHgPvM5YX2W8wYHpvQkUr/iRRW+hLc597BxxcNlSaPA/a1R5wb2jhirvraMPeC6arScqNWhtC+WxpO8W/TLM4Fvj9G3CP3462UPBkk/qjuekUiBmxvZhYifEgFmp+pdkaX/k/UY3oD+W/1BmPFiGBipTMbu8elNGp3WWkKm0tBdMXn7giV8MedgT63jS+45pC7mZtryhd+5sI3mxmLtVPgHnoou2m+eONDpion/w62ersX5C3NA1KhjoXUAwdAv9jVELhL75wItOLtrNadAr06g1Rnln4qYjHwvgDvx/RHX+OyG/bQjriPRlnCj+GBLFfsiz9RRsYXssmSwJefqbCUyY5pGjFfsqW452KbGipXUAFfCh0ocpgTAEewSQ9m9Z4WTm/98tibS5C5MD/9enJY9N4PPZfDqx3GlnQ4gHkFrkg+kZ14i5cYGsMwOGCSCqJx6DU3kBvJVaZPSk=";
        private const string Password = "MTIzNDU2Nzhh";
        private const string Cadena = "||4.0|A|1|prueba||";
        // openssl dgst -sha256 -sign de la cadena con la misma llave
        private const string Sello = "FeIQTkPBLIVItMzKg9LH2yeiwgtY6bipBuC6zNO3U3wW/s609xXkbJmNKNYBlw11lPxxYkfYxvqS1DqoFuvMV8DSJRHXHBJSoykn9CQjF6PVsj1i0mhs/Q2Fugbln67DF63IYVzDyGVfgmrIbpWFPnn0WqMNiXLvvmRsuPuQT3c=";
        // Otra llave RSA de 512 bits, con la misma contraseña, y su sello de la cadena con openssl
        private const string Llave2 = "MIIBrDBOBgkqhkiG9w0BBQ0wQTApBgkqhkiG9w0BBQwwHAQI01IqkbVvUxsCAggAMAwGCCqGSIb3DQIJBQAwFAYIKoZIhvcNAwcECC+CklXN+CFDBIIBWEQBf2rSI1ZFId/oaOVMxQHkNaNORQuGWpnEaeOSVpJ8nH2dbruAMrRAXszSLlD3/7lED8E36EwnnqH56eCUOvbbGqiDSeieXp/jIjd/f/WJAPpofv0kXeNs9UlkH0balQIjanEZ3F6SETqPdbF3WwiP2C+5L0yoskHeCSJ/GJxiSABTDqmjY+C3xo+iz319+cDPfm+q8n4OuDZHi5xpklqIirfl66iz/iYyNgsQzHjvhFTwb4lBiuCUME2OLKrIBxp0Ch9WttY2ygVKc5sRjVxKs+4RKHX7cXVQFQLE5Vp1wNbQh4BGlUxylyW8hjaxHeLmr0N0TUgSglyAC90xURKA//PAuEsDy224+k+LSgnk7XMocy3I0GdOGoni3e9zfAeMva8+Ty+0DXkuuc1clig7/FxegJi0wc4V238yWxOzJRLeLAzpFhC2bH9UHZdkNfJoOqcNbrkE";
        private const string Sello2 = "EnrCRmh6/sqn8IW/kJxjUgNv/7hjhzE01HJR9H9iCDJuaZCngCy7Q0HFt5Z35krYukYWIMnJ6cGC1U7GVgWwJw==";

        [Fact]
        public void GenerarSello_FirmaComoOpenssl()
        {
            Assert.Equal(Sello, new CFDi().GenerarSello(Cadena, Certificado, Llave, Password));
            // Una segunda llave firma con la suya, no con la de la primera llamada
            Assert.Equal(Sello2, new CFDi().GenerarSello(Cadena, Certificado, Llave2, Password));
        }

        [Fact]
        public void GenerarLicencia_RegresaHexadecimal()
        {
            Assert.Matches(new Regex("^([0-9A-F]{2})+$"), new LicenciaGenerator().GenerarLicencia("SERIAL-1"));
        }
    }
}
