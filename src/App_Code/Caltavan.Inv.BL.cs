/*
 * Every inventory database access goes through one static helper that opens a fresh SQLite
 * connection per call, binds positional parameters, and either maps result rows onto entity
 * objects or returns one scalar. Each BL class only holds the SQL for a table or task and passes
 * its arguments in order, so the first becomes @p0, the second @p1 and so on. Some send several
 * statements in one command so that related changes run together on one connection.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Reflection;
using Mono.Data.Sqlite;
using Caltavan.Inv.BE;

namespace Caltavan.Inv.BL
{
    public static class Conexion
    {
        /// <summary>
        /// Opens the connection named Inventario in the configuration. The caller owns both the
        /// command and its connection and must dispose both.
        /// </summary>
        private static SqliteCommand CrearComando(string sql, object[] parametros)
        {
            SqliteConnection cn = new SqliteConnection(ConfigurationManager.ConnectionStrings["Inventario"].ConnectionString);
            cn.Open();
            SqliteCommand cmd = new SqliteCommand(sql, cn);
            for (int i = 0; i < parametros.Length; i++)
            {
                // For the arguments ("x", 5) the SQL sees @p0 = "x" and @p1 = 5, and a name may
                // appear several times in the SQL.
                cmd.Parameters.AddWithValue("@p" + i, parametros[i]);
            }
            return cmd;
        }
        public static List<T> Listar<T>(string sql, params object[] parametros) where T : new()
        {
            List<T> Lt = new List<T>();
            using (SqliteCommand cmd = CrearComando(sql, parametros))
            using (cmd.Connection)
            using (SqliteDataReader dr = cmd.ExecuteReader())
            {
                while (dr.Read())
                {
                    T obj = new T();
                    for (int i = 0; i < dr.FieldCount; i++)
                    {
                        // GetProperty is case-sensitive, so a column is mapped only when its name
                        // or alias matches the property exactly. Other columns are skipped.
                        PropertyInfo propiedad = typeof(T).GetProperty(dr.GetName(i));
                        if (propiedad != null && !dr.IsDBNull(i))
                        {
                            // ChangeType converts the SQLite value to the property type, for
                            // example a 64-bit integer into int.
                            propiedad.SetValue(obj, Convert.ChangeType(dr.GetValue(i), propiedad.PropertyType), null);
                        }
                    }
                    Lt.Add(obj);
                }
            }
            return Lt;
        }
        public static object Ejecutar(string sql, params object[] parametros)
        {
            using (SqliteCommand cmd = CrearComando(sql, parametros))
            using (cmd.Connection)
            {
                return cmd.ExecuteScalar();
            }
        }
    }
    public class InventarioCabeceraBL
    {
        public List<InventarioCabecera> ListarInventarioCabecera()
        {
            return Conexion.Listar<InventarioCabecera>("SELECT * FROM InventarioCabecera");
        }
        public List<InventarioCabecera> ListarInventarioCabeceraFilterMov(string numerouc, string codigobarras, int fondodoc, int seccion, int serie, int subserie, string piezadocumental, int nroregistro)
        {
            // An empty string or 0 means no filter. When any content filter is set, a unit is kept
            // only if at least one of its InventarioDetalle rows meets all the set content filters
            // at once. For example, codigobarras "CB0003" with the rest empty or 0 keeps only
            // units owning that barcode.
            return Conexion.Listar<InventarioCabecera>(
                "SELECT * FROM InventarioCabecera c WHERE (@p0 = '' OR c.NumeroUC = @p0) AND (@p2 = 0 OR c.IdFondoDoc = @p2) AND (@p3 = 0 OR c.IdSeccion = @p3)" +
                " AND ((@p1 = '' AND @p4 = 0 AND @p5 = 0 AND @p6 = '' AND @p7 = 0) OR EXISTS (SELECT 1 FROM InventarioDetalle d WHERE d.IdUnidad = c.IdUnidad" +
                " AND (@p1 = '' OR d.CodigoBarras = @p1) AND (@p4 = 0 OR d.IdSerie = @p4) AND (@p5 = 0 OR d.IdSubSerie = @p5) AND (@p6 = '' OR d.PiezaDocumental = @p6) AND (@p7 = 0 OR d.NroRegistro = @p7)))",
                numerouc, codigobarras, fondodoc, seccion, serie, subserie, piezadocumental, nroregistro);
        }
        public void EliminarInventarioCabecera(int idunidad)
        {
            // Removes the unit's contents before the unit, in one command, so no content row is
            // left pointing at a deleted IdUnidad.
            Conexion.Ejecutar("DELETE FROM InventarioDetalle WHERE IdUnidad = @p0; DELETE FROM InventarioCabecera WHERE IdUnidad = @p0", idunidad);
        }
    }
    public class InventarioDetalleBL
    {
        public List<InventarioDetalle> ListarInventarioDetalle()
        {
            // The inner joins leave out any content whose IdSerie or IdSubSerie has no match.
            return Conexion.Listar<InventarioDetalle>("SELECT d.*, s.Descripcion AS Serie, ss.Descripcion AS SubSerie FROM InventarioDetalle d JOIN Serie s ON s.IdSerie = d.IdSerie JOIN SubSerie ss ON ss.IdSubSerie = d.IdSubSerie");
        }
    }
    public class FondoDocumentalBL
    {
        public List<FondoDocumental> ListarFondoDocumental()
        {
            return Conexion.Listar<FondoDocumental>("SELECT * FROM FondoDocumental");
        }
    }
    public class SeccionBL
    {
        public List<Seccion> ListarSeccion()
        {
            return Conexion.Listar<Seccion>("SELECT * FROM Seccion");
        }
    }
    public class SerieBL
    {
        public List<Serie> ListarSerie()
        {
            return Conexion.Listar<Serie>("SELECT * FROM Serie");
        }
    }
    public class SubSerieBL
    {
        public List<SubSerie> ListarSubSerie()
        {
            return Conexion.Listar<SubSerie>("SELECT * FROM SubSerie");
        }
    }
    public class MovimientoCabeceraBL
    {
        public int InsertarMovimientoCabecera(MovimientoCabecera beMovimientoCabecera)
        {
            // last_insert_rowid() belongs to the connection, so it must run in the same command as
            // the INSERT. Its value is returned as the new IdMov.
            return Convert.ToInt32(Conexion.Ejecutar(
                "INSERT INTO MovimientoCabecera (IdUnidad, FechaRegistro, NumeroUC, PrecintoActual, PrecintoAnterior, IdUsuarioCrea, IdUsuarioModifica, FechaModifica, Estado) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8); SELECT last_insert_rowid()",
                beMovimientoCabecera.IdUnidad, beMovimientoCabecera.FechaRegistro, beMovimientoCabecera.NumeroUC, beMovimientoCabecera.PrecintoActual, beMovimientoCabecera.PrecintoAnterior,
                beMovimientoCabecera.IdUsuarioCrea, beMovimientoCabecera.IdUsuarioModifica, beMovimientoCabecera.FechaModifica, beMovimientoCabecera.Estado));
        }
        public void EliminarMovimientoCabecera(int idmov)
        {
            Conexion.Ejecutar("DELETE FROM MovimientoCabecera WHERE IdMov = @p0", idmov);
        }
    }
    public class MovimientoDetalleBL
    {
        public void InsertarMovimientoDetalle(MovimientoDetalle beMovimientoDetalle)
        {
            // Records the movement line, sets the content's Estado to the movement type, and
            // copies the header's PrecintoActual onto its unit. The header must already exist;
            // otherwise the subqueries give NULL and no unit is updated.
            Conexion.Ejecutar(
                "INSERT INTO MovimientoDetalle (IdMov, FechaRegistro, TipoMovimiento, IdContenido) VALUES (@p0, @p1, @p2, @p3);" +
                " UPDATE InventarioDetalle SET Estado = @p2 WHERE IdContenido = @p3;" +
                " UPDATE InventarioCabecera SET PrecintoActual = (SELECT PrecintoActual FROM MovimientoCabecera WHERE IdMov = @p0) WHERE IdUnidad = (SELECT IdUnidad FROM MovimientoCabecera WHERE IdMov = @p0)",
                beMovimientoDetalle.IdMov, beMovimientoDetalle.FechaRegistro, beMovimientoDetalle.TipoMovimiento, beMovimientoDetalle.IdContenido);
        }
    }
    public class UsuarioBL
    {
        public Usuario ValidarUsuario(string nombreusuario, string clave)
        {
            List<Usuario> Lt = Conexion.Listar<Usuario>("SELECT IdUsuario, NombreUsuario FROM Usuario WHERE NombreUsuario = @p0 AND Clave = @p1", nombreusuario, clave);
            // Returns the first user matching both name and key, or null when none matches.
            return Lt.Count > 0 ? Lt[0] : null;
        }
        public bool ValidarAcceso(int idusuario, string pagina)
        {
            // True when the user has at least one Acceso row for this page name.
            return Convert.ToInt32(Conexion.Ejecutar("SELECT COUNT(*) FROM Acceso WHERE IdUsuario = @p0 AND Pagina = @p1", idusuario, pagina)) > 0;
        }
    }
}
