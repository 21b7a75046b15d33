/*
 * Plain data holders for inventory units, their contents, movements of contents, lookup tables and
 * users. Conexion.Listar fills them by matching each result column name to a property name. A
 * property keeps its default when the query returns no column of that name or returns NULL, so the
 * SQL in the BL classes decides which values arrive.
 */
using System;

namespace Caltavan.Inv.BE
{
    /// <summary>
    /// One storage unit. IdUnidad keys it and links it to its InventarioDetalle rows and to
    /// MovimientoCabecera rows.
    /// </summary>
    public class InventarioCabecera
    {
        public int IdUnidad { get; set; }
        public int NumeroUC { get; set; }
        public int IdArchivo { get; set; }
        public int IdFondoDoc { get; set; }
        public int IdSeccion { get; set; }
        public string Ubicacion { get; set; }
        public string PrecintoActual { get; set; }
        public int NumeroPaquetes { get; set; }
    }
    public class InventarioDetalle
    {
        public int IdContenido { get; set; }
        public int IdUnidad { get; set; }
        public string CodigoBarras { get; set; }
        /// <summary>
        /// Holds a text description, not an id: ListarInventarioDetalle aliases Serie.Descripcion
        /// to this name, and does the same for SubSerie below.
        /// </summary>
        public string Serie { get; set; }
        public string SubSerie { get; set; }
        public string PiezaDocumental { get; set; }
        public int NroRegistro { get; set; }
        public string Descripcion { get; set; }
        public string FechaInicial { get; set; }
        public string FechaFinal { get; set; }
        public int NumeroFolios { get; set; }
        public string Soporte { get; set; }
        public string Observacion { get; set; }
        /// <summary>
        /// Overwritten with the TipoMovimiento of each MovimientoDetalle inserted for this content.
        /// </summary>
        public int Estado { get; set; }
    }
    public class MovimientoCabecera
    {
        public int IdMov { get; set; }
        public int IdUnidad { get; set; }
        public DateTime FechaRegistro { get; set; }
        /// <summary>
        /// A string here, while InventarioCabecera.NumeroUC is an int.
        /// </summary>
        public string NumeroUC { get; set; }
        public string PrecintoActual { get; set; }
        public string PrecintoAnterior { get; set; }
        public int IdUsuarioCrea { get; set; }
        public int IdUsuarioModifica { get; set; }
        public DateTime FechaModifica { get; set; }
        public int Estado { get; set; }
    }
    public class MovimientoDetalle
    {
        public int IdMovDetalle { get; set; }
        public int IdMov { get; set; }
        public DateTime FechaRegistro { get; set; }
        public int TipoMovimiento { get; set; }
        public int IdContenido { get; set; }
    }
    public class FondoDocumental
    {
        public int IdFondodoc { get; set; }
        public string Descripcion { get; set; }
    }
    public class Seccion
    {
        public int IdSeccion { get; set; }
        public string Descripcion { get; set; }
    }
    public class Serie
    {
        public int IdSerie { get; set; }
        public string Descripcion { get; set; }
    }
    public class SubSerie
    {
        public int IdSubSerie { get; set; }
        public int IdSerie { get; set; }
        public string Descripcion { get; set; }
    }
    public class Usuario
    {
        public int IdUsuario { get; set; }
        public string NombreUsuario { get; set; }
    }
}
