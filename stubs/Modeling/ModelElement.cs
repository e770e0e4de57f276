// Stand-in for the modeling framework of the Visual Studio SDK (Microsoft.VisualStudio.Modeling):
// model elements, the links between them and the live collections of linked elements.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;

namespace Microsoft.VisualStudio.Modeling
{
    /// <summary>
    /// An element of a store.
    /// </summary>
    public abstract class ModelElement
    {
        internal readonly List<ElementLink> Links = new List<ElementLink>();
        internal readonly List<ExtensionElement> Extensions = new List<ExtensionElement>();

        protected ModelElement(Partition partition, params PropertyAssignment[] propertyAssignments)
        {
            // No transaction is needed to create an element in this stub, unlike the library,
            // which throws an InvalidOperationException when the store has no active transaction.
            if (partition == null)
            {
                throw new ArgumentNullException("partition");
            }

            this.Partition = partition;
            var assignments = (propertyAssignments ?? new PropertyAssignment[0]).Where(a => a != null).ToArray();
            var id = assignments.FirstOrDefault(a => a.PropertyId == ElementFactory.IdPropertyAssignment);
            this.Id = id != null ? (Guid)id.Value : Guid.NewGuid();
            foreach (var assignment in assignments.Where(a => a.PropertyId != ElementFactory.IdPropertyAssignment))
            {
                partition.DomainDataDirectory.GetDomainProperty(assignment.PropertyId).SetValue(this, assignment.Value);
            }

            if (!(this is ElementLink))
            {
                this.Store.OnElementAdded(this);
            }
        }

        public Guid Id { get; private set; }

        public Partition Partition { get; private set; }

        public Store Store
        {
            get { return this.Partition.Store; }
        }

        public bool IsDeleted { get; private set; }

        public DomainClassInfo GetDomainClass()
        {
            return this.Partition.DomainDataDirectory.FindDomainClass(this.GetType());
        }

        /// <summary>
        /// Deletes the element with its links, and the elements that those links propagate the
        /// deletion to.
        /// </summary>
        public void Delete(params Guid[] domainRoleIdsToNotPropagate)
        {
            // This stub deletes even when no transaction is active, unlike the library, which
            // throws an InvalidOperationException for a change made outside a transaction.
            var thisLink = this as ElementLink;
            if (thisLink != null)
            {
                thisLink.DeleteLink(domainRoleIdsToNotPropagate);
                return;
            }

            if (this.IsDeleted)
            {
                return;
            }

            this.SetDeleted(true);
            foreach (var link in this.Links.ToList())
            {
                link.DeleteLink(domainRoleIdsToNotPropagate);
            }

            foreach (var extension in this.Extensions.ToList())
            {
                extension.Delete();
            }

            this.Store.OnElementDeleted(this);
        }

        internal void SetDeleted(bool deleted)
        {
            this.IsDeleted = deleted;
            if (deleted && this.Store.TransactionManager.CurrentTransaction != null && !this.Store.InUndoRedoOrRollback)
            {
                this.Store.TransactionManager.CurrentTransaction.Undo.Add(() => this.IsDeleted = false);
            }
        }

        protected virtual bool CanMerge(ProtoElementBase rootElement, ElementGroupPrototype elementGroupPrototype)
        {
            return false;
        }

        protected virtual void MergeRelate(ModelElement sourceElement, ElementGroup elementGroup)
        {
        }

        protected virtual void MergeDisconnect(ModelElement sourceElement)
        {
        }

        /// <summary>
        /// Gets the live collection of the elements linked to the element, which plays the given role.
        /// </summary>
        public static TCollection GetRoleCollection<TCollection, TElement>(ModelElement element, Guid domainRoleId)
            where TCollection : LinkedElementCollection<TElement>
            where TElement : ModelElement
        {
            return (TCollection)Activator.CreateInstance(typeof(TCollection), BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object[] { element, domainRoleId }, null);
        }
    }

    /// <summary>
    /// An instance of a domain relationship: a link between a source and a target element.
    /// </summary>
    public abstract class ElementLink : ModelElement
    {
        private readonly ModelElement[] players = new ModelElement[2];

        protected ElementLink(Partition partition, RoleAssignment[] roleAssignments, PropertyAssignment[] propertyAssignments)
            : base(partition, propertyAssignments)
        {
            foreach (var assignment in roleAssignments ?? new RoleAssignment[0])
            {
                this.Attach(this.IndexOf(assignment.DomainRoleId), assignment.RolePlayer);
            }

            this.Store.OnElementAdded(this);
        }

        public DomainRelationshipInfo Relationship
        {
            get { return (DomainRelationshipInfo)this.GetDomainClass(); }
        }

        public ReadOnlyCollection<ModelElement> LinkedElements
        {
            get { return Array.AsReadOnly(this.players); }
        }

        internal static ElementLink Create(DomainRelationshipInfo relationship, Partition partition, params RoleAssignment[] roleAssignments)
        {
            return (ElementLink)Activator.CreateInstance(relationship.ImplementationClass, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object[] { partition, roleAssignments, new PropertyAssignment[0] }, null);
        }

        internal ModelElement GetRolePlayer(Guid domainRoleId)
        {
            return this.players[this.IndexOf(domainRoleId)];
        }

        internal void SetRolePlayer(Guid domainRoleId, ModelElement rolePlayer)
        {
            var index = this.IndexOf(domainRoleId);
            var oldRolePlayer = this.players[index];
            if (oldRolePlayer == rolePlayer)
            {
                return;
            }

            this.Detach(index);
            this.Attach(index, rolePlayer);
            this.Store.OnRolePlayerChanged(this, this.Partition.DomainDataDirectory.GetDomainRole(domainRoleId), oldRolePlayer, rolePlayer);
        }

        internal void DeleteLink(Guid[] domainRoleIdsToNotPropagate)
        {
            if (this.IsDeleted)
            {
                return;
            }

            this.SetDeleted(true);
            var relationship = this.Relationship;
            var players = this.players.ToArray();
            this.Detach(0);
            this.Detach(1);
            this.players[0] = players[0];
            this.players[1] = players[1];
            this.Store.OnElementDeleted(this);
            foreach (var role in new[] { relationship.SourceRole, relationship.TargetRole })
            {
                var player = players[role.IsSource ? 0 : 1];
                if (role.PropagatesDelete && player != null && !domainRoleIdsToNotPropagate.Contains(role.Id))
                {
                    player.Delete();
                }
            }
        }

        private int IndexOf(Guid domainRoleId)
        {
            var relationship = this.Relationship;
            if (relationship.SourceRole.Id == domainRoleId)
            {
                return 0;
            }

            if (relationship.TargetRole.Id == domainRoleId)
            {
                return 1;
            }

            throw new ArgumentOutOfRangeException("domainRoleId", "The role is not one of the relationship " + relationship.Name + ".");
        }

        private void Attach(int index, ModelElement player)
        {
            this.players[index] = player;
            if (player != null && !player.Links.Contains(this))
            {
                player.Links.Add(this);
                this.RecordUndo(() => this.Detach(index));
            }
        }

        private void Detach(int index)
        {
            var player = this.players[index];
            this.players[index] = null;
            if (player != null && player != this.players[1 - index])
            {
                var position = player.Links.IndexOf(this);
                player.Links.Remove(this);
                this.RecordUndo(() =>
                {
                    this.players[index] = player;
                    player.Links.Insert(Math.Min(position, player.Links.Count), this);
                });
            }
        }

        private void RecordUndo(Action undo)
        {
            var transaction = this.Store.TransactionManager.CurrentTransaction;
            if (transaction != null && !this.Store.InUndoRedoOrRollback)
            {
                transaction.Undo.Add(undo);
            }
        }

        /// <summary>
        /// Gets whether the element plays the role in this link.
        /// </summary>
        internal bool Plays(ModelElement element, Guid domainRoleId)
        {
            var relationship = this.Relationship;
            return (relationship.SourceRole.Id == domainRoleId || relationship.TargetRole.Id == domainRoleId) && this.GetRolePlayer(domainRoleId) == element;
        }
    }

    /// <summary>
    /// The elements linked to an element in one role, kept live: adding or removing one creates or
    /// deletes a link.
    /// </summary>
    public class LinkedElementCollection<T> : IList<T>, IList where T : ModelElement
    {
        private readonly ModelElement sourceElement;
        private readonly DomainRoleInfo sourceRole;

        public LinkedElementCollection(ModelElement sourceElement, Guid sourceDomainRoleId)
        {
            this.sourceElement = sourceElement;
            this.sourceRole = sourceElement.Partition.DomainDataDirectory.GetDomainRole(sourceDomainRoleId);
        }

        private IEnumerable<ElementLink> Links
        {
            get { return this.sourceElement.Links.Where(link => link.Relationship == this.sourceRole.DomainRelationship && link.Plays(this.sourceElement, this.sourceRole.Id)); }
        }

        private List<T> Items
        {
            get { return this.Links.Select(link => link.GetRolePlayer(this.sourceRole.OppositeDomainRole.Id)).OfType<T>().ToList(); }
        }

        public int Count
        {
            get { return this.Items.Count; }
        }

        public bool IsReadOnly
        {
            get { return false; }
        }

        bool IList.IsFixedSize
        {
            get { return false; }
        }

        bool ICollection.IsSynchronized
        {
            get { return false; }
        }

        object ICollection.SyncRoot
        {
            get { return this; }
        }

        public T this[int index]
        {
            get { return this.Items[index]; }
            set { throw new NotSupportedException(); }
        }

        object IList.this[int index]
        {
            get { return this[index]; }
            set { throw new NotSupportedException(); }
        }

        public void Add(T item)
        {
            ElementLink.Create(this.sourceRole.DomainRelationship, this.sourceElement.Partition, new RoleAssignment(this.sourceRole.Id, this.sourceElement), new RoleAssignment(this.sourceRole.OppositeDomainRole.Id, item));
        }

        public bool Remove(T item)
        {
            var link = this.Links.FirstOrDefault(l => l.GetRolePlayer(this.sourceRole.OppositeDomainRole.Id) == item);
            if (link == null)
            {
                return false;
            }

            link.Delete();
            return true;
        }

        /// <summary>
        /// Moves an element to a new position among the others.
        /// </summary>
        public void Move(T item, int newIndex)
        {
            var links = this.sourceElement.Links;
            var link = this.Links.First(l => l.GetRolePlayer(this.sourceRole.OppositeDomainRole.Id) == item);
            var target = this.Links.ElementAt(newIndex);
            links.Remove(link);
            links.Insert(links.IndexOf(target) + (newIndex >= this.Count ? 1 : 0), link);
            this.sourceElement.Store.OnRolePlayerOrderChanged(link, this.sourceRole.OppositeDomainRole, item);
        }

        public void Clear()
        {
            foreach (var link in this.Links.ToList())
            {
                link.Delete();
            }
        }

        public bool Contains(T item)
        {
            return this.Items.Contains(item);
        }

        public int IndexOf(T item)
        {
            return this.Items.IndexOf(item);
        }

        public void Insert(int index, T item)
        {
            this.Add(item);
            this.Move(item, index);
        }

        public void RemoveAt(int index)
        {
            this.Remove(this[index]);
        }

        public void CopyTo(T[] array, int arrayIndex)
        {
            this.Items.CopyTo(array, arrayIndex);
        }

        public IEnumerator<T> GetEnumerator()
        {
            return this.Items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        int IList.Add(object value)
        {
            this.Add((T)value);
            return this.Count - 1;
        }

        bool IList.Contains(object value)
        {
            return this.Contains(value as T);
        }

        int IList.IndexOf(object value)
        {
            return this.IndexOf(value as T);
        }

        void IList.Insert(int index, object value)
        {
            this.Insert(index, (T)value);
        }

        void IList.Remove(object value)
        {
            this.Remove((T)value);
        }

        void ICollection.CopyTo(Array array, int index)
        {
            ((ICollection)this.Items).CopyTo(array, index);
        }
    }

    /// <summary>
    /// An element of an extension domain model that extends an element of another model.
    /// </summary>
    public abstract class ExtensionElement : ModelElement
    {
        protected ExtensionElement(Partition partition, params PropertyAssignment[] propertyAssignments)
            : base(partition, propertyAssignments)
        {
        }

        public ModelElement ExtendedElement { get; private set; }

        public void Extends(ModelElement element)
        {
            this.ExtendedElement = element;
            element.Extensions.Add(this);
        }

        public static IEnumerable<ExtensionElement> GetExtensions(ModelElement element)
        {
            return element.Extensions.Where(extension => !extension.IsDeleted).ToList();
        }
    }

    /// <summary>
    /// The serializer of the elements of an extension domain model.
    /// </summary>
    public abstract class ExtensionElementSerializer : DomainClassXmlSerializer
    {
    }

    public sealed class RoleAssignment
    {
        public RoleAssignment(Guid domainRoleId, ModelElement rolePlayer)
        {
            this.DomainRoleId = domainRoleId;
            this.RolePlayer = rolePlayer;
        }

        public Guid DomainRoleId { get; private set; }

        public ModelElement RolePlayer { get; private set; }

        public static RoleAssignment CreatePlaceholderRoleAssignment(Guid domainRoleId)
        {
            return new RoleAssignment(domainRoleId, null);
        }
    }

    public sealed class PropertyAssignment
    {
        public PropertyAssignment(Guid propertyId, object value)
        {
            this.PropertyId = propertyId;
            this.Value = value;
        }

        public Guid PropertyId { get; private set; }

        public object Value { get; private set; }
    }

    public static class ElementFactory
    {
        /// <summary>
        /// The property Id under which an element's own Id is assigned when it is created.
        /// </summary>
        public static readonly Guid IdPropertyAssignment = new Guid("7ae0a1f0-5ee6-4a7b-9ae8-96a2fb5a0b2e");
    }

    /// <summary>
    /// A prototype of an element, as offered by a toolbox item; merging is not performed here.
    /// </summary>
    public class ProtoElementBase
    {
        public Guid DomainClassId { get; set; }
    }

    public class ElementGroupPrototype
    {
    }

    public class ElementGroup
    {
    }
}
