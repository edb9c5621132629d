namespace Enterprise.Common.Interop.Interfaces
{
    /// <summary>A logger that logs nothing.</summary>
    public sealed class NullInteropLogger
    {
    }
}
