/*
 * Requires a Csla IExtendedBindingList holding at least one item. Unlike most of these validators,
 * null fails, as does a value of any other type.
 */
using System;
using Csla.Core;

namespace Nortebex.Syllabus.Framework.Validations
{
	[Serializable]
	[AttributeUsage( AttributeTargets.Field | AttributeTargets.Property, AllowMultiple = false )]
	public class ListaNoVaciaAttribute : AbstractValidacionNombreAmigable
	{
		public ListaNoVaciaAttribute()
		{
			if (ErrorMessage == null && ErrorMessageResourceType == null && ErrorMessageResourceName == null)
				MensajeErrorDefecto = Recursos.ListaNoVaciaMensajeGenerico;			
		}

		public override bool IsValid(object value)
		{
			var lista = value as IExtendedBindingList;
		    return (lista != null && lista.Count > 0);
		}

	}
}
