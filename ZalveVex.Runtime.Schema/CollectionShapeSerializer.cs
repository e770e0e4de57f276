/*
 * Concrete serializer for collection shapes that adds nothing; all XML reading and writing comes
 * from the abstract base class.
 */
namespace ZalveVex.Runtime.Schema
{
    internal class CollectionShapeSerializer : CollectionShapeSerializerBase
    {
        public CollectionShapeSerializer()
        {
        }
    }
}
