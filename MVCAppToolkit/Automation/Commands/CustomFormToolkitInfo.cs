using System;

namespace MVCAppToolkit.Automation.Commands
{
    /// <summary>
    /// ProductId and ToolkitIdentifier are passed together to CreateViewForm, so they must identify
    /// the same installed custom form toolkit.
    /// </summary>
    class CustomFormToolkitInfo
    {
        /// <summary>
        /// The id of the product used when creating view forms.
        /// </summary>
        public static Guid ProductId = new Guid("842bb5eb-a9b7-45fa-9d87-770677e0fc37");

        /// <summary>
        /// The identifier of the toolkit used when creating view forms.
        /// </summary>
        public static string ToolkitIdentifier = "e025b024-eceb-4d39-9092-66aaff204a77";

        public static string RegistrationName = "MVC Custom Form Toolkit";

    }
}
