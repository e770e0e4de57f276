using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using ZalveVex.Runtime;
using ZalveVex.Runtime.ToolkitInterface;


namespace SearchFormToolkit
{
#pragma warning disable 1591
	/// <summary>
	/// A numeric result column.
	/// </summary>
	[GeneratedCode("ZalveVex Toolkit Library", "1.3.21.0")]
    [Description("A numeric result column.")]
	[ToolkitInterface(ExtensionId = "4f37df5a-37a9-4d0c-a430-7e4eecd342a0", DefinitionId = "ee614a2a-4438-4b3a-842c-1643ecdf34fc", ProxyType = typeof(NumericColumn))]
	public partial interface INumericColumn : IToolkitInterface
	{
		/// <summary>
		/// The name of the field to bind to to display.
		/// </summary>
		[DisplayName("Display Field")]
		[Category("Data Binding")]
		[TypeConverter(typeof(SearchFormToolkit.Automation.TypeConverters.DataFieldTypeConverter))]
		[Description("The name of the field to bind to to display.")]
		string DisplayField{ get; set; }

		/// <summary>
		/// The decimal precision to be displayed in the result (in decimal points)
		/// </summary>
		[DisplayName("Precision")]
		[Category("Appearance")]
		[Description("The decimal precision to be displayed in the result (in decimal points)")]
		Int32 Precision{ get; set; }

		/// <summary>
		/// The displayed title of the column.
		/// </summary>
		[DisplayName("Title")]
		[Category("Appearance")]
		[Description("The displayed title of the column.")]
		string Title{ get; set; }

		/// <summary>
		/// The name of this element instance.
		/// </summary>
		[ParenthesizePropertyName(true)]
		[Description("The name of this element instance.")]
		string InstanceName{ get; set; }

		/// <summary>
		/// The order of this element relative to its siblings.
		/// </summary>
		[ReadOnly(true)]
		[Description("The order of this element relative to its siblings.")]
		double InstanceOrder{ get; set; }

		/// <summary>
		/// The references of this element.
		/// </summary>
		[Description("The references of this element.")]
		IEnumerable<IReference> References{ get; }

		/// <summary>
		/// Notes for this element.
		/// </summary>
		[Editor(typeof(MultilineStringEditor), typeof(UITypeEditor))]
		[Description("Notes for this element.")]
		string Notes{ get; set; }

		/// <summary>
		/// Gets a value indicating whether the current element is in a transaction.
		/// </summary>
		bool InTransaction {get;}

		/// <summary>
		/// Gets a value indicating whether the current element is deserializing.
		/// </summary>
		bool IsSerializing {get;}

		/// <summary>
		/// The parent Element.
		/// </summary>
		IColumns Parent { get; }
		
		/// <summary>
		/// Deletes the current element and any of its child elements.
		/// </summary>
		void Delete();

		/// <summary>
		/// Gets this element as an IElement.
		/// </summary>
		IElement AsElement();
	}
#pragma warning restore 1591
}
