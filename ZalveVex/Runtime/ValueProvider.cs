namespace ZalveVex.Runtime
{
    /// <summary>
    /// Automation that gives a value when it is evaluated.
    /// </summary>
    public abstract class ValueProvider
    {
        /// <summary>
        /// Evaluates the value.
        /// </summary>
        public abstract object Evaluate();
    }
}
