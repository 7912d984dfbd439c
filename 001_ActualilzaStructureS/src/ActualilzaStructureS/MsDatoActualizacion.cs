using System.Collections.Generic;

namespace ActualilzaStructureS
{
    /// <summary>
    /// Datos de actualización que entrega el repositorio en formato JSON.
    /// </summary>
    public class MsDatoActualizacion
    {
        // Nueva versión de StructureS
        public string VersionStructures { get; set; }
        // Detalle de los cambios de la versión
        public List<MsDetalleVersion> MsMsDetalleVersionLst { get; set; }
        // Indica si el paquete de la versión fue descargado
        public bool SeDescargo { get; set; }
        // Nombre del archivo comprimido de la versión
        public string NombreArchivo { get; set; }
    }
}
