/*
 * Searches inventory units by number, barcode, classification drop-downs, document piece and
 * registration number. Each grid row can open the unit in a popup or start a new movement for it.
 * Page_Load creates the business object on every request and fills the combos and grid only on the
 * first one. After that, filter changes take effect through Button1_Click or paging, which both
 * call CargarData. CargarCombos must run before CargarData, because the filters are read from the
 * drop-downs. The grid's Edit and Delete commands are reused: Edit opens RegistroInventario in a
 * popup, and Delete redirects to NuevoMovimiento.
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

public partial class Inventario_RegistrarMovimientos : System.Web.UI.Page
{
    InventarioCabeceraBL objInventarioCabeceraBL;
    protected void Page_Load(object sender, EventArgs e)
    {
        objInventarioCabeceraBL = new InventarioCabeceraBL();
        // Hidden by style rather than by Visible=false, so the button is still rendered into the
        // page without being shown.
        btnEliminar.Style.Add(HtmlTextWriterStyle.Display, "none");
        Util.ValidarUsuarioAcceso("RegistrarMovimientos.aspx");
        this.Master.SetMapPath("Inventario > Registrar Movimientos");
        if (!IsPostBack)
        {
            CargarCombos();
            CargarData();
        }        
    }
    protected void Button2_Click(object sender, EventArgs e)
    {
        Response.Redirect("RegistroInventario.aspx");
    }
    private void CargarCombos()
    {
        ddl_fondodoc.DataTextField = "Descripcion";
        ddl_fondodoc.DataValueField = "IdFondodoc";
        ddl_fondodoc.DataSource = new FondoDocumentalBL().ListarFondoDocumental();
        ddl_fondodoc.DataBind();
        Util.AgregarSeleccione(ddl_fondodoc, "-Todos-", "");

        ddl_seccion.DataTextField = "Descripcion";
        ddl_seccion.DataValueField = "IdSeccion";
        ddl_seccion.DataSource = new SeccionBL().ListarSeccion();
        ddl_seccion.DataBind();
        Util.AgregarSeleccione(ddl_seccion, "-Todos-", "");

        ddl_serie.DataTextField = "Descripcion";
        ddl_serie.DataValueField = "IdSerie";
        ddl_serie.DataSource = new SerieBL().ListarSerie();
        ddl_serie.DataBind();
        Util.AgregarSeleccione(ddl_serie, "-Todos-", "");
        
        ddl_Archivo.DataTextField = "Descripcion";
        ddl_Archivo.DataValueField = "IdArchivo";
        // The archive list comes from the Caltavan.SGCPD business layer, not from Caltavan.Inv
        // like the other lists.
        ddl_Archivo.DataSource = new Caltavan.SGCPD.BL.MaeArchivoBL().ListarMaeArchivo2();
        ddl_Archivo.DataBind();
        Util.AgregarSeleccione(ddl_Archivo, "-Todos-", "");

        // Clears the series selection before the sub-series list is filtered against it.
        ddl_serie.SelectedIndex = -1;
        CargarSubSeries();
    }
    private void CargarSubSeries()
    {
        ddl_subserie.DataTextField = "Descripcion";
        ddl_subserie.DataValueField = "IdSubSerie";
        // An empty series value becomes 0, so only sub-series with IdSerie 0 match; a value of "5"
        // keeps those with IdSerie 5.
        List<SubSerie> Lt = new SubSerieBL().ListarSubSerie().FindAll(
                delegate(SubSerie obj) { return obj.IdSerie.Equals(Convert.ToInt32(ddl_serie.SelectedValue.Equals(string.Empty) ? "0" : ddl_serie.SelectedValue)); });
        ddl_subserie.DataSource = Lt;
        ddl_subserie.DataBind();
        Util.AgregarSeleccione(ddl_subserie, "-Todos-", "");
    }
    private void CargarData()
    {
        string numerouc = txt_numerouc.Text;
        string codigobarras = txt_codigobarras.Text;
        int fondodoc = Convert.ToInt32(ddl_fondodoc.SelectedValue.Equals(string.Empty) ? "0" : ddl_fondodoc.SelectedValue);
        int seccion = Convert.ToInt32(ddl_seccion.SelectedValue.Equals(string.Empty) ? "0" : ddl_seccion.SelectedValue);
        int serie = Convert.ToInt32(ddl_serie.SelectedValue.Equals(string.Empty) ? "0" : ddl_serie.SelectedValue);
        int subserie = Convert.ToInt32(ddl_subserie.SelectedValue.Equals(string.Empty) ? "0" : ddl_subserie.SelectedValue);
        string piezadocumental = txt_piezadoc.Text;
        // For example, "" becomes 0 and "125" becomes 125; text that is not a number makes
        // Convert.ToInt32 throw FormatException.
        int nroregistro = Convert.ToInt32(txt_nroregistro.Text.Equals(string.Empty) ? "0" : txt_nroregistro.Text);
        // Unlike ListadoInventario, the document piece and registration number are passed here as
        // real filter values.
        gvw_Datos.DataSource = objInventarioCabeceraBL.ListarInventarioCabeceraFilterMov(numerouc, codigobarras, fondodoc, seccion, serie, subserie, piezadocumental, nroregistro);
        gvw_Datos.DataBind();
    }
    protected void ddl_serie_SelectedIndexChanged(object sender, EventArgs e)
    {
        CargarSubSeries();
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        CargarData();
    }
    protected void gvw_Datos_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        // The data source is not kept between requests, so the grid is rebound after the page
        // index is set.
        gvw_Datos.PageIndex = e.NewPageIndex;
        CargarData();
    }
    protected void gvw_Datos_RowEditing(object sender, GridViewEditEventArgs e)
    {
        string id = gvw_Datos.Rows[e.NewEditIndex].Cells[0].Text;
        // Edit does not put the row into edit mode. It registers a client call to abrirPopUp that
        // opens RegistroInventario for the row's hidden id.
        Anthem.Manager.RegisterClientScriptBlock(this.GetType(), "_confirm_", "javascript:abrirPopUp('RegistroInventario.aspx?IdUnidad=" + id + "');", false);
    }
    protected void gvw_Datos_RowDeleting(object sender, GridViewDeleteEventArgs e)
    {
        string id = gvw_Datos.Rows[e.RowIndex].Cells[0].Text;
        // The Delete command removes nothing; it sends the user to NuevoMovimiento with the unit
        // id, where the movement is built.
        Response.Redirect("NuevoMovimiento.aspx?IdUnidad=" + id);
    }
    public void gvw_Datos_RowCreated(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow ||
                e.Row.RowType == DataControlRowType.Header)
        {
            // Header and data cells are hidden together so the columns stay aligned, and cell 0's
            // Text can still be read by the row commands.
            e.Row.Cells[0].Style.Add(HtmlTextWriterStyle.Display, "none");
        }
    }
    protected void btnEliminar_Click(object sender, EventArgs e)
    {
        string id = hdnId.Value;
        try
        {
            // Convert.ToInt32 inside the try sends an empty or non-numeric hdnId value to the
            // error message. The grid is rebound before the success message is shown.
            objInventarioCabeceraBL.EliminarInventarioCabecera(Convert.ToInt32(id));
            CargarData();
            Mensaje.MessageBox(Constantes.TraerMensajeEliminacion(), this);
        }
        catch (Exception)
        {
            Mensaje.MessageBox(Constantes.TraerMensajeError(), this);
        }        
    }
}
