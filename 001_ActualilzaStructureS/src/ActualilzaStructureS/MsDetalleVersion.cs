namespace ActualilzaStructureS
{
    /// <summary>
    /// Una línea del detalle de cambios de una versión.
    /// </summary>
    public class MsDetalleVersion
    {
        public string DetalleVersion { get; set; }
    }
}
