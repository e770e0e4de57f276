namespace ZalveVex.Diagnostics
{
    /// <summary>
    /// Writes trace messages for a source.
    /// </summary>
    public interface ITracer
    {
        /// <summary>
        /// Writes an informational message.
        /// </summary>
        void Info(string format, params object[] args);
    }
}
