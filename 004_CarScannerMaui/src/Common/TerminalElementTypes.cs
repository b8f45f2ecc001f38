namespace CarScannerMaui.Common
{
    /// <summary>A terminal line: a command the user sent, an adapter reply, or a note (no adapter, error).</summary>
    public enum TerminalElementTypes
    {
        Request,
        Response,
        Info,
    }
}
