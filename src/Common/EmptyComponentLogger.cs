namespace Enterprise.Common.Logging
{
    /// <summary>A logger that logs nothing.</summary>
    public sealed class EmptyComponentLogger
    {
    }
}
