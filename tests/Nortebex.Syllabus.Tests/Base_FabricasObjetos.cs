/*
 * Feeds "Key=Value;" factory strings to ObjectFactoryAttributeParser. It checks the resolved type,
 * the stereotype inferred from the type name's suffix, and the entity name left after the suffix
 * is dropped. It also checks that each kind of malformed string throws its own exception type.
 */
using System;
using Nortebex.Syllabus.Framework.Core;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Framework.Exceptions;
using Nortebex.Syllabus.ObjectFactories;
using Xunit;

namespace Nortebex.Syllabus.Tests
{
    /// <summary>
    /// The factory strings of [ObjectFactory] decide the business type, its stereotype and the
    /// entity whose DAO serves it.
    /// </summary>
    [Collection("Programa")]
    public class Base_FabricasObjetos
    {
        /// <summary>
        /// Uses a new parser for each string, so no state carries over between parses.
        /// </summary>
        private static IObjectFactoryData Leer(string cadena)
        {
            return new ObjectFactoryAttributeParser().Parse(cadena);
        }

        [Fact]
        public void CadaEstereotipoDaElNombreDeSuEntidad()
        {
            var info = Leer("Object=UsuarioInfo;Assembly=Nortebex.Syllabus.Framework.Core");
            Assert.Equal(typeof(UsuarioInfo), info.ObjectType);
            // An Info suffix gives ReadOnlyChild and drops the suffix, so UsuarioInfo becomes
            // Usuario.
            Assert.Equal(Stereotype.ReadOnlyChild, info.Stereotype);
            Assert.Equal("Usuario", info.EntityName);

            // Cmd and List suffixes are removed the same way.
            Assert.Equal("GetFechaSistema", Leer("Object=GetFechaSistemaCmd;Assembly=Nortebex.Syllabus.Framework.Core").EntityName);
            Assert.Equal("FuncionalidadRecurso", Leer("Object=FuncionalidadRecursoList;Assembly=Nortebex.Syllabus.Framework.Core").EntityName);

            // A trailing "s" on UsuarioRols means an editable child list. The entity and the child
            // type are both UsuarioRol.
            var hijas = Leer("Object=UsuarioRols;Assembly=Nortebex.Syllabus.Framework.Core");
            Assert.Equal(Stereotype.EditableChildList, hijas.Stereotype);
            Assert.Equal("UsuarioRol", hijas.EntityName);
            Assert.Equal(typeof(UsuarioRol), hijas.GetChildType());

            // A lookup without an Entity key falls back to the shared CatalogoLookup, and an
            // explicit Entity overrides it.
            Assert.Equal("CatalogoLookup", Leer("Object=EstadoSesionLookup;Assembly=Nortebex.Syllabus.Framework.Core").EntityName);
            Assert.Equal("Tipo", Leer("Object=TipoContenidoLookup;Assembly=Nortebex.Syllabus.Framework.Core;Entity=Tipo").EntityName);
        }

        [Fact]
        public void LasCadenasMalFormadasSeRechazan()
        {
            // A string without an Object key throws ArgumentOutOfRangeException.
            Assert.Throws<ArgumentOutOfRangeException>(() => Leer("Stereotype=Command;Entity=IsActiveAccount;Assembly=Nortebex.Syllabus.Framework.Core"));
            // A doubled "=" throws ArgumentException.
            Assert.Throws<ArgumentException>(() => Leer("Object==UsuarioInfo;Assembly=Nortebex.Syllabus.Framework.Core"));
            // An empty segment in the assembly name throws FormatException.
            Assert.Throws<FormatException>(() => Leer("Object=UsuarioInfo;Assembly=Nortebex..Framework"));
            // A type that cannot be found throws TypeNotFoundException.
            Assert.Throws<TypeNotFoundException>(() => Leer("Object=NoExiste;Assembly=Nortebex.Syllabus.Framework.Core"));
        }
    }
}
