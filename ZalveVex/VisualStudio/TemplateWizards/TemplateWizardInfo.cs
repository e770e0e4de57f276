/*
 * Holds assembly-qualified names of template wizard types as compile-time string constants, so
 * other code can name each wizard by a single shared string. Each value follows the .NET form of
 * full type name, then assembly name, version, culture and public key token, separated by commas.
 */
using System;

namespace ZalveVex.VisualStudio.TemplateWizards
{
    /// <summary>
    /// No instance state: every member is a const, so callers read the values as
    /// TemplateWizardInfo.Name without creating an object.
    /// </summary>
    internal class TemplateWizardInfo
    {
        /// <summary>
        /// All eleven strings point at the same strong-named assembly with the same version and
        /// token, and differ only in the type name before the first comma. The compiler does not
        /// check these strings, so renaming a wizard class, its namespace or assembly, or changing
        /// its version or signing key means editing the matching text here by hand.
        /// </summary>
        public const string CoordinatorTemplateWizardFullTypeName = "ZalveVex.VisualStudio.TemplateWizards.CoordinatorTemplateWizard, ZalveVex.VisualStudio.TemplateWizards, Version=1.0.0.0, Culture=neutral, PublicKeyToken=24c7786d4a8b1a88";
        public const string CustomToolRunnerTemplateWizardFullTypeName = "ZalveVex.VisualStudio.TemplateWizards.CustomToolRunnerTemplateWizard, ZalveVex.VisualStudio.TemplateWizards, Version=1.0.0.0, Culture=neutral, PublicKeyToken=24c7786d4a8b1a88";
        public const string ElementReplacementsTemplateWizardFullTypeName = "ZalveVex.VisualStudio.TemplateWizards.ElementReplacementsTemplateWizard, ZalveVex.VisualStudio.TemplateWizards, Version=1.0.0.0, Culture=neutral, PublicKeyToken=24c7786d4a8b1a88";
        public const string FixLinkPathTemplateWizardFullTypeName = "ZalveVex.VisualStudio.TemplateWizards.FixLinkPathTemplateWizard, ZalveVex.VisualStudio.TemplateWizards, Version=1.0.0.0, Culture=neutral, PublicKeyToken=24c7786d4a8b1a88";
        public const string GuidGeneratorTemplateWizardFullTypeName = "ZalveVex.VisualStudio.TemplateWizards.GuidGeneratorTemplateWizard, ZalveVex.VisualStudio.TemplateWizards, Version=1.0.0.0, Culture=neutral, PublicKeyToken=24c7786d4a8b1a88";
        public const string InstantiationTemplateWizardFullTypeName = "ZalveVex.VisualStudio.TemplateWizards.InstantiationTemplateWizard, ZalveVex.VisualStudio.TemplateWizards, Version=1.0.0.0, Culture=neutral, PublicKeyToken=24c7786d4a8b1a88";
        public const string OpenDesignerTemplateWizardFullTypeName = "ZalveVex.VisualStudio.TemplateWizards.OpenDesignerTemplateWizard, ZalveVex.VisualStudio.TemplateWizards, Version=1.0.0.0, Culture=neutral, PublicKeyToken=24c7786d4a8b1a88";
        public const string ReplacementTemplateWizardFullTypeName = "ZalveVex.VisualStudio.TemplateWizards.ReplacementTemplateWizard, ZalveVex.VisualStudio.TemplateWizards, Version=1.0.0.0, Culture=neutral, PublicKeyToken=24c7786d4a8b1a88";
        public const string SolutionNameGetTemplateWizardFullTypeName = "ZalveVex.VisualStudio.TemplateWizards.SolutionNameGetTemplateWizard, ZalveVex.VisualStudio.TemplateWizards, Version=1.0.0.0, Culture=neutral, PublicKeyToken=24c7786d4a8b1a88";
        public const string SolutionNameSetTemplateWizardFullTypeName = "ZalveVex.VisualStudio.TemplateWizards.SolutionNameSetTemplateWizard, ZalveVex.VisualStudio.TemplateWizards, Version=1.0.0.0, Culture=neutral, PublicKeyToken=24c7786d4a8b1a88";
        /// <summary>
        /// Kept in the same format as the constants above, so any edit to the shared assembly part
        /// must be repeated here too.
        /// </summary>
        public const string VsRootSuffixTemplateWizardFullTypeName = "ZalveVex.VisualStudio.TemplateWizards.VsRootSuffixTemplateWizard, ZalveVex.VisualStudio.TemplateWizards, Version=1.0.0.0, Culture=neutral, PublicKeyToken=24c7786d4a8b1a88";
    }
}
