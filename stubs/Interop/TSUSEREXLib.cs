// Stand-in for the Terminal Services COM interop TSUSEREXLib (IADsTSUserEx), which exists only on
// Windows. It declares the interface RestoringWorker sets; no object on this platform implements it.
namespace TSUSEREXLib
{
    public interface IADsTSUserEx
    {
        string TerminalServicesProfilePath { get; set; }
        string TerminalServicesHomeDrive { get; set; }
        string TerminalServicesHomeDirectory { get; set; }
        string TerminalServicesInitialProgram { get; set; }
        string TerminalServicesWorkDirectory { get; set; }
        int AllowLogon { get; set; }
        int ConnectClientDrivesAtLogon { get; set; }
        int ConnectClientPrintersAtLogon { get; set; }
        int DefaultToMainPrinter { get; set; }
        int MaxDisconnectionTime { get; set; }
        int MaxConnectionTime { get; set; }
        int MaxIdleTime { get; set; }
        int BrokenConnectionAction { get; set; }
        int ReconnectionAction { get; set; }
        int EnableRemoteControl { get; set; }
    }
}
