/*
 * Round-trips objects through two serializers. The container's ISerializer keeps a new
 * RaizDePrueba's name and its new and valid state. ProtobufSerializer brings a ProtoContract
 * message back as its own type with both members.
 */
using CommonServiceLocator;
using Nortebex.Syllabus.Framework;
using ProtoBuf;
using Xunit;

namespace Nortebex.Syllabus.Tests
{
    [Collection("Programa")]
    public class F3_Serializacion
    {
        [Fact]
        public void ElSerializadorDelProgramaConservaUnObjetoDeNegocio()
        {
            var serializador = ServiceLocator.Current.GetInstance<ISerializer>();
            var raiz = RaizDePrueba.Nueva();
            raiz.Nombre = "Edificio central";

            var copia = (RaizDePrueba)serializador.Deserialize(serializador.Serialize(raiz));

            Assert.Equal("Edificio central", copia.Nombre);
            Assert.True(copia.IsNew);
            Assert.True(copia.IsValid);
        }

        /// <summary>
        /// ProtoMember numbers 1 and 2 are the field tags written to the stream; getting a Mensaje
        /// back shows the serializer also records the type.
        /// </summary>
        [ProtoContract]
        public class Mensaje
        {
            [ProtoMember(1)]
            public string Texto { get; set; }

            [ProtoMember(2)]
            public int Numero { get; set; }
        }

        [Fact]
        public void ProtobufDevuelveElTipoYLosValores()
        {
            var serializador = new ProtobufSerializer();

            object copia = serializador.Deserialize(serializador.Serialize(new Mensaje { Texto = "hola", Numero = 42 }));

            var mensaje = Assert.IsType<Mensaje>(copia);
            Assert.Equal("hola", mensaje.Texto);
            Assert.Equal(42, mensaje.Numero);
        }
    }
}
