        using System;
using System.Text;
using System.Web;
using System.IO;

using Nortebex.Syllabus.Recursos.Web;
using Nortebex.Syllabus.Framework.Core;
using Nortebex.Syllabus.Infrastructure.Services;
using CommonServiceLocator;

namespace Nortebex.Syllabus.ControlesGenerales.Web

{
    public class DownloadFileManager
    {
        /// <summary>
        /// Streams the stored file in 1024-byte blocks and reports whether every block was written
        /// before the client went away.
        /// </summary>
        public static ResultadoValidacion DownloadableTracking(HttpResponse response, string fileName, string containerName, string contentType)
        {
            ResultadoValidacion resultado = new ResultadoValidacion();
            
            var storage = ServiceLocator.Current.GetInstance<IStorageService>();
            var ste = storage.GetFile(containerName, fileName);
            
            if (ste != null)
            {
                var content = ste.GetContent();
                BinaryReader ms = new BinaryReader(content);
                // "r" gives the RFC 1123 format that HTTP expects for Last-Modified, and it also
                // forms part of the ETag.
                string dateLastModified = ste.LastUpdateTimeStamp.ToString("r"); // Fecha última modificación del archivo
                // Combining the encoded name with the modification time changes the ETag whenever
                // the file is updated.
                string eTag = HttpUtility.UrlEncode(fileName, Encoding.UTF8) + dateLastModified; // Generar eTag.
                response.Clear(); // Borrar buffer del response.
                // With buffering off, each Flush sends a block immediately instead of holding the
                // whole file in memory.
                response.Buffer = false;
                // Agregar propiedades al header.
                response.AddHeader("Accept-Ranges", "bytes"); // Compartir propiedades del archivo.
                response.AppendHeader("ETag", "\"" + eTag + "\"");
                response.AppendHeader("Last-Modified", dateLastModified);
                response.ContentType = contentType; // Especificar tipo de archivo.
                response.AddHeader("Content-Disposition", "attachment;filename=" + fileName); // Agregar cabecera.
                response.AddHeader("Content-Length", content.Length.ToString());
                response.AddHeader("Connection", "Keep-Alive");
                response.ContentEncoding = Encoding.UTF8;

                //Envio archivo por bloque.
                ms.BaseStream.Seek(0, SeekOrigin.Begin);
                // Number of 1024-byte blocks rounded up, e.g. 2500 bytes gives 3 blocks, the last
                // holding 452 bytes; an empty file gives 0.
                int blockBound = (int)Math.Ceiling((content.Length + 0.0) / 1024);
                // The loop stops early once the client disconnects, so i ends up below blockBound.
                int i = 0; for (i = 0; i < blockBound && response.IsClientConnected; ++i) // Verificar que esté conectado el cliente.
                {
                    response.BinaryWrite(ms.ReadBytes(1024));
                    response.Flush();
                }
                // True only when all blocks were sent; the message tells only of an incomplete
                // transfer.
                resultado.esValido = (i >= blockBound);
                resultado.Mensaje = resultado.esValido ? string.Empty : Mensajes.NoTransferCompletoBloques;

                // Completing the request skips the rest of the pipeline without aborting the thread,
                // so the result still reaches the caller; further output is suppressed.
                response.SuppressContent = true;
                HttpContext.Current.ApplicationInstance.CompleteRequest(); // Finalizar transmisión de archivo.

                return resultado;
            }
            // Reached only when storage has no file for the given container and name.
            resultado.Mensaje = Mensajes.ArchivoDonwloadNoDisponible;
            resultado.esValido = false;
            return resultado;
        }
    }
}
