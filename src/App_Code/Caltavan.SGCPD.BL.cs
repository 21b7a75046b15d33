/*
 * Lists MaeArchivo rows through the shared Conexion.Listar, which maps each column onto the
 * matching MaeArchivo property.
 */
using System.Collections.Generic;
using Caltavan.Inv.BL;

namespace Caltavan.SGCPD.BL
{
    public class MaeArchivo
    {
        public int IdArchivo { get; set; }
        public string Descripcion { get; set; }
    }
    public class MaeArchivoBL
    {
        public List<MaeArchivo> ListarMaeArchivo2()
        {
            return Conexion.Listar<MaeArchivo>("SELECT * FROM MaeArchivo");
        }
    }
}
