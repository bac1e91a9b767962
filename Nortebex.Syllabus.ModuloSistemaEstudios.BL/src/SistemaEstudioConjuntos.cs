using System;
using System.Data;
using System.Linq;
using Csla;
using Csla.Data;
using Csla.Core;
using Csla.Server;
using System.ComponentModel.DataAnnotations;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.ModuloSistemaEstudios.BL
{
    [Serializable]
    [ObjectFactory("Object=SistemaEstudioConjuntos;Assembly=Nortebex.Syllabus.ModuloSistemaEstudios.BL")]
    public class SistemaEstudioConjuntos : SyEditableChildListBase<SistemaEstudioConjuntos, SistemaEstudioConjunto>
    {
        #region Overrides - overrides basic methods from CSLA framework

       
        public void Add(SistemaEstudioConjunto item)
        {
            //Se asigna a los nuevos un valor negativo de tal modo que se pueda identificar la relacion con los nuevos modelos y materias
            if (item.IsNew && item.Id == 0) //(si es diferente de cero se asume que la propiedad Id ha sido asignada en el Framwework)
            {
                int idHistorico = -1;
                // With no new items yet, the count starts at -1 instead of using the Min of
                // existing positive Ids. This also keeps Min from running on an empty list, where
                // it would throw.
                if (this.Items.Where(whr => whr.IsNew).Count() > 0)
                {
                    // Takes the minimum over all items, so with new items at -1 and -2 the next
                    // one gets -3. If a new item kept a framework-assigned positive Id, the result
                    // can be zero or positive.
                    idHistorico = this.Items.Select(p => p.Id).Min() - 1;
                }
                item.setNewId(idHistorico);
            }
            base.Add(item);
        }

        #endregion

        #region Factory Methods - methods for creating and fetching SistemaEstudioConjuntos

        /// <summary>
        /// Create new collection.
        /// </summary>
        public static SistemaEstudioConjuntos NewSistemaEstudioConjuntos()
        {
            // Created as a child list, so it is saved through its parent.
            return DataPortal.CreateChild<SistemaEstudioConjuntos>();
        }

        /// <summary>
        /// Fetch existing collection.
        /// </summary>
		/// <param name="padre">Parent object.</param>
        public static SistemaEstudioConjuntos GetSistemaEstudioConjuntos(SistemaEstudio padre)
        {
            
            // Loads by the parent's Id, so padre must not be null.
            return DataPortal.Fetch<SistemaEstudioConjuntos>(new Csla.SingleCriteria<SistemaEstudioConjuntos, int>(padre.Id));
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Prevent direct creation.
        /// </summary>
		private SistemaEstudioConjuntos()
        { }

        #endregion

        
    }
}
