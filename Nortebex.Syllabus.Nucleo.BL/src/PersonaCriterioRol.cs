/*
 * Criteria object that carries two integers, an identification and a person-role code, used to
 * select person roles. Each value is a CSLA managed property registered once for the type, and the
 * getters and setters go through GetProperty and SetProperty so the base class tracks them. Nuevo
 * creates an instance through the data portal, and the private constructor keeps outside code from
 * using new.
 */
using System;
using Nortebex.Syllabus.Framework.Csla.Base;
using Csla;
using System.ComponentModel.DataAnnotations;
using Nortebex.Syllabus.Framework.Core;
using Csla.Server;
using Csla.Data;
using System.Data.SqlClient;
using System.Data.Common;
using System.IO;
using System.Security.Principal;
using System.Security.Permissions;
using System.Reflection;
using System.Resources;
using Csla.Serialization.Mobile;
using Csla.Serialization;
using Csla.Validation;
using System.Xml.Serialization;
using Nortebex.Syllabus.Framework.Validations;
using Nortebex.Syllabus.Recursos.BL;

namespace Nortebex.Syllabus.Nucleo.BL
{
    [Serializable]
    public class PersonaCriterioRol : SyCriteriaBase<PersonaCriterioRol>
    {
        /// <summary>
        /// Registered statically, so all instances share one descriptor whose name matches the
        /// public property below.
        /// </summary>
        private static PropertyInfo<int> IdentificacionProperty = RegisterProperty<int>(new PropertyInfo<int>("Identificacion", "Identificacion"));
        public int Identificacion
        {
            get
            {
                return GetProperty<int>(IdentificacionProperty);
            }

            set
            {
                SetProperty<int>(IdentificacionProperty, value);
            }
        }

        /// <summary>
        /// Same pattern as Identificacion; as an int it holds 0 until something sets it.
        /// </summary>
        private static PropertyInfo<int> CodigoRolPersonaProperty = RegisterProperty<int>(new PropertyInfo<int>("CodigoRolPersona", "CodigoRolPersona"));
        public int CodigoRolPersona
        {
            get
            {
                return GetProperty<int>(CodigoRolPersonaProperty);
            }

            set
            {
                SetProperty<int>(CodigoRolPersonaProperty, value);
            }
        }

        /// <summary>
        /// Creating through DataPortal.Create runs any create handling before the criteria is
        /// returned; both values are 0 unless that handling sets them.
        /// </summary>
        public static PersonaCriterioRol Nuevo()
        {
            return Csla.DataPortal.Create<PersonaCriterioRol>();
        }
        private PersonaCriterioRol()
        { }
    }
}
