/*
 * Holds the status enums used by the business layer and turns any enum into name/value pairs for
 * binding.
 */
using System;
using System.Collections.Generic;

namespace Nortebex.Syllabus.Nucleo.BL
{
    public class Enumerales
    {
        public enum EDITABLE
        {

            SI = 1,
            NO = 2

        }

        public enum ESTADO_CONVENIO
        {
            REGISTRADO = 1,
            VIGENTE = 2,
            CADUCADO = 3
        }

        public enum ESTADO_CATALOGO
        {
            ACTIVO = 1,
            INACTIVO = 2
        }

        /// <summary>
        /// Pairs each enum name with its numeric value by index, relying on GetNames and GetValues
        /// returning members in the same order; for EDITABLE this yields (1, "SI") and (2, "NO").
        /// The (int) unboxing throws for enums whose underlying type is not int.
        /// </summary>
        public static List<Csla.NameValueListBase<int, String>.NameValuePair> BindToEnum(Type enumType)
        {
            String[] names = Enum.GetNames(enumType);
            Array values = Enum.GetValues(enumType);

            List<Csla.NameValueListBase<int, String>.NameValuePair> liNVP = new List<Csla.NameValueListBase<int, string>.NameValuePair>();
            for (int i = 0; i < names.Length; i++)
            {
                liNVP.Add(new Csla.NameValueListBase<int, String>.NameValuePair((int)values.GetValue(i), names[i]));
            }

            return liNVP;
        }
    }
}
