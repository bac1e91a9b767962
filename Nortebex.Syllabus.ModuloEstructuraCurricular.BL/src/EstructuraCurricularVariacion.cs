/*
 * Editable child object for one variation of a curricular structure. Its values are kept as CSLA
 * managed properties, so SetProperty can track changes and run rules. Identity is by name: Equals
 * and GetHashCode both read Nombre, so comparisons and hashed collections treat two variations
 * with the same name as the same entry. Creation and persistence go through the object factory
 * named in the attribute, and the private constructor keeps callers from using new.
 */
using System;
using Csla;
using Csla.Server;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.ModuloEstructuraCurricular.BL
{
    /// <summary>
    /// Variación editable de una estructura curricular: vigencia, total de créditos y el ente que
    /// la autorizó.
    /// </summary>
    [Serializable]
    [ObjectFactory("Object=EstructuraCurricularVariacion;Assembly=Nortebex.Syllabus.ModuloEstructuraCurricular.BL")]
    public class EstructuraCurricularVariacion : SyEditableChildBase<EstructuraCurricularVariacion>
    {
        #region Propiedades

        /// <summary>
        /// Registered with a lambda, so the property name is taken from the expression rather than
        /// a string and follows a rename.
        /// </summary>
        private static PropertyInfo<string> NombreProperty = RegisterProperty<string>(e => e.Nombre);
        public string Nombre
        {
            get { return GetProperty(NombreProperty); }
            set { SetProperty(NombreProperty, value); }
        }

        /// <summary>
        /// FechaCreacion and FechaCaducidad are non-nullable DateTime values. An unset date reads
        /// as DateTime.MinValue, not null.
        /// </summary>
        private static PropertyInfo<DateTime> FechaCreacionProperty = RegisterProperty<DateTime>(e => e.FechaCreacion);
        public DateTime FechaCreacion
        {
            get { return GetProperty(FechaCreacionProperty); }
            set { SetProperty(FechaCreacionProperty, value); }
        }

        private static PropertyInfo<DateTime> FechaCaducidadProperty = RegisterProperty<DateTime>(e => e.FechaCaducidad);
        public DateTime FechaCaducidad
        {
            get { return GetProperty(FechaCaducidadProperty); }
            set { SetProperty(FechaCaducidadProperty, value); }
        }

        private static PropertyInfo<string> DescripcionProperty = RegisterProperty<string>(e => e.Descripcion);
        public string Descripcion
        {
            get { return GetProperty(DescripcionProperty); }
            set { SetProperty(DescripcionProperty, value); }
        }

        private static PropertyInfo<int> TotalCreditosProperty = RegisterProperty<int>(e => e.TotalCreditos);
        public int TotalCreditos
        {
            get { return GetProperty(TotalCreditosProperty); }
            set { SetProperty(TotalCreditosProperty, value); }
        }

        private static PropertyInfo<int> AutorizadoPorIdProperty = RegisterProperty<int>(e => e.AutorizadoPorId);
        public int AutorizadoPorId
        {
            get { return GetProperty(AutorizadoPorIdProperty); }
            set { SetProperty(AutorizadoPorIdProperty, value); }
        }

        private static PropertyInfo<string> AutorizadoPorNombreProperty = RegisterProperty<string>(e => e.AutorizadoPorNombre);
        public string AutorizadoPorNombre
        {
            get { return GetProperty(AutorizadoPorNombreProperty); }
            set { SetProperty(AutorizadoPorNombreProperty, value); }
        }

        private static PropertyInfo<bool> VigenteProperty = RegisterProperty<bool>(e => e.Vigente);
        /// <summary>
        /// Se lee de la base pero no se guarda.
        /// </summary>
        public bool Vigente
        {
            get { return GetProperty(VigenteProperty); }
            set { SetProperty(VigenteProperty, value); }
        }

        #endregion

        #region Métodos de negocio base

        /// <summary>
        /// Dos variaciones son la misma si tienen el mismo nombre.
        /// </summary>
        public override bool Equals(EstructuraCurricularVariacion other)
        {
            // ReadProperty is used instead of GetProperty, so the comparison skips authorization
            // checks on the property. For example, two variations named "Plan A" are equal
            // whatever their dates or credits. Two null names are also equal, since
            // string.Equals(null, null) is true.
            return string.Equals(ReadProperty(NombreProperty), other.ReadProperty(NombreProperty));
        }

        public override int GetHashCode()
        {
            // A null name hashes as the empty string, so no NullReferenceException is thrown.
            // Equal names always give equal hashes, which keeps this consistent with Equals.
            return (ReadProperty(NombreProperty) ?? string.Empty).GetHashCode();
        }

        #endregion

        /// <summary>
        /// Private, so instances are made only through the factory path named in the attribute.
        /// </summary>
        private EstructuraCurricularVariacion()
        { /* require use of factory methods */ }
    }
}
