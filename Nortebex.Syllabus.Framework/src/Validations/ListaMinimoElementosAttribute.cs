using System;
using Csla.Core;

namespace Nortebex.Syllabus.Framework.Validations
{
	[Serializable]
	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, AllowMultiple = false)]
	public sealed class ListaMinimoElementosAttribute : AbstractValidacionNombreAmigable
	{
		int _minimo;
		public int Minimo
		{
			get { return _minimo; }
			set { _minimo = value; }
		}

		/// <summary>
		/// Falls back to the non-empty-list message when no message or resource is supplied.
		/// </summary>
		public ListaMinimoElementosAttribute(int minimo)
		{
			Minimo = minimo;
			if (ErrorMessage == null && ErrorMessageResourceType == null && ErrorMessageResourceName == null)
				MensajeErrorDefecto = Recursos.ListaNoVaciaMensajeGenerico;			
		}

		/// <summary>
		/// The list needs at least Minimo items: with Minimo 2, two
		/// items are required. Null or any other type fails.
		/// </summary>
		public override bool IsValid(object value)
		{
			var lista = value as IExtendedBindingList;
		    return (lista != null && lista.Count >= Minimo);
		}

	}
}
