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
	/// The columns of data to display in the search results.
	/// </summary>
	[GeneratedCode("ZalveVex Toolkit Library", "1.3.21.0")]
    [Description("The columns of data to display in the search results.")]
	[ToolkitInterface(ExtensionId = "4f37df5a-37a9-4d0c-a430-7e4eecd342a0", DefinitionId = "87d74fea-b674-43a3-9785-f0a2db0e58c3", ProxyType = typeof(Columns))]
	public partial interface IColumns : IToolkitInterface
	{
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
		ISearchResults Parent { get; }
		
		/// <summary>
		/// Gets a collection of child NumericColumn at this level.
		/// </summary>
		IEnumerable<INumericColumn> NumericColumns { get; }
		/// <summary>
		/// Gets a collection of child DateColumn at this level.
		/// </summary>
		IEnumerable<IDateColumn> DateColumns { get; }
		/// <summary>
		/// Gets a collection of child MoneyColumn at this level.
		/// </summary>
		IEnumerable<IMoneyColumn> MoneyColumns { get; }
		/// <summary>
		/// Gets a collection of child TextColumn at this level.
		/// </summary>
		IEnumerable<ITextColumn> TextColumns { get; }
		/// <summary>
		/// Creates a child NumericColumn at this level.
		/// </summary>
		/// <param name="name">The name of the NumericColumn. This must be unique within the parent.</param>
		/// <param name="initializer">Optional initialization action that will be run before any instantiating events are raised on the element being created.</param>
		/// <param name="raiseInstantiateEvents">Whether to raise any instantiating and instantiated events for the new element. By default this is true.</param>
		INumericColumn CreateNumericColumn( string name, Action<INumericColumn> initializer = null, bool raiseInstantiateEvents = true ) ;
		/// <summary>
		/// Creates a child DateColumn at this level.
		/// </summary>
		/// <param name="name">The name of the DateColumn. This must be unique within the parent.</param>
		/// <param name="initializer">Optional initialization action that will be run before any instantiating events are raised on the element being created.</param>
		/// <param name="raiseInstantiateEvents">Whether to raise any instantiating and instantiated events for the new element. By default this is true.</param>
		IDateColumn CreateDateColumn( string name, Action<IDateColumn> initializer = null, bool raiseInstantiateEvents = true ) ;
		/// <summary>
		/// Creates a child MoneyColumn at this level.
		/// </summary>
		/// <param name="name">The name of the MoneyColumn. This must be unique within the parent.</param>
		/// <param name="initializer">Optional initialization action that will be run before any instantiating events are raised on the element being created.</param>
		/// <param name="raiseInstantiateEvents">Whether to raise any instantiating and instantiated events for the new element. By default this is true.</param>
		IMoneyColumn CreateMoneyColumn( string name, Action<IMoneyColumn> initializer = null, bool raiseInstantiateEvents = true ) ;
		/// <summary>
		/// Creates a child TextColumn at this level.
		/// </summary>
		/// <param name="name">The name of the TextColumn. This must be unique within the parent.</param>
		/// <param name="initializer">Optional initialization action that will be run before any instantiating events are raised on the element being created.</param>
		/// <param name="raiseInstantiateEvents">Whether to raise any instantiating and instantiated events for the new element. By default this is true.</param>
		ITextColumn CreateTextColumn( string name, Action<ITextColumn> initializer = null, bool raiseInstantiateEvents = true ) ;
		/// <summary>
		/// Deletes the current element and any of its child elements.
		/// </summary>
		void Delete();

		/// <summary>
		/// Gets this element as an ICollection.
		/// </summary>
		ICollection AsCollection();
	}
#pragma warning restore 1591
}
