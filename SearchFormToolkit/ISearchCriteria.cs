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
	/// The criteria which can be searched for.
	/// </summary>
	[GeneratedCode("ZalveVex Toolkit Library", "1.3.21.0")]
    [Description("The criteria which can be searched for.")]
	[ToolkitInterface(ExtensionId = "4f37df5a-37a9-4d0c-a430-7e4eecd342a0", DefinitionId = "b7c270a0-1e75-4ad3-a7f2-7cd8f129fada", ProxyType = typeof(SearchCriteria))]
	public partial interface ISearchCriteria : IToolkitInterface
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
		IDefaultView Parent { get; }
		
		/// <summary>
		/// Gets a collection of child TextCriterion at this level.
		/// </summary>
		IEnumerable<ITextCriterion> TextCriterions { get; }
		/// <summary>
		/// Gets a collection of child MoneyCriterion at this level.
		/// </summary>
		IEnumerable<IMoneyCriterion> MoneyCriterions { get; }
		/// <summary>
		/// Gets a collection of child DateCriterion at this level.
		/// </summary>
		IEnumerable<IDateCriterion> DateCriterions { get; }
		/// <summary>
		/// Gets a collection of child NumberCriterion at this level.
		/// </summary>
		IEnumerable<INumberCriterion> NumberCriterions { get; }
		/// <summary>
		/// Creates a child TextCriterion at this level.
		/// </summary>
		/// <param name="name">The name of the TextCriterion. This must be unique within the parent.</param>
		/// <param name="initializer">Optional initialization action that will be run before any instantiating events are raised on the element being created.</param>
		/// <param name="raiseInstantiateEvents">Whether to raise any instantiating and instantiated events for the new element. By default this is true.</param>
		ITextCriterion CreateTextCriterion( string name, Action<ITextCriterion> initializer = null, bool raiseInstantiateEvents = true ) ;
		/// <summary>
		/// Creates a child MoneyCriterion at this level.
		/// </summary>
		/// <param name="name">The name of the MoneyCriterion. This must be unique within the parent.</param>
		/// <param name="initializer">Optional initialization action that will be run before any instantiating events are raised on the element being created.</param>
		/// <param name="raiseInstantiateEvents">Whether to raise any instantiating and instantiated events for the new element. By default this is true.</param>
		IMoneyCriterion CreateMoneyCriterion( string name, Action<IMoneyCriterion> initializer = null, bool raiseInstantiateEvents = true ) ;
		/// <summary>
		/// Creates a child DateCriterion at this level.
		/// </summary>
		/// <param name="name">The name of the DateCriterion. This must be unique within the parent.</param>
		/// <param name="initializer">Optional initialization action that will be run before any instantiating events are raised on the element being created.</param>
		/// <param name="raiseInstantiateEvents">Whether to raise any instantiating and instantiated events for the new element. By default this is true.</param>
		IDateCriterion CreateDateCriterion( string name, Action<IDateCriterion> initializer = null, bool raiseInstantiateEvents = true ) ;
		/// <summary>
		/// Creates a child NumberCriterion at this level.
		/// </summary>
		/// <param name="name">The name of the NumberCriterion. This must be unique within the parent.</param>
		/// <param name="initializer">Optional initialization action that will be run before any instantiating events are raised on the element being created.</param>
		/// <param name="raiseInstantiateEvents">Whether to raise any instantiating and instantiated events for the new element. By default this is true.</param>
		INumberCriterion CreateNumberCriterion( string name, Action<INumberCriterion> initializer = null, bool raiseInstantiateEvents = true ) ;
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
