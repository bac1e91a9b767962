/*
 * Checks the rules that the base classes give every business object. An invalid root refuses to
 * save and reports its broken rules, a child list refuses a second item with the same code, and
 * paging criteria accept only limits from 1 to 300, a non-negative offset and non-null criteria.
 */
using System;
using Csla.Validation;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Framework.Exceptions;
using Xunit;

namespace Nortebex.Syllabus.Tests
{
    /// <summary>
    /// Rules that every business object inherits from the framework's base classes.
    /// </summary>
    [Collection("Programa")]
    public class Base_ObjetosNegocio
    {
        [Fact]
        public void UnObjetoInvalidoNoSeGuardaYDiceQueReglasIncumple()
        {
            var raiz = RaizDePrueba.Nueva();

            Assert.False(raiz.IsValid);
            var ex = Assert.Throws<ValidationException>(() => raiz.Save());
            // The exception message is exactly the text of the broken-rules collection.
            Assert.Equal(raiz.BrokenRulesCollection.ToString(), ex.Message);
            Assert.Contains("requerido", ex.Message, StringComparison.OrdinalIgnoreCase);
            // The failed save leaves the Id at 0.
            Assert.Equal(0, raiz.Id);
        }

        [Fact]
        public void UnaListaHijaRechazaElMismoElementoDosVeces()
        {
            // Passing true lets Activator call non-public constructors, so the objects are built
            // without factory methods.
            var lista = (HijasDePrueba)Activator.CreateInstance(typeof(HijasDePrueba), true);
            var hija = (HijaDePrueba)Activator.CreateInstance(typeof(HijaDePrueba), true);
            hija.Codigo = "A1";
            lista.Add(hija);
            var otra = (HijaDePrueba)Activator.CreateInstance(typeof(HijaDePrueba), true);
            otra.Codigo = "A1";

            // The duplicate code throws, the list keeps only the first item, and that item's
            // parent is the list.
            Assert.Throws<ItemDuplicadoException>(() => lista.Add(otra));
            Assert.Single(lista);
            Assert.Same(lista, hija.GetForeParent<HijasDePrueba>());
        }

        [Fact]
        public void LaPaginacionAceptaDeUnoATrescientosRegistros()
        {
            var criterio = new CriterioDePrueba();

            // The two-argument constructor uses a default limit of 20.
            Assert.Equal(20, new PagingCriteria(criterio, 0).limit);
            // 300 is the largest limit accepted, and 301 fails.
            Assert.Equal(300, new PagingCriteria(criterio, 40, 300).limit);
            Assert.Throws<ArgumentException>(() => new PagingCriteria(criterio, 0, 301));
            // A limit of 0, a negative offset and null criteria are each rejected.
            Assert.Throws<ArgumentException>(() => new PagingCriteria(criterio, 0, 0));
            Assert.Throws<ArgumentException>(() => new PagingCriteria(criterio, -1, 10));
            Assert.Throws<ArgumentNullException>(() => new PagingCriteria(null, 0, 10));
        }
    }
}
