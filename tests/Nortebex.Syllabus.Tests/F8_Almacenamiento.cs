/*
 * Exercises attachment storage for procedure requests. Each test uses its own container name and
 * the container's temporary NAS service, with TramitesStorageRules set before uploading. As the
 * space test's comment shows, the rules' four numbers are allowed files, allowed bytes, files
 * already attached and bytes already attached. The tests cover moving a file from temporary to
 * permanent storage and rejection by type, space, count and batch. They also cover overwriting,
 * paths outside the root and the local file service.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using CommonServiceLocator;
using Nortebex.Syllabus.Framework.Core;
using Nortebex.Syllabus.Infrastructure.Services;
using Nortebex.Syllabus.Nucleo.BL;
using Xunit;

namespace Nortebex.Syllabus.Tests
{
    /// <summary>
    /// The attachments of a procedure request: the temporary and the permanent storage that the
    /// container serves, and the upload rules that check them.
    /// </summary>
    [Collection("Programa")]
    public class F8_Almacenamiento
    {
        /// <summary>
        /// A new GUID per call gives each test a container of its own, so tests do not share files.
        /// </summary>
        private static string NuevoContenedor()
        {
            return AdministradorContenedores.ObtenerNombreContenedor(
                EnumeracionContenedores.SolicitudTramitesArchivos, "F8-" + Guid.NewGuid().ToString("N"));
        }

        private static MemoryStream Contenido(string texto)
        {
            return new MemoryStream(Encoding.UTF8.GetBytes(texto));
        }

        /// <summary>
        /// The rules are set before the service is returned, so every upload the test makes is
        /// checked against the limits given.
        /// </summary>
        private static NetworkAttachedStorage Temporal(StorageRulesBase reglas)
        {
            var temporal = (NetworkAttachedStorage)ServiceLocator.Current.GetInstance<ITemporalNasService>();
            temporal.StorageRulesUsed = reglas;
            return temporal;
        }

        [Fact]
        public void UnAdjuntoPasaDelTemporalAlDefinitivoYSeDescargaYSeBorra()
        {
            string contenedor = NuevoContenedor();
            // Two files of up to 1024 bytes with nothing already attached leaves room for the one
            // small PDF.
            var reglas = new TramitesStorageRules(2, 1024, 0, 0);
            NetworkAttachedStorage temporal = Temporal(reglas);
            var definitivo = (NetworkAttachedStorage)ServiceLocator.Current.GetInstance<IStorageService>();
            definitivo.StorageRulesUsed = reglas;

            Assert.IsType<TemporalNasService>(temporal);
            Assert.IsType<NasService>(definitivo);
            Assert.True(temporal.UploadFile(contenedor, "solicitud.pdf", Contenido("adjunto del trámite"), "application/pdf", overwriteFile: true).esValido);

            StoredFile enTemporal = Assert.Single(temporal.GetFiles(contenedor));
            Assert.Equal("solicitud.pdf", enTemporal.Name);
            // The URL is /Almacenamiento/ followed by the container name with its backslashes
            // turned into slashes, then the file name.
            Assert.Equal("/Almacenamiento/" + contenedor.Replace('\\', '/') + "/solicitud.pdf", enTemporal.Url);

            // As the request is saved: copied to the permanent storage, then removed from the
            // temporary one.
            Assert.True(definitivo.UploadFile(contenedor, enTemporal.Name, enTemporal.GetContent(), enTemporal.ContentType, overwriteFile: false).esValido);
            temporal.DeleteFile(contenedor, enTemporal.Name);
            temporal.DeleteContainer(contenedor);
            // Once its container is deleted, listing it throws instead of returning an empty list.
            Assert.Throws<ContainerNotFoundException>(() => temporal.GetFiles(contenedor));

            // As the download reads it back.
            StoredFile guardado = ServiceLocator.Current.GetInstance<IStorageService>().GetFile(contenedor, "solicitud.pdf");
            Assert.Equal("adjunto del trámite", Encoding.UTF8.GetString(guardado.GetContent().ToArray()));

            Assert.True(definitivo.DeleteFile(contenedor, "solicitud.pdf"));
            // Deleting the last file leaves the container in place but empty; only DeleteContainer
            // removes it, after which GetFile throws ContainerNotFoundException.
            Assert.Empty(definitivo.GetFiles(contenedor));
            Assert.True(definitivo.DeleteContainer(contenedor));
            Assert.Throws<ContainerNotFoundException>(() => definitivo.GetFile(contenedor, "solicitud.pdf"));
        }

        [Fact]
        public void LasReglasRechazanUnTipoNoPermitido()
        {
            string contenedor = NuevoContenedor();
            NetworkAttachedStorage temporal = Temporal(new TramitesStorageRules(2, 1024, 0, 0));

            // The .exe is refused for its type with that message, and the name with no extension
            // is refused as well.
            ResultadoValidacion programa = temporal.UploadFile(contenedor, "programa.exe", Contenido("MZ"), "application/octet-stream");
            ResultadoValidacion sinExtension = temporal.UploadFile(contenedor, "LEEME", Contenido("texto"), "text/plain");

            Assert.False(programa.esValido);
            Assert.Equal("El tipo de archivo no está permitido", programa.Mensaje);
            Assert.False(sinExtension.esValido);
            Assert.Throws<ContainerNotFoundException>(() => temporal.GetFiles(contenedor));
        }

        [Fact]
        public void LasReglasCuentanElEspacioYLosArchivosYaAdjuntos()
        {
            string contenedor = NuevoContenedor();
            // 100 bytes and 3 files allowed; the request already has 1 file of 60 bytes.
            NetworkAttachedStorage temporal = Temporal(new TramitesStorageRules(3, 100, 1, 60));

            // 60 bytes already attached plus 50 is 110, over the 100 allowed, so the space message
            // comes back.
            ResultadoValidacion grande = temporal.UploadFile(contenedor, "a.pdf", new MemoryStream(new byte[50]), "application/pdf");
            Assert.False(grande.esValido);
            Assert.Equal("El fichero sobrepasa el espacio disponible para adjuntar archivos", grande.Mensaje);

            // 60 + 30 = 90 fits under 100 and is stored; c.pdf would then make 60 + 30 + 20 = 110
            // and is refused.
            Assert.True(temporal.UploadFile(contenedor, "b.pdf", new MemoryStream(new byte[30]), "application/pdf").esValido);
            // The 30 bytes now in the container count as well.
            Assert.False(temporal.UploadFile(contenedor, "c.pdf", new MemoryStream(new byte[20]), "application/pdf").esValido);

            // Three files allowed and three already attached, so even a 1-byte file fails; with
            // 1000 bytes allowed, only the count can be the reason.
            NetworkAttachedStorage lleno = Temporal(new TramitesStorageRules(3, 1000, 3, 0));
            ResultadoValidacion demas = lleno.UploadFile(contenedor, "d.pdf", new MemoryStream(new byte[1]), "application/pdf");
            Assert.False(demas.esValido);
            Assert.Equal("Ha llegado al límite de número de archivos permitidos", demas.Mensaje);

            // Only b.pdf was stored; the rejected uploads left nothing in the container.
            Assert.Equal(new[] { "b.pdf" }, temporal.GetFiles(contenedor).ConvertAll(f => f.Name));
            temporal.DeleteContainer(contenedor);
        }

        [Fact]
        public void UnLoteQueJuntoExcedeElEspacioNoSeGuarda()
        {
            string contenedor = NuevoContenedor();
            // Each 60-byte file fits within 100 bytes alone, but together they make 120, so the
            // whole batch fails with a plain Exception and the container is not created.
            NetworkAttachedStorage temporal = Temporal(new TramitesStorageRules(5, 100, 0, 0));
            var lote = new List<UploadFileInfo>
            {
                new UploadFileInfo("a.pdf", new MemoryStream(new byte[60]), "application/pdf"),
                new UploadFileInfo("b.pdf", new MemoryStream(new byte[60]), "application/pdf")
            };

            var ex = Assert.Throws<Exception>(() => temporal.UploadFiles(contenedor, lote));

            Assert.Equal("tamano de archivo no permitido", ex.Message);
            Assert.Throws<ContainerNotFoundException>(() => temporal.GetFiles(contenedor));
        }

        [Fact]
        public void SinReemplazoUnArchivoDelMismoNombreNoSeSobrescribe()
        {
            string contenedor = NuevoContenedor();
            NetworkAttachedStorage temporal = Temporal(new TramitesStorageRules(2, 1024, 0, 0));
            temporal.UploadFile(contenedor, "acta.pdf", Contenido("primera"), "application/pdf");

            // Without overwrite, a second upload under the same name throws IOException and the
            // first content stays.
            Assert.Throws<IOException>(() => temporal.UploadFile(contenedor, "acta.pdf", Contenido("segunda"), "application/pdf", overwriteFile: false));
            Assert.Equal("primera", Encoding.UTF8.GetString(temporal.GetFile(contenedor, "acta.pdf").GetContent().ToArray()));

            temporal.UploadFile(contenedor, "acta.pdf", Contenido("tercera"), "application/pdf", overwriteFile: true);
            Assert.Equal("tercera", Encoding.UTF8.GetString(temporal.GetFile(contenedor, "acta.pdf").GetContent().ToArray()));
            temporal.DeleteContainer(contenedor);
        }

        [Fact]
        public void UnContenedorFueraDeLaRaizSeRechaza()
        {
            NetworkAttachedStorage temporal = Temporal(new TramitesStorageRules(2, 1024, 0, 0));

            // A container name that climbs out of the storage root with ../ is refused with
            // ArgumentException both when listing and when uploading.
            Assert.Throws<ArgumentException>(() => temporal.GetFiles("../fuera"));
            Assert.Throws<ArgumentException>(() => temporal.UploadFile("../fuera", "a.pdf", Contenido("x"), "application/pdf"));
        }

        [Fact]
        public void ElAlmacenamientoLocalGuardaDevuelveYBorraConLasMismasReglas()
        {
            string raiz = Path.Combine(Path.GetTempPath(), "F8-" + Guid.NewGuid().ToString("N"));
            // LocalStorageService takes its root directory directly, here a unique temp folder. It
            // reports a rule failure by throwing Exception with a message.
            IStorageService local = new LocalStorageService(raiz);
            local.StorageRulesUsed = new TramitesStorageRules(1, 1024, 0, 0);

            Assert.True(local.UploadFile("c1", "nota.pdf", Contenido("nota"), "application/pdf", 0));
            var ex = Assert.Throws<Exception>(() => local.UploadFile("c1", "nota.exe", Contenido("x"), "application/octet-stream", 0));
            Assert.Equal("tipo de archivo no permitido", ex.Message);

            StoredFile nota = Assert.Single(local.GetFiles("c1"));
            Assert.Equal("/Almacenamiento/c1/nota.pdf", nota.Url);
            Assert.Equal("nota", Encoding.UTF8.GetString(local.GetFileContentsAsArray(local.GetFile("c1", "nota.pdf"))));
            Assert.True(local.DeleteFile("c1", "nota.pdf"));
            Assert.Throws<StoredFileNotFoundException>(() => local.GetFile("c1", "nota.pdf"));
            Assert.True(local.DeleteContainer("c1"));
            Assert.Throws<ContainerNotFoundException>(() => local.DeleteContainer("c1"));
            // An empty name is the root itself, which is not deleted as a container, here or in
            // the NAS.
            Assert.Throws<ArgumentException>(() => local.DeleteContainer(""));
            Assert.Throws<ArgumentException>(() => new NasService(raiz).DeleteContainer(""));
            // The root survives both refused deletions, so the test removes it itself; it is empty
            // by now, which Directory.Delete requires.
            Assert.True(Directory.Exists(raiz));
            Directory.Delete(raiz);
        }
    }
}
