namespace ZalveVex.Runtime.Schema
{
	/// <summary>
	/// This class is intended to be extended so that actions can be taken after the default serialization and
	/// deserialization takes place.
	/// </summary>
	internal class CustomizableElementSchemaSerializer : CustomizableElementSchemaSerializerBase
	{
		#region Constructor, Reset
		/// <summary>
		/// Constructor.  Default.
		/// </summary>
		public CustomizableElementSchemaSerializer()
		{
		}
		#endregion // Constructor, Reset
	}
}
