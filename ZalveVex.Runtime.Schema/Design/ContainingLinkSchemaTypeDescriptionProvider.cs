using System.ComponentModel;
using Microsoft.VisualStudio.Modeling;

namespace ZalveVex.Runtime.Schema.Design
{
	/// <summary>
	/// Describes the properties of a link that holds an element, as the property grid shows them.
	/// </summary>
	public class ContainingLinkSchemaTypeDescriptionProvider : TypeDescriptionProvider
	{
		public ContainingLinkSchemaTypeDescriptionProvider()
			: base(TypeDescriptor.GetProvider(typeof(ElementLink)))
		{
		}
	}
}
