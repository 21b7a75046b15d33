/*
 * Queues a browser alert, optionally followed by navigation, to run on page load. Both methods
 * share one key, so only the first message per request is emitted.
 */
using System.Web.UI;

public class Mensaje
{
    public static void MessageBox(string mensaje, Page page)
    {
        page.ClientScript.RegisterStartupScript(typeof(Mensaje), "mensaje", "alert('" + mensaje + "');", true);
    }
    public static void MessageBoxRedirect(string mensaje, Page page, string url)
    {
        page.ClientScript.RegisterStartupScript(typeof(Mensaje), "mensaje", "alert('" + mensaje + "'); window.location = '" + url + "';", true);
    }
}
