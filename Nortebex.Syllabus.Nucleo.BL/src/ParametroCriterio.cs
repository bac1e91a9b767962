/*
 * Carries search criteria (Nombre, Codigo, CategoriaId) and paging bounds to the data portal. The
 * filter values are CSLA managed properties. Start and Limit are plain fields that callers can set
 * but not read; they are exposed instead as the derived Desde and Hasta bounds. CriteriaBusqueda
 * fills the filters without firing property rules, and the two-argument constructor sets only the
 * paging fields.
 */
using System;
using Csla;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Framework.Validations;
using Csla.Serialization;

namespace Nortebex.Syllabus.Nucleo.BL
{
    [Serializable]
    public class ParametroCriterio : BusinessBase<ParametroCriterio>, ICriteria
    {
        #region Propiedades ICriteria

        /// <summary>
        /// Part of ICriteria; always reports this class itself as the object type.
        /// </summary>
        public Type ObjectType
        {
            get
            {
                return typeof(ParametroCriterio);
            }
        }

        #endregion

        #region Campos de instancia

        private static PropertyInfo<string> NombreProperty = RegisterProperty<string>(p => p.Nombre);
        private static PropertyInfo<string> CodigoProperty = RegisterProperty<string>(p => p.Codigo);
        private static PropertyInfo<int> CategoriaIdProperty = RegisterProperty<int>(p => p.CategoriaId);


        #endregion

        #region Paginación

        /// <summary>
        /// NotUndoable keeps this field out of CSLA's n-level undo snapshots, so CancelEdit does
        /// not restore it.
        /// </summary>
        [NotUndoable]
        private int _start;

        /// <summary>
        /// The getter is private, so outside code can only write the value and reads it back
        /// through Desde and Hasta.
        /// </summary>
        public int Start
        {
            private get { return _start; }
            set { _start = value; }
        }

        [NotUndoable]
        private int _limit;
        public int Limit
        {
            private get { return _limit; }
            set { _limit = value; }
        }

        /// <summary>
        /// One-based first row: Start 0 gives Desde 1.
        /// </summary>
        public int Desde
        {
            get
            {
                return Start + 1;
            }
        }

        /// <summary>
        /// Start 0 and Limit 10 give Desde 1 and Hasta 11; with Limit 0, Hasta equals Desde.
        /// </summary>
        public int Hasta
        {
            get
            {
                return Desde + Limit;
            }
        }

        #endregion

        #region Propiedades

        public string Nombre
        {
            get { return GetProperty(NombreProperty); }
            set { SetProperty(NombreProperty, value); }
        } 

        public string Codigo
        {
            get { return GetProperty(CodigoProperty); }
            set { SetProperty(CodigoProperty, value); }
        }

        public int CategoriaId
        {
            get { return GetProperty(CategoriaIdProperty); }
            set { SetProperty(CategoriaIdProperty, value); }
        }  
        #endregion

        #region Inicializadores

        public static ParametroCriterio NewParametroCriterio()
        {
            return DataPortal.Create<ParametroCriterio>();
        }

        #endregion

        #region Factory Methods

        #endregion

        #region Overrides
        protected override void AddBusinessRules()
        {
            base.AddBusinessRules();            
        }
        #endregion

        #region Metodos

        #endregion

        #region Constructores

        /// <summary>
        /// Public parameterless constructor, so instances can be created with new as well as
        /// through NewParametroCriterio.
        /// </summary>
        public ParametroCriterio()
        {
        }



        /// <summary>
        /// Criterio utilizado para la paginación
        /// </summary>
        /// <param name="start">Primer elemento de la página</param>
        /// <param name="limit">Número de elementos por página</param>
        public ParametroCriterio(int start, int limit)
        {
            _start = start;
            _limit = limit;
        }

        public static ParametroCriterio CriteriaBusqueda(string Nombre,string Codigo,int CategoriaId)
        {
            // LoadProperty stores each value without running business rules or authorization
            // checks, unlike the public setters, which go through SetProperty.
            var criteria = DataPortal.Create<ParametroCriterio>();
            criteria.LoadProperty(NombreProperty, Nombre);
            criteria.LoadProperty(CodigoProperty, Codigo);
            criteria.LoadProperty(CategoriaIdProperty, CategoriaId);
            return criteria;
        }



        #endregion
    }
}
