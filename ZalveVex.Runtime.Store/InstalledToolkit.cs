using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Microsoft.VisualStudio.Modeling;
using ZalveVex.Runtime.Composition;
using ZalveVex.Runtime.Schema;
using ZalveVex.Runtime.ToolkitInterface;

namespace ZalveVex.Runtime.Store
{
	/// <summary>
	/// A toolkit installed beside the runtime: its assembly and the pattern definition that it ships
	/// as &lt;assembly name&gt;.patterndefinition.
	/// </summary>
	public class InstalledToolkit : IProductToolkitInfo
	{
		private InstalledToolkit(string identifier, Assembly assembly, IPatternInfo pattern)
		{
			this.Identifier = identifier;
			this.Assembly = assembly;
			this.Pattern = pattern;
		}

		/// <summary>
		/// Gets the extension identifier of the toolkit, as its toolkit interfaces carry it.
		/// </summary>
		public string Identifier { get; private set; }

		/// <summary>
		/// Gets the assembly of the toolkit.
		/// </summary>
		public Assembly Assembly { get; private set; }

		/// <summary>
		/// Gets the pattern that the toolkit's products are created from.
		/// </summary>
		public IPatternInfo Pattern { get; private set; }

		/// <summary>
		/// Finds the toolkits in the folder: each pattern definition beside the assembly of the same
		/// name. The messages of loading the definitions go into the result.
		/// </summary>
		public static IEnumerable<InstalledToolkit> Find(string folder, SerializationResult result)
		{
			var toolkits = new List<InstalledToolkit>();
			foreach (var definition in Directory.GetFiles(folder, "*.patterndefinition").OrderBy(file => file, StringComparer.Ordinal))
			{
				var assemblyFile = Path.ChangeExtension(definition, ".dll");
				if (!File.Exists(assemblyFile))
				{
					continue;
				}

				var assembly = Assembly.LoadFrom(assemblyFile);
				var model = PatternModelSerializationHelper.Instance.LoadModel(result, new global::Microsoft.VisualStudio.Modeling.Store(PatternModelSerializationHelper.DomainModels), definition);
				var identifier = GetExtensionId(assembly);
				if (model != null && model.PatternSchema != null && identifier != null)
				{
					toolkits.Add(new InstalledToolkit(identifier, assembly, model.PatternSchema));
				}
			}

			return toolkits;
		}

		private static string GetExtensionId(Assembly assembly)
		{
			return ToolkitCatalog.GetLoadableTypes(assembly)
				.Select(type => (ToolkitInterfaceAttribute)Attribute.GetCustomAttribute(type, typeof(ToolkitInterfaceAttribute), false))
				.Where(attribute => attribute != null)
				.Select(attribute => attribute.ExtensionId)
				.FirstOrDefault();
		}
	}
}
