/// <summary>
/// Supplies fixed Spanish user messages for a completed deletion and for a generic error.
/// </summary>
public class Constantes
{
    public static string TraerMensajeEliminacion()
    {
        return "Se elimino el registro.";
    }
    public static string TraerMensajeError()
    {
        return "Ocurrio un error, consulte a su administrador.";
    }
}
