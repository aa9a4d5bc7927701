namespace ASP
{
    /// <summary>
    /// The application class built from Global.asax; the pages' ApplicationInstance properties cast to it.
    /// </summary>
    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class global_asax : global::Global
    {
    }
}
