using System;
using System.Collections.Generic;
using CommonServiceLocator;
using Nortebex.Syllabus.Framework;

namespace Nortebex.Syllabus.ObjectFactories
{
    public partial class EditableChildListFactory<TL, TI>
    {
        /// <summary>
        /// Crea la lista hija y la llena con los elementos de la consulta, como hijos ya guardados
        /// (ni nuevos ni modificados) con sus reglas verificadas sobre los valores leídos, de modo
        /// que la lista queda sin cambios.
        /// </summary>
        protected TL DoFetch(Func<IList<TI>> findFunc)
        {
            var objectCreator = ServiceLocator.Current.GetInstance<ICreateObject>();
            var list = objectCreator.CreateInstance<TL>();
            MarkAsChild(list);

            IList<TI> entities = findFunc();
            bool raiseListChangedEvents = list.RaiseListChangedEvents;
            list.RaiseListChangedEvents = false;
            foreach (var entity in entities)
            {
                MarkAsChild(entity);
                MarkOld(entity);
                CheckRules(entity);
                list.Add(entity);
            }
            list.RaiseListChangedEvents = raiseListChangedEvents;
            log.InfoFormat("Se obtiene la lista {0} con {1} elementos", typeof(TL).Name, list.Count);
            return list;
        }
    }
}
