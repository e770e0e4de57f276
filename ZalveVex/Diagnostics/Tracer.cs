using System.Diagnostics;

namespace ZalveVex.Diagnostics
{
    /// <summary>
    /// Gives tracers that write through a <see cref="TraceSource"/> named after the type.
    /// </summary>
    public static class Tracer
    {
        /// <summary>
        /// Gets the tracer for the type <typeparamref name="T"/>.
        /// </summary>
        public static ITracer Get<T>()
        {
            return new SourceTracer(new TraceSource(typeof(T).FullName));
        }

        private class SourceTracer : ITracer
        {
            private readonly TraceSource source;

            public SourceTracer(TraceSource source)
            {
                this.source = source;
            }

            public void Info(string format, params object[] args)
            {
                this.source.TraceEvent(TraceEventType.Information, 0, format, args);
            }
        }
    }
}
