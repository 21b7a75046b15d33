public partial class MasterPage : System.Web.UI.MasterPage
{
    /// <summary>
    /// Shows the given text in the master page's lbl_mappath label.
    /// </summary>
    public void SetMapPath(string mappath)
    {
        lbl_mappath.Text = mappath;
    }
}
