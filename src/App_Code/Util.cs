/*
 * Page helpers for session-based access checks and a placeholder item in drop-down lists.
 */
using System.Web;
using System.Web.UI.WebControls;
using Caltavan.Inv.BE;
using Caltavan.Inv.BL;

public class Util
{
    public static void ValidarUsuarioAcceso(string pagina)
    {
        Usuario objUsuario = TraerUsuario();
        // Sends the visitor to Login.aspx when no user is in session or the Acceso table grants
        // none for this page name.
        if (objUsuario == null || !new UsuarioBL().ValidarAcceso(objUsuario.IdUsuario, pagina))
        {
            HttpContext.Current.Response.Redirect("Login.aspx");
        }
    }
    public static Usuario TraerUsuario()
    {
        return (Usuario)HttpContext.Current.Session["Usuario"];
    }
    public static void AgregarSeleccione(DropDownList ddl)
    {
        AgregarSeleccione(ddl, "-Seleccione-", "");
    }
    public static void AgregarSeleccione(DropDownList ddl, string texto, string valor)
    {
        // Puts the placeholder first; by default it posts an empty value.
        ddl.Items.Insert(0, new ListItem(texto, valor));
    }
}
