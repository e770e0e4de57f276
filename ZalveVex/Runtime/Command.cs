namespace ZalveVex.Runtime
{
    /// <summary>
    /// Automation that performs an action when it is run.
    /// </summary>
    public abstract class Command
    {
        /// <summary>
        /// Runs the command.
        /// </summary>
        public abstract void Execute();
    }
}
