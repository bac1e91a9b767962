using System;
using System.Collections.Generic;
using CommonServiceLocator;
using System.Linq;
using System.Web;
using System.IO;
using Nortebex.Syllabus.Infrastructure.Mapping;
using Nortebex.Syllabus.Infrastructure.Services;
using Nortebex.Syllabus.Framework.Core;
using Nortebex.Syllabus.Tramites.BL;
using Nortebex.Syllabus.Nucleo.BL;
using Nortebex.Syllabus.Recursos.Web;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.ControlesGenerales.Web
{
    /// <summary>
    ///     Administrador para el manejo de archivos para la solicitud Tramites.
    /// </summary>
    public class ManejadorStorageTramites
    {
        #region Propiedades publicas

        /// <summary>
        /// Storage usado en la solicitud Tramites.
        /// </summary>
        public NetworkAttachedStorage Storage;

        /// <summary>
        /// Obtener o establecer el nombre de archivo cargado.
        /// </summary>
        public string NombreArchivo { get; set; }

        /// <summary>
        /// Obtener o establecer el tipo de contenido del archivo cargado.
        /// </summary>
        public string TipoContenido { get; set; }

        /// <summary>
        /// Obtener o establecer la longitud del archivo cargado.
        /// </summary>
        public int LongitudContenido { get; set; }

        #endregion

        #region declaraciones privadas

        private readonly SolicitudTramite _solicitudTramite;
        private readonly EnumeracionContenedores _contenedor;
        private bool _isUploadFiles;
        private StorageRulesBase _storageRulesTramites; 
       
        #endregion

        #region Constructores

        /// <summary>
        /// Constructor privado.
        /// </summary>
        /// <param name="solicitudTramite">Solicitud Tramites</param>
        /// <param name="networkAttached">Servicio de almacenamiento asociado</param>        
        private ManejadorStorageTramites(SolicitudTramite solicitudTramite, NetworkAttachedStorage networkAttached)
        {
            // The file count of the request and the byte size of its saved attachments are fed
            // into the rules; its new files are counted by the size of the temporary container
            // that holds them, so each file counts once.
            TramiteAcademicoInfo tramiteAcademico = TramiteAcademicoInfo.Get(solicitudTramite.TramiteAcademicoId);
            //Seteo las reglas que va utilizar.
            _storageRulesTramites = new TramitesStorageRules(
                tramiteAcademico.NumeroArchivos,
                tramiteAcademico.TamanoArchivos,
                solicitudTramite.SolicitudTramiteArchivos.Count,
                solicitudTramite.SolicitudTramiteArchivos.Where(whr => !whr.IsNew).Sum(sm => sm.LongitudContenido));

            //Enviando la regla al storage.
            Storage = networkAttached;
            // The storage object is shared, so replacing its rules here changes the limits for
            // every holder of the same NetworkAttachedStorage instance.
            Storage.StorageRulesUsed = _storageRulesTramites;

            // Every container this handler names derives from this fixed kind plus the request
            // key, so temporary and permanent stores resolve to the same container name.
            _contenedor = EnumeracionContenedores.SolicitudTramitesArchivos;
            _isUploadFiles = false;
            _solicitudTramite = solicitudTramite;
        }

        #region IsUploadFile

        /// <summary>
        /// Indica si han sido cargados los archivos correctamente al storage.
        /// </summary>
        public bool IsUploadFile()
        {
            return _isUploadFiles;
        }

        #endregion

        /// <summary>
        /// Realizar la carga del archivo.
        /// </summary>
        /// <param name="solicitudTramiteId">Solicitud Tramite Id</param>
        /// <param name="request">HttpRequest</param>
        /// <exception cref="Exception">Relevante a la carga del archivo de la solicitud del estudiante</exception>
        public void UploadFile(int solicitudTramiteId, HttpRequest request)
        {
            // The flag is reset first, so a throw anywhere below leaves IsUploadFile reporting
            // false even if earlier files in the loop were already stored.
            _isUploadFiles = false;
            if (request.Files.Count == 0)
            {
                NombreArchivo = string.Empty;

                // NombreArchivo is cleared before throwing, so callers that read it after catching
                // the exception do not see a name from an earlier upload.
                throw new Exception(Mensajes.ElArchivonosecargo);
            }

            //Si no hay archivos para cargar,  no ejecuta correctamente.
            HttpFileCollection howManyFile = request.Files;
            // Files are stored one at a time with no rollback, so if a later file fails the size
            // check, the earlier ones stay in storage.
            for (int i = 0; i < howManyFile.Count; ++i)
            {
                HttpPostedFile httpPostedFile = howManyFile[i];
                if (string.IsNullOrEmpty(httpPostedFile.FileName))
                {
                    // Inputs posted without a file arrive with an empty name and are skipped
                    // instead of failing the whole request.
                    continue;
                }

                //verificando el nombre del archivo
                string fileName = Path.GetFileName(httpPostedFile.FileName);

                //validando constraint
                long sizeMax = GetSizeMaxFileUpload();
                // Each file is checked on its own against the rules' allowed size; the running
                // total across files in the same request is not added up here.
                if (httpPostedFile.ContentLength > sizeMax)
                {
                    throw new Exception(string.Format(Mensajes.FileExcededUploadindSolicitudTramites,
                        httpPostedFile.FileName, sizeMax));
                }


                //Asignando infomracion necesaria
                TipoContenido = httpPostedFile.ContentType;
                // The properties keep only the last stored file's values when several files are
                // posted together.
                LongitudContenido = httpPostedFile.ContentLength;
                NombreArchivo = fileName;

                //Copiando el archivo a un stream
                MemoryStream memStream = new MemoryStream();
                // The whole upload is buffered in memory before it is sent to storage, so memory
                // use grows with the file size.
                httpPostedFile.InputStream.CopyTo(memStream);

                // overwriteFile is true, so re-uploading a file with the same name replaces the
                // temporary copy instead of failing. A file the storage rules refuse throws with
                // the storage's message, as an oversized file does.
                ResultadoValidacion resultado = Storage.UploadFile(GetContainer(_solicitudTramite.Numero.ToString()), NombreArchivo, memStream, TipoContenido,
                    overwriteFile: true);
                if (!resultado.esValido)
                {
                    throw new Exception(resultado.Mensaje);
                }
            }

            _isUploadFiles = true;
        }

        #endregion

        /// <summary>
        /// Obtiene el tamanio maximo de los archivos de la solicitud tramites.
        /// </summary>        
        public long GetSizeMaxFileUpload()
        {
            return _storageRulesTramites.MaxAllowedSize();
        }

        /// <summary>
        /// Obtiene el numero maximo de archivos de la solicitud tramites.
        /// </summary>
        public int GetNumMaxFilesUpload()
        {
            return _storageRulesTramites.FilesAllowed();
        }

        /// <summary>
        /// Obtiene el nombre del contenedor segun la clave interna de la solicitud tramites.
        /// </summary>
        public string GetContainer(string solicitudTramiteId)
        {
            // The argument is already a string; the container name is built from the container
            // kind plus this key.
            return AdministradorContenedores.ObtenerNombreContenedor(_contenedor, solicitudTramiteId.ToString());
        }

        #region static members

        #region New
        /// <summary>
        /// Crea una nueva instancia de Manejador Storage.
        /// </summary>
        /// <param name="solicitudTramite">Solicitud Tramites</param>
        /// <param name="networkAttached">NasService</param>
        public static ManejadorStorageTramites New(SolicitudTramite solicitudTramite, NetworkAttachedStorage networkAttached)
        {
            return new ManejadorStorageTramites(solicitudTramite, networkAttached);
        }
        #endregion

        #region GetInfoFiles

        /// <summary>
        /// Obtiene infomacion de archivos de la solicitud tramites.
        /// </summary>
        /// <param name="solicitudTramite">Solicitud Tramites </param>
        /// <returns>Informaciones en texto plano</returns>
        public static string GetInfoFiles(SolicitudTramite solicitudTramite)
        {
            // A request with no procedure selected has no limits to read, so the overload returns
            // a summary of all zeros.
            if (solicitudTramite.TramiteAcademicoId <= 0)
            {
                return GetInfoFiles();
            }

            ManejadorStorageTramites manejador = ManejadorStorageTramites.New(
                solicitudTramite, 
                (NetworkAttachedStorage)ServiceLocator.Current.GetInstance<ITemporalNasService>());

            int limitesArchivo = manejador.GetNumMaxFilesUpload();
            int subidosArchivo = solicitudTramite.SolicitudTramiteArchivos.Count;
            // This can go negative when the limits were lowered after files were attached; the
            // value is shown as is.
            int disponibleArchivo = manejador.GetNumMaxFilesUpload() - solicitudTramite.SolicitudTramiteArchivos.Count;

            long capacidad = manejador.GetSizeMaxFileUpload();
            long usado = solicitudTramite.SolicitudTramiteArchivos.Sum(sm => sm.LongitudContenido);
            long libre = capacidad - usado;

            // The output is HTML markup for the client, not plain text; note the last div tag is
            // opened, not closed.
            return string.Format("<div style='text-align: left'>Limite: {0}, Cargados:{1}, Disponible por cargar:{2}<br/>Capacidad:{3}, Usado:{4}, Libre:{5}<div>", limitesArchivo, subidosArchivo, disponibleArchivo, UtilidadesGenerales.GetFileSize(capacidad), UtilidadesGenerales.GetFileSize(usado), UtilidadesGenerales.GetFileSize(libre));
        }

        #region sobrecarga GetInfoFiles

        /// <summary>
        /// Obtiene informacion de archivos de la solicitud tramites.
        /// </summary>        
        /// <returns> Informaciones en texto plano</returns>
        public static string GetInfoFiles()
        {
            int limitesArchivo = 0;
            int subidosArchivo = 0;
            int disponibleArchivo = 0;

            long capacidad = 0;
            long usado = 0;
            long libre = capacidad - usado;

            return string.Format("<div style='text-align: left'>Limite: {0}, Cargados:{1}, Disponible por cargar:{2}<br/>Capacidad:{3}, Usado:{4}, Libre:{5}<div>", limitesArchivo, subidosArchivo, disponibleArchivo, UtilidadesGenerales.GetFileSize(capacidad), UtilidadesGenerales.GetFileSize(usado), UtilidadesGenerales.GetFileSize(libre));
        }

        #endregion

        #endregion

        #region DeletePermanente

        /// <summary>
        /// Elimina los archivos de contenedores permanentes basados en su clave interna.
        /// </summary>
        /// <param name="solicitudTramite"> Solicitud Tramites</param>
        public static void DeletePermanente(SolicitudTramite solicitudTramite)
        {
            if (solicitudTramite.TramiteAcademicoId > 0)
            {
                // Only the permanent store is affected here; the temporary copy is removed by
                // DeleteTemporal.
                ManejadorStorageTramites manejador = ManejadorStorageTramites.New(solicitudTramite, (NetworkAttachedStorage)ServiceLocator.Current.GetInstance<IStorageService>());
                manejador.Storage.DeleteContainer(manejador.GetContainer(solicitudTramite.Numero.ToString()));
            }
        }

        #endregion

        #region DeleteTemporal

        /// <summary>
        /// Elimina los archivos temporales de contenedores basados en su clave interna.
        /// </summary>
        /// <param name="solicitudTramite"> Solicitud Tramites</param>
        public static void DeleteTemporal(SolicitudTramite solicitudTramite)
        {
            if (solicitudTramite.TramiteAcademicoId > 0)
            {
                ManejadorStorageTramites manejador = ManejadorStorageTramites.New(solicitudTramite, (NetworkAttachedStorage)ServiceLocator.Current.GetInstance<ITemporalNasService>());
                manejador.Storage.DeleteContainer(manejador.GetContainer(solicitudTramite.Numero.ToString()));
            }
        }

        #endregion

        #region ApplyChangesFiles

        /// <summary>
        /// Aplica los cambios sobre todos los archivos de Servidor de Almacenamiento definitivo.
        /// </summary>
        /// <param name="solicitudTramite"> Solicitud Tramites</param>
        public static void ApplyChangesFiles(SolicitudTramite solicitudTramite)
        {
            // Removed attachments are handled first, before new ones are moved, so a removed
            // temporary file is never promoted.
            if (solicitudTramite.SolicitudTramiteArchivos.GetEliminados().Count > 0)
            {
                var eliminados = solicitudTramite.SolicitudTramiteArchivos.GetEliminados();
                foreach (SolicitudTramiteArchivo archivoEliminado in eliminados.Where(whr => !string.IsNullOrWhiteSpace(whr.NombreArchivo)))
                {
                    // If a file with the same name is still in the list, it was replaced rather
                    // than removed, and deleting the stored file would remove the live copy.
                    if (solicitudTramite.SolicitudTramiteArchivos.FirstOrDefault(whr => whr.NombreArchivo == archivoEliminado.NombreArchivo) == null)
                    {
                        ManejadorStorageTramites manejador;
                        // A new entry was only ever in temporary storage, so the file is deleted
                        // from there instead of from the permanent store.
                        if (archivoEliminado.IsNew)
                        {
                            //no se ha persistido en el servidor de almacenamiento definitivo, entonces eliminar el archivo temporal
                            manejador = ManejadorStorageTramites.New(solicitudTramite, (NetworkAttachedStorage)ServiceLocator.Current.GetInstance<ITemporalNasService>());
                            // A limit of zero means the procedure does not allow attachments, so
                            // no container is touched.
                            if (manejador.GetNumMaxFilesUpload() > 0)
                            {
                                manejador.Storage.DeleteFile(manejador.GetContainer(solicitudTramite.Numero.ToString()), archivoEliminado.NombreArchivo);
                            }
                        }
                        else
                        {
                            manejador = ManejadorStorageTramites.New(solicitudTramite, (NetworkAttachedStorage)ServiceLocator.Current.GetInstance<IStorageService>());
                            // A file counts as stored permanently only once it has a Url, so
                            // entries without one are skipped.
                            if (manejador.GetNumMaxFilesUpload() > 0 && !string.IsNullOrWhiteSpace(archivoEliminado.Url))
                            {
                                //Eliminado el definitivo ya que su valor no es null
                                manejador.Storage.DeleteFile(manejador.GetContainer(solicitudTramite.Numero.ToString()), archivoEliminado.NombreArchivo);
                            }
                        }
                    }
                } //for
            } //if

            //nuevos archivos que residen en el servidor de almacenamiento temporal que pasan al definitivo
            ManejadorStorageTramites manejadorTemporal = ManejadorStorageTramites.New(solicitudTramite, (NetworkAttachedStorage)ServiceLocator.Current.GetInstance<ITemporalNasService>());
            ManejadorStorageTramites manejadorDefinitivo = ManejadorStorageTramites.New(solicitudTramite,
                (NetworkAttachedStorage)ServiceLocator.Current.GetInstance<IStorageService>());

            string containerTmp = manejadorTemporal.GetContainer(solicitudTramite.Numero.ToString());
            // The file is copied to the permanent store and then deleted from temporary storage;
            // overwriteFile false makes a name clash in the permanent store fail instead of
            // replacing the file. The rules are not checked again: the list already counts these
            // files, which were checked on their way into temporary storage.
            foreach (SolicitudTramiteArchivo fileNew in solicitudTramite.SolicitudTramiteArchivos.Where(whr => whr.IsNew))
            {
                StoredFile file = manejadorTemporal.Storage.GetFile(containerTmp, fileNew.NombreArchivo);
                // The temporary container name is reused as the target, which holds because both
                // handlers derive the name the same way.
                manejadorDefinitivo.Storage.UploadFile(containerTmp, file.Name, file.GetContent(), file.ContentType, validateRules: false, overwriteFile: false);
                manejadorTemporal.Storage.DeleteFile(containerTmp, file.Name);
            }

            //eliminando los arhcivos del contenedor temporal, ya eliminado los archivos que excedieron el tamaño maximo en el proceso anterior.
            manejadorTemporal.Storage.DeleteContainer(manejadorTemporal.GetContainer(solicitudTramite.Numero.ToString()));

            //Vaciando el contenedor de los archivos de la solicitud tramites.
            if (solicitudTramite.SolicitudTramiteArchivos.Count == 0)
            {
                // When no attachments remain, the permanent container is dropped entirely rather
                // than left empty.
                manejadorDefinitivo.Storage.DeleteContainer(manejadorDefinitivo.GetContainer(solicitudTramite.Numero.ToString()));
            }
        }
        #endregion

        #region GetUploadParams

        /// <summary>
        /// Obtiene Upload Parameters de una sosliticud tramites.
        /// </summary>
        /// <param name="solicitudTramite">Solicitud Tramites</param>        
        public static FileUploadParametros GetUploadParams(SolicitudTramite solicitudTramite)
        {
            FileUploadParametros parameters;
            if (solicitudTramite.TramiteAcademicoId <= 0)
            {
                // With no procedure selected, every limit is zero, so the client allows no
                // uploads.
                parameters = new FileUploadParametros(0, 0, 0,
                    0, 0, 0, new List<object>(), new List<string>());
                return parameters;
            }

            List<string> nombreArchivos = solicitudTramite.SolicitudTramiteArchivos
                .Select(archivo => archivo.NombreArchivo).ToList();


            ManejadorStorageTramites manejadorSolicitudTramites = ManejadorStorageTramites.New(solicitudTramite, (NetworkAttachedStorage)ServiceLocator.Current.GetInstance<ITemporalNasService>());

            //Tamanio maximo permitido
            long sizeMaxAllowed = manejadorSolicitudTramites.GetSizeMaxFileUpload();

            //Tamanio de contenidos cargados actualmente.
            long sizeUsed = solicitudTramite.SolicitudTramiteArchivos.Sum(sm => sm.LongitudContenido);

            //Unidad de medida del tamanio
            long thresholdLong = 1024;


            //Maximo permitido para adjuntar archivos
            int maxFilesAllowed = manejadorSolicitudTramites.GetNumMaxFilesUpload();

            //numero de archivos cargados hasta el momento.
            int filesUploaded = solicitudTramite.SolicitudTramiteArchivos.Count;

            //Datos para la carga ajax de archivos
            parameters = new FileUploadParametros(sizeMaxAllowed, sizeUsed, maxFilesAllowed,
                filesUploaded, ((int)thresholdLong), 0, (List<object>)TipoContenidoLookup.GetKeyValue(), nombreArchivos);

            return parameters;
        }
        #endregion

        #endregion

    }
}
