/*
 * End-to-end checks of login, access control, the inventory listing, deletion, editing and
 * movement registration. All tests run against one site and database shared through the Sitio
 * class fixture. Each test logs in with a fresh Navegador, so it gets its own session. Pages are
 * driven by posting forms built from the last HTML, with __EVENTTARGET and __EVENTARGUMENT raising
 * grid and list events as ASP.NET postbacks. Some tests change the shared data, deleting unit 5 or
 * moving the contents of unit 2.
 */
using System.Text.RegularExpressions;
using Xunit;

public class SitioTests : IClassFixture<Sitio>
{
    /// <summary>
    /// Name prefix that ASP.NET gives controls inside the master page's cph_contenido placeholder.
    /// </summary>
    private const string C = "ctl00$cph_contenido$";
    private readonly Sitio objSitio;

    public SitioTests(Sitio sitio)
    {
        objSitio = sitio;
    }

    private static Navegador Ingresar(string usuario, string clave)
    {
        return new Navegador().Abrir("Login.aspx").Enviar(("txt_usuario", usuario), ("txt_clave", clave), ("btn_ingresar", "Ingresar"));
    }

    [Fact]
    public void IngresoValidaClaveYSesion()
    {
        // Without a session the listing sends the visitor back to Login.aspx.
        Assert.EndsWith("/Login.aspx", new Navegador().Abrir("ListadoInventario.aspx").Url);
        Navegador objNavegador = Ingresar("admin", "otra");
        Assert.EndsWith("/Login.aspx", objNavegador.Url);
        Assert.Contains("alert('Usuario o clave incorrecta.')", objNavegador.Html);
        objNavegador = Ingresar("admin", "admin123");
        Assert.EndsWith("/ListadoInventario.aspx", objNavegador.Url);
        Assert.Contains("<td>1001</td>", objNavegador.Html);
    }

    [Fact]
    public void UsuarioSinAccesoVuelveALogin()
    {
        Navegador objNavegador = Ingresar("consulta", "consulta123");
        Assert.EndsWith("/ListadoInventario.aspx", objNavegador.Url);
        // This user reaches the listing but is sent back to Login.aspx for the movements page.
        Assert.EndsWith("/Login.aspx", objNavegador.Abrir("RegistrarMovimientos.aspx").Url);
    }

    [Fact]
    public void ListadoFiltraPaginaYRecargaSubSeries()
    {
        Navegador objNavegador = Ingresar("admin", "admin123");
        string listado = objNavegador.Html;
        Assert.DoesNotContain("<td>1004</td>", listado);
        // The grid shows unit 1004 only on its second page.
        Assert.Contains("<td>1004</td>", objNavegador.Enviar(("__EVENTTARGET", C + "gvw_Datos"), ("__EVENTARGUMENT", "Page$2")).Html);
        // Restores the first-page HTML so the next post starts from the unfiltered listing.
        objNavegador.Html = listado;
        string filtrado = objNavegador.Enviar((C + "txt_codigobarras", "CB0003"), (C + "Button1", "Buscar")).Html;
        Assert.Contains("<td>1001</td>", filtrado);
        Assert.DoesNotContain("<td>1002</td>", filtrado);
        objNavegador.Html = listado;
        // Changing ddl_serie posts back and reloads only the sub-series of series 2.
        string subseries = objNavegador.Enviar((C + "ddl_serie", "2"), ("__EVENTTARGET", C + "ddl_serie")).Html;
        Assert.Contains(">Contratos de Obra</option>", subseries);
        Assert.DoesNotContain(">Actas de Sesion</option>", subseries);
        filtrado = objNavegador.Enviar((C + "ddl_subserie", "4"), (C + "Button1", "Buscar")).Html;
        Assert.Contains("<td>1002</td>", filtrado);
        Assert.DoesNotContain("<td>1001</td>", filtrado);
    }

    [Fact]
    public void EliminarUnidad()
    {
        Navegador objNavegador = Ingresar("admin", "admin123").Enviar(("__EVENTTARGET", C + "gvw_Datos"), ("__EVENTARGUMENT", "Page$2"));
        // Finds the Delete$N argument of the row on page 2 whose hidden id cell is 5.
        string fila = Regex.Match(objNavegador.Html, "<td style=\"display:none;\">5</td>.*?(Delete\\$\\d+)", RegexOptions.Singleline).Groups[1].Value;
        Assert.Contains("confirmDelete('5');", objNavegador.Enviar(("__EVENTTARGET", C + "gvw_Datos"), ("__EVENTARGUMENT", fila)).Html);
        // Confirming posts the id in hdnId together with btnEliminar; the database is then checked
        // directly.
        objNavegador.Enviar((C + "hdnId", "5"), (C + "btnEliminar", ""));
        Assert.Contains("alert('Se elimino el registro.')", objNavegador.Html);
        Assert.Equal("0", objSitio.Consultar("SELECT COUNT(*) FROM InventarioCabecera WHERE IdUnidad = 5"));
    }

    [Fact]
    public void EditarMuestraUnidadConSusContenidos()
    {
        Navegador objNavegador = Ingresar("admin", "admin123").Enviar(("__EVENTTARGET", C + "gvw_Datos"), ("__EVENTARGUMENT", "Edit$0"));
        // Edit$0 opens the editor for the first row, which is unit id 1.
        Assert.EndsWith("/RegistroInventario.aspx?IdUnidad=1", objNavegador.Url);
        foreach (string texto in new[] { "value=\"1001\"", "value=\"Estante A-1\"", "value=\"P-0001\"", "selected=\"selected\" value=\"1\">Archivo Central", "selected=\"selected\" value=\"1\">Municipalidad", "selected=\"selected\" value=\"1\">Secretaria General", "CB0001", "CB0003" })
        {
            Assert.Contains(texto, objNavegador.Html);
        }
        Assert.DoesNotContain("CB0005", objNavegador.Html);
        // An unknown IdUnidad loads no unit data.
        Assert.DoesNotContain("value=\"1001\"", objNavegador.Abrir("RegistroInventario.aspx?IdUnidad=99").Enviar(("Button1", "Recargar")).Html);
    }

    [Fact]
    public void BuscarUnidadVerlaYGrabarSinContenido()
    {
        Navegador objNavegador = Ingresar("admin", "admin123").Abrir("RegistrarMovimientos.aspx");
        // On this page Edit opens the editor through a popup script instead of navigating.
        Assert.Contains("abrirPopUp('RegistroInventario.aspx?IdUnidad=1');", objNavegador.Enviar(("__EVENTTARGET", C + "gvw_Datos"), ("__EVENTARGUMENT", "Edit$0")).Html);
        objNavegador.Enviar((C + "ddl_fondodoc", "2"), (C + "Button1", "Buscar"));
        Assert.DoesNotContain("<td>1001</td>", objNavegador.Html);
        Assert.Contains("<td>1003</td>", objNavegador.Html);
        objNavegador.Enviar((C + "ddl_fondodoc", ""), (C + "txt_nroregistro", "401"), (C + "Button1", "Buscar"));
        // Registry number 401 narrows the grid to one row, counted by its Delete$ links.
        Assert.Single(Regex.Matches(objNavegador.Html, "Delete\\$"));
        objNavegador.Enviar((C + "txt_nroregistro", ""), (C + "txt_piezadoc", "Contrato de obra 17"), (C + "Button1", "Buscar"));
        // Here Delete$0 opens a new movement for the found unit.
        objNavegador.Enviar(("__EVENTTARGET", C + "gvw_Datos"), ("__EVENTARGUMENT", "Delete$0"));
        Assert.EndsWith("/NuevoMovimiento.aspx?IdUnidad=4", objNavegador.Url);
        Assert.Contains(">1004</span>", objNavegador.Html);
        objNavegador.Enviar((C + "txt_newprecinto", "P-7000"), (C + "btn_grabar", "Grabar"));
        // Saving with no content ticked is refused.
        Assert.Contains("alert('Seleccione un contenido.')", objNavegador.Html);
        Assert.DoesNotContain(">1004</span>", objNavegador.Abrir("NuevoMovimiento.aspx?IdUnidad=99").Html);
        // The movement header table is still empty, and unit 4 keeps seal P-0004.
        Assert.Equal("0|P-0004", objSitio.Consultar("SELECT COUNT(*), (SELECT PrecintoActual FROM InventarioCabecera WHERE IdUnidad = 4) FROM MovimientoCabecera"));
    }

    [Fact]
    public void MovimientoDeDosContenidos()
    {
        Navegador objNavegador = Ingresar("admin", "admin123").Abrir("NuevoMovimiento.aspx?IdUnidad=2");
        List<(string, string)> campos = new List<(string, string)> { (C + "txt_newprecinto", "P-9000"), (C + "btn_grabar", "Grabar") };
        // Ticks every content checkbox of unit 2; exactly two are expected.
        foreach (Match marca in Regex.Matches(objNavegador.Html, "name=\"([^\"]*chk_contenido)\""))
        {
            campos.Add((marca.Groups[1].Value, "on"));
        }
        Assert.Equal(2, campos.Count - 2);
        Assert.Contains("Movimiento se genero con Exito.", objNavegador.Enviar(campos.ToArray()).Html);
        objNavegador.Abrir("NuevoMovimiento.aspx?IdUnidad=2");
        // The new seal is now the unit's current one, and CB0005 no longer appears in the default
        // list.
        Assert.Contains(">P-9000</span>", objNavegador.Html);
        Assert.DoesNotContain("CB0005", objNavegador.Html);
        // Choosing movement type 1 lists CB0005 and CB0006.
        objNavegador.Enviar((C + "rb_tipomov", "1"), ("__EVENTTARGET", C + "rb_tipomov$0"));
        Assert.Contains("CB0005", objNavegador.Html);
        Assert.Contains("CB0006", objNavegador.Html);
    }
}
