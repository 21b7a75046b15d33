/*
 * Runs the real site in a child process and drives it over HTTP. Sitio finds the repository root,
 * removes the SQLite database file, starts the site with its start script and waits until
 * Login.aspx answers. Consultar reads that database directly with the sqlite3 tool. Navegador acts
 * as a minimal browser: it keeps cookies so a session survives, and rebuilds each form post from
 * the last HTML received.
 */
using System.Diagnostics;
using System.Net;
using System.Text.RegularExpressions;

public class Sitio : IDisposable
{
    public const string Direccion = "http://127.0.0.1:8190/";
    public readonly string Raiz;
    private readonly Process objProceso;

    public Sitio()
    {
        Raiz = AppContext.BaseDirectory;
        // Walks up from the test binaries until a folder holds a file named start, taken as the
        // site root.
        while (!File.Exists(Path.Combine(Raiz, "start")))
        {
            Raiz = Path.GetDirectoryName(Raiz);
        }
        // Removes the database left by an earlier run before the site starts.
        File.Delete(Path.Combine(Raiz, "src/App_Data/Inventario.db"));
        ProcessStartInfo inicio = new ProcessStartInfo("sh", "start") { WorkingDirectory = Raiz };
        inicio.Environment["PORT"] = "8190";
        objProceso = Process.Start(inicio);
        using HttpClient cliente = new HttpClient();
        // Polls once a second for up to three minutes. If the site never answers, the constructor
        // still returns and the tests fail on their own requests.
        for (DateTime limite = DateTime.Now.AddMinutes(3); DateTime.Now < limite; Thread.Sleep(1000))
        {
            try
            {
                if (cliente.GetAsync(Direccion + "Login.aspx").Result.IsSuccessStatusCode) return;
            }
            catch (AggregateException)
            {
            }
        }
    }

    public string Consultar(string sql)
    {
        Process consulta = Process.Start(new ProcessStartInfo("sqlite3", new[] { Path.Combine(Raiz, "src/App_Data/Inventario.db"), sql }) { RedirectStandardOutput = true });
        // sqlite3 joins the columns of a row with '|', so a two-column query yields, for example,
        // "0|P-0004".
        string salida = consulta.StandardOutput.ReadToEnd().Trim();
        consulta.WaitForExit();
        return salida;
    }

    public void Dispose()
    {
        objProceso.Kill(true);
        objProceso.WaitForExit();
    }
}

public class Navegador
{
    private readonly HttpClient cliente = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() }) { BaseAddress = new Uri(Sitio.Direccion) };
    public string Html = "";
    public string Url = "";

    public Navegador Abrir(string url)
    {
        return Leer(cliente.GetAsync(url).Result);
    }

    public Navegador Enviar(params (string Nombre, string Valor)[] campos)
    {
        Dictionary<string, string> datos = new Dictionary<string, string>();
        foreach (Match etiqueta in Regex.Matches(Html, "<input [^>]*>"))
        {
            string nombre = Atributo(etiqueta.Value, "name"), tipo = Atributo(etiqueta.Value, "type");
            // Like a browser, leaves out submit buttons, so only the one named in campos is sent,
            // and counts radios and checkboxes only when checked.
            if (nombre != null && tipo != "submit" && (tipo != "radio" && tipo != "checkbox" || etiqueta.Value.Contains("checked")))
            {
                datos[nombre] = WebUtility.HtmlDecode(Atributo(etiqueta.Value, "value") ?? "");
            }
        }
        foreach (Match lista in Regex.Matches(Html, "<select name=\"([^\"]+)\".*?</select>", RegexOptions.Singleline))
        {
            // Each select posts the value of its option marked selected, or an empty string when
            // none is marked.
            datos[lista.Groups[1].Value] = Regex.Match(lista.Value, "<option selected=\"selected\" value=\"([^\"]*)\"").Groups[1].Value;
        }
        foreach ((string Nombre, string Valor) campo in campos)
        {
            datos[campo.Nombre] = campo.Valor;
        }
        return Leer(cliente.PostAsync(Url, new FormUrlEncodedContent(datos)).Result);
    }

    private Navegador Leer(HttpResponseMessage respuesta)
    {
        Html = respuesta.EnsureSuccessStatusCode().Content.ReadAsStringAsync().Result;
        // After automatic redirects this is the final address, which the tests compare against.
        Url = respuesta.RequestMessage.RequestUri.ToString();
        return this;
    }

    private static string Atributo(string etiqueta, string nombre)
    {
        Match valor = Regex.Match(etiqueta, " " + nombre + "=\"([^\"]*)\"");
        return valor.Success ? valor.Groups[1].Value : null;
    }
}
