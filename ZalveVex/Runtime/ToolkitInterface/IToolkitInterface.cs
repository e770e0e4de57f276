namespace ZalveVex.Runtime.ToolkitInterface
{
    /// <summary>
    /// The base of every toolkit interface.
    /// </summary>
    public interface IToolkitInterface
    {
        /// <summary>
        /// Gets the wrapped instance as an implementation of <typeparamref name="TGeneralizedInterface"/>, or null.
        /// </summary>
        TGeneralizedInterface As<TGeneralizedInterface>() where TGeneralizedInterface : class;
    }
}
