// Stand-in for the modeling framework of the Visual Studio SDK (Microsoft.VisualStudio.Modeling):
// the domain metadata of a store, read from the attributes and static Ids of the generated code.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;

namespace Microsoft.VisualStudio.Modeling
{
    [AttributeUsage(AttributeTargets.All, AllowMultiple = false, Inherited = false)]
    public sealed class DomainObjectIdAttribute : Attribute
    {
        public DomainObjectIdAttribute(string id)
        {
            this.Id = new Guid(id);
        }

        public Guid Id { get; private set; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public sealed class DomainModelOwnerAttribute : Attribute
    {
        public DomainModelOwnerAttribute(Type domainModelType)
        {
            this.DomainModelType = domainModelType;
        }

        public Type DomainModelType { get; private set; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public sealed class DomainRelationshipAttribute : Attribute
    {
        public bool IsEmbedding { get; set; }
    }

    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = false)]
    public sealed class DomainRoleAttribute : Attribute
    {
        public DomainRoleAttribute(DomainRoleOrder order)
        {
            this.Order = order;
        }

        public DomainRoleOrder Order { get; private set; }
        public string PropertyName { get; set; }
        public string PropertyDisplayNameKey { get; set; }
        public PropagatesCopyOption PropagatesCopy { get; set; }
        public bool PropagatesDelete { get; set; }
        public Multiplicity Multiplicity { get; set; }
    }

    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = false)]
    public sealed class DomainPropertyAttribute : Attribute
    {
        public DomainPropertyKind Kind { get; set; }
    }

    public enum DomainRoleOrder
    {
        Source,
        Target,
    }

    public enum Multiplicity
    {
        ZeroOne,
        One,
        ZeroMany,
        OneMany,
    }

    public enum DomainPropertyKind
    {
        Normal,
        Calculated,
    }

    public enum PropagatesCopyOption
    {
        DoNotPropagateCopy,
        PropagateCopyToLinkAndOppositeRolePlayer,
        PropagatesCopyToLinkAndOppositeRolePlayer = PropagateCopyToLinkAndOppositeRolePlayer,
    }

    /// <summary>
    /// A domain class, relationship, property, role or model, known by its Id.
    /// </summary>
    public abstract class DomainObjectInfo
    {
        protected DomainObjectInfo(Guid id, string name)
        {
            this.Id = id;
            this.Name = name;
        }

        public Guid Id { get; private set; }

        public string Name { get; private set; }
    }

    public class DomainModelInfo : DomainObjectInfo
    {
        internal DomainModelInfo(Guid id, Type implementationType)
            : base(id, implementationType.Name)
        {
            this.ImplementationType = implementationType;
        }

        public Type ImplementationType { get; private set; }
    }

    public class DomainClassInfo : DomainObjectInfo
    {
        internal readonly List<DomainClassInfo> Children = new List<DomainClassInfo>();

        internal DomainClassInfo(Guid id, Type implementationClass, DomainModelInfo domainModel)
            : base(id, implementationClass.Name)
        {
            this.ImplementationClass = implementationClass;
            this.DomainModel = domainModel;
        }

        public Type ImplementationClass { get; internal set; }

        public DomainModelInfo DomainModel { get; private set; }

        public DomainClassInfo BaseDomainClass { get; internal set; }

        public ReadOnlyCollection<DomainClassInfo> AllDescendants
        {
            get { return this.Children.SelectMany(child => new[] { child }.Concat(child.AllDescendants)).ToList().AsReadOnly(); }
        }

        public bool IsDerivedFrom(Guid domainClassId)
        {
            for (var info = this; info != null; info = info.BaseDomainClass)
            {
                if (info.Id == domainClassId)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Gets the element that embeds the element, or null.
        /// </summary>
        public static ModelElement FindEmbeddingElement(ModelElement element)
        {
            var link = element.Links.FirstOrDefault(l => l.Relationship.IsEmbedding && l.GetRolePlayer(l.Relationship.TargetRole.Id) == element);
            return link == null ? null : link.GetRolePlayer(link.Relationship.SourceRole.Id);
        }
    }

    public class DomainRelationshipInfo : DomainClassInfo
    {
        internal DomainRelationshipInfo(Guid id, Type implementationClass, DomainModelInfo domainModel, bool isEmbedding)
            : base(id, implementationClass, domainModel)
        {
            this.IsEmbedding = isEmbedding;
        }

        public bool IsEmbedding { get; private set; }

        public DomainRoleInfo SourceRole { get; internal set; }

        public DomainRoleInfo TargetRole { get; internal set; }
    }

    public class DomainPropertyInfo : DomainObjectInfo
    {
        private readonly PropertyInfo property;

        internal DomainPropertyInfo(Guid id, PropertyInfo property, DomainPropertyKind kind)
            : base(id, property.Name)
        {
            this.property = property;
            this.Kind = kind;
        }

        public DomainPropertyKind Kind { get; private set; }

        public Type PropertyType
        {
            get { return this.property.PropertyType; }
        }

        public object GetValue(ModelElement element)
        {
            return this.property.GetValue(element, null);
        }

        public void SetValue(ModelElement element, object value)
        {
            this.property.SetValue(element, value, null);
        }
    }

    public class DomainRoleInfo : DomainObjectInfo
    {
        internal DomainRoleInfo(Guid id, string name, DomainRelationshipInfo relationship, DomainRoleAttribute role)
            : base(id, name)
        {
            this.DomainRelationship = relationship;
            this.IsSource = role.Order == DomainRoleOrder.Source;
            this.PropagatesDelete = role.PropagatesDelete;
            this.Multiplicity = role.Multiplicity;
            this.PropertyName = role.PropertyName;
        }

        public DomainRelationshipInfo DomainRelationship { get; private set; }

        public bool IsSource { get; private set; }

        public bool PropagatesDelete { get; private set; }

        public Multiplicity Multiplicity { get; private set; }

        public string PropertyName { get; private set; }

        public DomainRoleInfo OppositeDomainRole
        {
            get { return this.IsSource ? this.DomainRelationship.TargetRole : this.DomainRelationship.SourceRole; }
        }

        public static ModelElement GetRolePlayer(ElementLink link, Guid domainRoleId)
        {
            return link.GetRolePlayer(domainRoleId);
        }

        public static void SetRolePlayer(ElementLink link, Guid domainRoleId, ModelElement rolePlayer)
        {
            link.SetRolePlayer(domainRoleId, rolePlayer);
        }

        /// <summary>
        /// Gets the element at the other end of the first link in which the element plays the role.
        /// </summary>
        public static ModelElement GetLinkedElement(ModelElement element, Guid domainRoleId)
        {
            var role = element.Store.DomainDataDirectory.GetDomainRole(domainRoleId);
            var link = GetElementLinks<ElementLink>(element, domainRoleId).FirstOrDefault();
            return link == null ? null : link.GetRolePlayer(role.OppositeDomainRole.Id);
        }

        /// <summary>
        /// Links the element, in the role, to a new element at the other end: the existing link is
        /// deleted and, unless the new element is null, a new one is made.
        /// </summary>
        public static void SetLinkedElement(ModelElement element, Guid domainRoleId, ModelElement newElement)
        {
            var role = element.Store.DomainDataDirectory.GetDomainRole(domainRoleId);
            foreach (var link in GetElementLinks<ElementLink>(element, domainRoleId))
            {
                link.Delete();
            }

            if (newElement != null)
            {
                ElementLink.Create(role.DomainRelationship, element.Partition, new RoleAssignment(domainRoleId, element), new RoleAssignment(role.OppositeDomainRole.Id, newElement));
            }
        }

        public static ReadOnlyCollection<T> GetElementLinks<T>(ModelElement element, Guid domainRoleId) where T : ElementLink
        {
            return element.Links.OfType<T>().Where(link => link.Plays(element, domainRoleId)).ToList().AsReadOnly();
        }
    }

    /// <summary>
    /// The domain classes, relationships, properties and roles of the domain models of a store,
    /// read from the classes that name each model as their owner.
    /// </summary>
    public class DomainDataDirectory
    {
        private readonly Dictionary<Guid, DomainClassInfo> classes = new Dictionary<Guid, DomainClassInfo>();
        private readonly Dictionary<Type, DomainClassInfo> classesByType = new Dictionary<Type, DomainClassInfo>();
        private readonly Dictionary<Guid, DomainPropertyInfo> properties = new Dictionary<Guid, DomainPropertyInfo>();
        private readonly Dictionary<Guid, DomainRoleInfo> roles = new Dictionary<Guid, DomainRoleInfo>();

        internal DomainDataDirectory(IEnumerable<Type> domainModelTypes)
        {
            foreach (var modelType in domainModelTypes.Distinct())
            {
                this.AddDomainModel(modelType);
            }

            foreach (var info in this.classes.Values)
            {
                for (var type = info.ImplementationClass.BaseType; type != null && info.BaseDomainClass == null; type = type.BaseType)
                {
                    DomainClassInfo baseInfo;
                    if (this.classesByType.TryGetValue(type, out baseInfo) && baseInfo != info)
                    {
                        info.BaseDomainClass = baseInfo;
                        baseInfo.Children.Add(info);
                    }
                }
            }
        }

        /// <summary>
        /// An Id that is not registered gives null in this stub, unlike the library, where
        /// GetDomainClass throws a DomainDataNotFoundException and only FindDomainClass returns
        /// null.
        /// </summary>
        public DomainClassInfo GetDomainClass(Guid domainClassId)
        {
            DomainClassInfo info;
            return this.classes.TryGetValue(domainClassId, out info) ? info : null;
        }

        /// <summary>
        /// As with classes, an unknown property Id gives null here, whereas the library's
        /// GetDomainProperty throws and leaves the null result to FindDomainProperty.
        /// </summary>
        public DomainPropertyInfo GetDomainProperty(Guid domainPropertyId)
        {
            DomainPropertyInfo info;
            return this.properties.TryGetValue(domainPropertyId, out info) ? info : null;
        }

        /// <summary>
        /// As with classes, an unknown role Id gives null here, whereas the library's GetDomainRole
        /// throws and leaves the null result to FindDomainRole.
        /// </summary>
        public DomainRoleInfo GetDomainRole(Guid domainRoleId)
        {
            DomainRoleInfo info;
            return this.roles.TryGetValue(domainRoleId, out info) ? info : null;
        }

        internal DomainClassInfo FindDomainClass(Type type)
        {
            DomainClassInfo info = null;
            for (; type != null && !this.classesByType.TryGetValue(type, out info); type = type.BaseType)
            {
            }

            return info;
        }

        private void AddDomainModel(Type modelType)
        {
            var modelId = GetId(modelType);
            var model = new DomainModelInfo(modelId ?? Guid.Empty, modelType);
            var types = modelType.Assembly.GetTypes();
            foreach (var type in types)
            {
                var owner = (DomainModelOwnerAttribute)Attribute.GetCustomAttribute(type, typeof(DomainModelOwnerAttribute), false);
                var id = GetId(type);
                if (owner == null || owner.DomainModelType != modelType || id == null)
                {
                    continue;
                }

                var relationship = (DomainRelationshipAttribute)Attribute.GetCustomAttribute(type, typeof(DomainRelationshipAttribute), false);
                var info = relationship == null
                    ? new DomainClassInfo(id.Value, type, model)
                    : new DomainRelationshipInfo(id.Value, type, model, relationship.IsEmbedding);
                this.classes[info.Id] = info;
                this.classesByType[type] = info;

                // A generated class whose hand-written half derives from it is implemented by that half.
                var implementation = types.FirstOrDefault(t => t.BaseType == type && !t.IsAbstract && GetId(t) == null);
                if (implementation != null)
                {
                    info.ImplementationClass = implementation;
                    this.classesByType[implementation] = info;
                }

                foreach (var property in type.GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    var propertyId = GetId(property);
                    if (propertyId == null)
                    {
                        continue;
                    }

                    var role = (DomainRoleAttribute)Attribute.GetCustomAttribute(property, typeof(DomainRoleAttribute), false);
                    if (role != null && relationship != null)
                    {
                        var roleInfo = new DomainRoleInfo(propertyId.Value, property.Name, (DomainRelationshipInfo)info, role);
                        if (roleInfo.IsSource)
                        {
                            ((DomainRelationshipInfo)info).SourceRole = roleInfo;
                        }
                        else
                        {
                            ((DomainRelationshipInfo)info).TargetRole = roleInfo;
                        }

                        this.roles[roleInfo.Id] = roleInfo;
                    }
                    else
                    {
                        var domainProperty = (DomainPropertyAttribute)Attribute.GetCustomAttribute(property, typeof(DomainPropertyAttribute), false);
                        this.properties[propertyId.Value] = new DomainPropertyInfo(propertyId.Value, property, domainProperty == null ? DomainPropertyKind.Normal : domainProperty.Kind);
                    }
                }
            }
        }

        private static Guid? GetId(MemberInfo member)
        {
            var id = (DomainObjectIdAttribute)Attribute.GetCustomAttribute(member, typeof(DomainObjectIdAttribute), false);
            return id == null ? (Guid?)null : id.Id;
        }
    }

    /// <summary>
    /// Gets and sets the value of a domain property of an element, and tells the store of a change.
    /// </summary>
    public abstract class DomainPropertyValueHandler
    {
        public abstract Guid DomainPropertyId { get; }
    }

    public abstract class DomainPropertyValueHandler<TElement, TValue> : DomainPropertyValueHandler
        where TElement : ModelElement
    {
        public abstract TValue GetValue(TElement element);

        public abstract void SetValue(TElement element, TValue newValue);

        protected virtual void ValueChanging(TElement element, TValue oldValue, TValue newValue)
        {
        }

        protected virtual void ValueChanged(TElement element, TValue oldValue, TValue newValue)
        {
            element.Store.OnPropertyChanged(element, this.DomainPropertyId, oldValue, newValue);
        }
    }

    /// <summary>
    /// A handler for a property whose value is calculated and cannot be set.
    /// </summary>
    public abstract class CalculatedPropertyValueHandler<TElement, TValue> : DomainPropertyValueHandler<TElement, TValue>
        where TElement : ModelElement
    {
        public override void SetValue(TElement element, TValue newValue)
        {
            throw new InvalidOperationException("A calculated property cannot be set.");
        }
    }
}
