/*
 * Checks the typed name and key against the Usuario table. On success it stores the user in
 * session under "Usuario", where Util.TraerUsuario reads it, and opens the listing.
 */
using System;
using Caltavan.Inv.BL;
using Caltavan.Inv.BE;

public partial class Inventario_Login : System.Web.UI.Page
{
    protected void btn_ingresar_Click(object sender, EventArgs e)
    {
        Usuario objUsuario = new UsuarioBL().ValidarUsuario(txt_usuario.Text, txt_clave.Text);
        if (objUsuario == null)
        {
            Mensaje.MessageBox("Usuario o clave incorrecta.", this);
            return;
        }
        Session["Usuario"] = objUsuario;
        Response.Redirect("ListadoInventario.aspx");
    }
}
