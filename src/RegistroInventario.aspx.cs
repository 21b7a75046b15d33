/*
 * Shows one inventory unit in a form: its header fields plus a paged grid of its contents, for the
 * IdUnidad given in the query string. The unit id is kept in the hidden label lbl_idunidad.
 * CargarData fills that label and CargarDataDetalle reads it, so the header must load before the
 * details. CargarCombos runs first because CargarData sets the drop-downs' SelectedValue, which
 * needs their items already bound. The page is reached by redirect from ListadoInventario or as a
 * popup from RegistrarMovimientos.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Caltavan.Inv.BL;
using Caltavan.Inv.BE;
using Caltavan.SGCPD.BL;

public partial class Inventario_RegistroInventario : System.Web.UI.Page
{
    InventarioCabeceraBL objInventarioCabeceraBL;
    InventarioDetalleBL objInventarioDetalleBL;
    protected void Page_Load(object sender, EventArgs e)
    {
        objInventarioCabeceraBL = new InventarioCabeceraBL();
        objInventarioDetalleBL = new InventarioDetalleBL();
        // The label holds the unit id that later requests read, so it is hidden by style and not
        // shown to the user.
        lbl_idunidad.Style.Add(HtmlTextWriterStyle.Display, "none");
        if (!IsPostBack)
        {
            CargarCombos();
            if (Request.QueryString["IdUnidad"] != null)
            {
                CargarData();
            }
            // Runs even without IdUnidad; if the label is empty, the details are filtered on unit
            // 0.
            CargarDataDetalle();
        }
    }
    protected void Button2_Click(object sender, EventArgs e)
    {
        Response.Redirect("RegistroInventario.aspx");
    }
    private void CargarCombos()
    {
        ddl_archivo.DataSource = new MaeArchivoBL().ListarMaeArchivo2();
        ddl_archivo.DataTextField = "Descripcion";
        ddl_archivo.DataValueField = "IdArchivo";
        ddl_archivo.DataBind();
        Util.AgregarSeleccione(ddl_archivo);

        ddl_fondodoc.DataTextField = "Descripcion";
        ddl_fondodoc.DataValueField = "IdFondodoc";
        ddl_fondodoc.DataSource = new FondoDocumentalBL().ListarFondoDocumental();
        ddl_fondodoc.DataBind();
        Util.AgregarSeleccione(ddl_fondodoc);

        ddl_seccion.DataTextField = "Descripcion";
        ddl_seccion.DataValueField = "IdSeccion";
        ddl_seccion.DataSource = new SeccionBL().ListarSeccion();
        ddl_seccion.DataBind();
        Util.AgregarSeleccione(ddl_seccion);
    }
    private void CargarData()
    {
        lbl_idunidad.Text = Request.QueryString["IdUnidad"];
        // An empty id becomes 0. If no header matches, the method returns and the form fields stay
        // as they were.
        InventarioCabecera Lt = objInventarioCabeceraBL.ListarInventarioCabecera().Find(
                        delegate(InventarioCabecera obj) { return obj.IdUnidad.Equals(Convert.ToInt32(lbl_idunidad.Text.Equals(string.Empty) ? "0" : lbl_idunidad.Text)); });
        if (Lt == null)
        {
            return;
        }
        txt_numerouc.Text = Lt.NumeroUC.ToString();
        // Setting SelectedValue to a value that is not among the bound items throws
        // ArgumentOutOfRangeException, so each stored id must appear in its loaded list.
        ddl_archivo.SelectedValue = Lt.IdArchivo.ToString();
        txt_ubicacion.Text = Lt.Ubicacion;
        txt_nroprecinto.Text = Lt.PrecintoActual;
        ddl_fondodoc.SelectedValue = Lt.IdFondoDoc.ToString();
        ddl_seccion.SelectedValue = Lt.IdSeccion.ToString();
        txt_nropaquetes.Text = Lt.NumeroPaquetes.ToString();
    }
    private void CargarDataDetalle()
    {
        // Filters every content row in memory by the unit id held in lbl_idunidad, with an empty
        // label treated as 0.
        List<InventarioDetalle> Lt = objInventarioDetalleBL.ListarInventarioDetalle().FindAll(
                        delegate(InventarioDetalle obj) { return obj.IdUnidad.Equals(Convert.ToInt32(lbl_idunidad.Text.Equals(string.Empty) ? "0" : lbl_idunidad.Text)); });
        gvw_Datos.DataSource = Lt;
        gvw_Datos.DataBind();        
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        // Reloads the header from the query string and overwrites whatever is in the form fields.
        CargarData();
    }
    protected void Button4_Click(object sender, EventArgs e)
    {
        Response.Redirect("ListadoInventario.aspx");
    }
    protected void gvw_Datos_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        gvw_Datos.PageIndex = e.NewPageIndex;
        // The grid is rebound after the page index is set, because no data source is kept between
        // requests.
        CargarDataDetalle();
    }

    protected void lbt_cerrar_Click(object sender, EventArgs e)
    {
        // Writes a script that closes the parent window, which matches the popup opened by
        // RegistrarMovimientos. The script is written to the response ahead of the page markup.
        Response.Write("<script>window.parent.close();</script>");
    }
}
