/*
 * Builds a movement for the inventory unit named by the IdUnidad query value. It shows the unit's
 * number, location and current seal, and lists the unit's contents filtered by the chosen movement
 * type. On save it writes one header plus one detail for each checked row. The header is inserted
 * first because its returned id links every detail. If no row is checked, the header just inserted
 * is deleted again. Data loads only on a first request that carries IdUnidad; postbacks keep the
 * labels and grid from view state.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Caltavan.Inv.BL;
using Caltavan.Inv.BE;

public partial class Inventario_NuevoMovimiento : System.Web.UI.Page
{
    InventarioCabeceraBL objInventarioCabeceraBL;
    InventarioDetalleBL objInventarioDetalleBL;
    MovimientoCabeceraBL objMovimientoCabeceraBL;
    MovimientoDetalleBL objMovimientoDetalleBL;
    protected void Button5_Click(object sender, EventArgs e)
    {
        Response.Redirect("RegistrarMovimientos.aspx");
    }
    protected void Page_Load(object sender, EventArgs e)
    {   
        objInventarioCabeceraBL = new InventarioCabeceraBL();
        objInventarioDetalleBL = new InventarioDetalleBL();
        objMovimientoCabeceraBL = new MovimientoCabeceraBL();
        objMovimientoDetalleBL = new MovimientoDetalleBL();
        Util.ValidarUsuarioAcceso("NuevoMovimiento.aspx");
        this.Master.SetMapPath("Inventario > Nuevo Movimiento");
        // Without IdUnidad nothing is loaded, and btn_grabar is not made visible by this code.
        if (!IsPostBack && Request.QueryString["IdUnidad"] != null)
        {
            CargarData();
            CargarDataDetalle();
            btn_grabar.Visible = true;
        }
    }
    private void CargarData()
    {
        string idunidad = Request.QueryString["IdUnidad"];
        // Loads every header and searches the list in memory, with an empty IdUnidad treated as 0.
        // If no header matches, the method returns and the labels keep their markup values.
        InventarioCabecera Lt = objInventarioCabeceraBL.ListarInventarioCabecera().Find(
                        delegate(InventarioCabecera obj) { return obj.IdUnidad.Equals(Convert.ToInt32(idunidad.Equals(string.Empty) ? "0" : idunidad)); });
        if (Lt == null)
        {
            return;
        }
        lbl_NumeroUC.Text = Lt.NumeroUC.ToString();
        lbl_Ubicacion.Text = Lt.Ubicacion;
        lbl_Precinto.Text = Lt.PrecintoActual;
    }
    private void CargarDataDetalle()
    {
        string idunidad = Request.QueryString["IdUnidad"];
        // Keeps the details of this unit whose Estado matches the movement type: an rb_tipomov
        // value of "1" selects Estado 2, and any other value selects Estado 1. Switching the radio
        // list therefore changes which contents can be picked.
        List<InventarioDetalle> Lt = objInventarioDetalleBL.ListarInventarioDetalle().FindAll(
                        delegate(InventarioDetalle obj) { return obj.IdUnidad.Equals(Convert.ToInt32(idunidad.Equals(string.Empty) ? "0" : idunidad)) && obj.Estado.Equals(rb_tipomov.SelectedValue.Equals("1") ? 2 : 1); });
        gvw_Datos.DataSource = Lt;
        gvw_Datos.DataBind();
    }
    protected void Button4_Click(object sender, EventArgs e)
    {
        int idmovimientocabecera;
        try
        {
            MovimientoCabecera beMovimientoCabecera = LeerCabecera();
            // The returned header id is stored in each detail's IdMov, so this insert must come
            // first. If it throws, the handler shows the error and stops before the loop.
            idmovimientocabecera = objMovimientoCabeceraBL.InsertarMovimientoCabecera(beMovimientoCabecera);
        }
        catch (Exception)
        {
            Mensaje.MessageBox(Constantes.TraerMensajeError(), this);
            return;
        }
        int count = 0;

        for (int i = 0; i < gvw_Datos.Rows.Count; i++)
        {
            // Expects a CheckBox as control 1 of cell 14 in every row; if the grid layout changes,
            // this cast fails.
            if (((CheckBox)gvw_Datos.Rows[i].Cells[14].Controls[1]).Checked)
            {
                try
                {
                    MovimientoDetalle beMovimientoDetalle = new MovimientoDetalle();
                    beMovimientoDetalle.IdMovDetalle = 0;
                    beMovimientoDetalle.IdMov = idmovimientocabecera;
                    beMovimientoDetalle.FechaRegistro = DateTime.Now;
                    beMovimientoDetalle.TipoMovimiento = Convert.ToInt32(rb_tipomov.SelectedValue);
                    // Cell 0 carries the content id; RowCreated hides it by style, but its Text is
                    // still readable.
                    beMovimientoDetalle.IdContenido = Convert.ToInt32(gvw_Datos.Rows[i].Cells[0].Text);
                    objMovimientoDetalleBL.InsertarMovimientoDetalle(beMovimientoDetalle);
                    // Counts the details inserted, which decides below whether the movement header
                    // is kept.
                    count++;
                }
                catch (Exception)
                {
                    Mensaje.MessageBox("Error al eliminar, consulte a su administrador", this);
                    return;
                }
            }
        }
        if (count > 0)
        {
            Mensaje.MessageBoxRedirect("Movimiento se genero con Exito.", this, "RegistrarMovimientos.aspx");
        }
        else
        {
            // No content was checked, so the header inserted above is removed and no movement is
            // left without details.
            objMovimientoCabeceraBL.EliminarMovimientoCabecera(idmovimientocabecera);
            Mensaje.MessageBox("Seleccione un contenido.", this);
        }
    }
    public MovimientoCabecera LeerCabecera()
    {
        // Convert.ToInt32 of a missing IdUnidad gives 0. The previous seal comes from the label
        // filled in CargarData and the new seal from txt_newprecinto. Both creator and modifier
        // are set to the current user.
        return new MovimientoCabecera
        {
            IdMov = 0,
            IdUnidad = Convert.ToInt32(Request.QueryString["IdUnidad"]),
            FechaRegistro = DateTime.Now,
            NumeroUC = lbl_NumeroUC.Text,
            PrecintoActual = txt_newprecinto.Text,
            PrecintoAnterior = lbl_Precinto.Text,
            IdUsuarioCrea = Util.TraerUsuario().IdUsuario,
            IdUsuarioModifica = Util.TraerUsuario().IdUsuario,
            FechaModifica = DateTime.Now,
            Estado = 1
        };
    }
    protected void rb_tipomov_SelectedIndexChanged(object sender, EventArgs e)
    {
        CargarDataDetalle();
    }
    public void gvw_Datos_RowCreated(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow ||
                e.Row.RowType == DataControlRowType.Header)
        {
            // Cells 0 and 1 are hidden by style only; Button4_Click still reads cell 0 for the
            // content id.
            e.Row.Cells[0].Style.Add(HtmlTextWriterStyle.Display, "none");
            e.Row.Cells[1].Style.Add(HtmlTextWriterStyle.Display, "none");
        }
    }
}
