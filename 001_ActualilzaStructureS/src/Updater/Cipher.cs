using System;

namespace Updater
{
    /// <summary>
    /// Sustituto del descifrado de la ruta del repositorio y de los datos de actualización.
    /// Los datos que descifra están ocultos en el formulario a propósito; esta copia
    /// del proyecto no los descifra ni trae el descifrador, por eso cada método lanza
    /// una excepción y el formulario termina en su propio aviso de error (103).
    /// </summary>
    public class Cipher
    {
        #region Descifrado
        public string Cls_obtania_strDescifrarRuta(string strRutaCifrada)
        {
            throw new NotSupportedException("El descifrado de la ruta no está incluido en esta copia.");
        }

        public string Cls_obtania_strDescifrarDato(string strDatoCifrado)
        {
            throw new NotSupportedException("El descifrado de datos no está incluido en esta copia.");
        }

        public string Cls_obtania_strDescifrarDato(string strDatoCifrado, string strClave)
        {
            throw new NotSupportedException("El descifrado de datos no está incluido en esta copia.");
        }
        #endregion
    }
}
