// Stand-in for the modeling framework of the Visual Studio SDK (Microsoft.VisualStudio.Modeling):
// the store of model elements and links, with its transactions, rules and events.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Microsoft.VisualStudio.Modeling
{
    /// <summary>
    /// Holds the elements and links of one or more domain models.
    /// </summary>
    public class Store : IDisposable
    {
        private readonly List<Rule> rules = new List<Rule>();

        public Store(params Type[] domainModelTypes)
        {
            this.DomainDataDirectory = new DomainDataDirectory(domainModelTypes);
            this.DefaultPartition = new Partition(this);
            this.ElementDirectory = new ElementDirectory();
            this.TransactionManager = new TransactionManager(this);
            this.EventManagerDirectory = new EventManagerDirectory();
            // Every non-abstract Rule subclass that carries RuleOn and is in an assembly of the
            // given domain model types is created and registered here, whether or not its domain
            // model lists it. In the Visual Studio SDK, a rule is only registered when the domain
            // model returns its type from GetCustomDomainModelTypes. The fire time and initial
            // state come from the first RuleOn attribute only.
            foreach (var type in domainModelTypes.Select(t => t.Assembly).Distinct().SelectMany(a => a.GetTypes()))
            {
                var ruleOn = (RuleOnAttribute[])Attribute.GetCustomAttributes(type, typeof(RuleOnAttribute), false);
                if (ruleOn.Length > 0 && !type.IsAbstract && typeof(Rule).IsAssignableFrom(type))
                {
                    var rule = (Rule)Activator.CreateInstance(type, true);
                    rule.RuleOn = ruleOn.Select(attribute => attribute.TypeRuleOn).ToArray();
                    rule.FireTime = ruleOn[0].FireTime;
                    rule.IsEnabled = !ruleOn[0].InitiallyDisabled;
                    this.rules.Add(rule);
                }
            }
        }

        public DomainDataDirectory DomainDataDirectory { get; private set; }

        public Partition DefaultPartition { get; private set; }

        public ElementDirectory ElementDirectory { get; private set; }

        public TransactionManager TransactionManager { get; private set; }

        public EventManagerDirectory EventManagerDirectory { get; private set; }

        public bool InUndoRedoOrRollback { get; internal set; }

        public bool InSerializationTransaction
        {
            get { return this.TransactionManager.InTransaction && this.TransactionManager.CurrentTransaction.TopLevelTransaction.IsSerializing; }
        }

        public bool Disposed { get; private set; }

        public Partition DefaultPartitionForClass(Guid domainClassId)
        {
            return this.DefaultPartition;
        }

        public void Dispose()
        {
            this.Disposed = true;
        }

        internal void OnElementAdded(ModelElement element)
        {
            this.ElementDirectory.Add(element);
            this.Record(() => this.ElementDirectory.Remove(element));
            var args = new ElementAddedEventArgs(element);
            this.Notify<AddRule>(element, rule => rule.ElementAdded(args), () => this.EventManagerDirectory.ElementAdded.Raise(element, args));
        }

        internal void OnElementDeleted(ModelElement element)
        {
            this.ElementDirectory.Remove(element);
            this.Record(() => this.ElementDirectory.Add(element));
            var args = new ElementDeletedEventArgs(element);
            this.Notify<DeleteRule>(element, rule => rule.ElementDeleted(args), () => this.EventManagerDirectory.ElementDeleted.Raise(element, args));
        }

        internal void OnPropertyChanged(ModelElement element, Guid domainPropertyId, object oldValue, object newValue)
        {
            var property = this.DomainDataDirectory.GetDomainProperty(domainPropertyId);
            if (property == null)
            {
                return;
            }

            this.Record(() => property.SetValue(element, oldValue));
            var args = new ElementPropertyChangedEventArgs(element, property, oldValue, newValue);
            this.Notify<ChangeRule>(element, rule => rule.ElementPropertyChanged(args), () => this.EventManagerDirectory.ElementPropertyChanged.Raise(element, args));
        }

        internal void OnRolePlayerChanged(ElementLink link, DomainRoleInfo role, ModelElement oldRolePlayer, ModelElement newRolePlayer)
        {
            this.Record(() => link.SetRolePlayer(role.Id, oldRolePlayer));
            var args = new RolePlayerChangedEventArgs(link, role, oldRolePlayer, newRolePlayer);
            this.Notify<RolePlayerChangeRule>(link, rule => rule.RolePlayerChanged(args), () => this.EventManagerDirectory.RolePlayerChanged.Raise(link, args));
        }

        internal void OnRolePlayerOrderChanged(ElementLink link, DomainRoleInfo counterpartRole, ModelElement counterpartRolePlayer)
        {
            var args = new RolePlayerOrderChangedEventArgs(link, counterpartRole, counterpartRolePlayer);
            this.Notify<RolePlayerPositionChangeRule>(link, rule => rule.RolePlayerPositionChanged(args), () => this.EventManagerDirectory.RolePlayerOrderChanged.Raise(link, args));
        }

        /// <summary>
        /// Keeps how to undo a change, so that a transaction that is not committed rolls it back.
        /// </summary>
        private void Record(Action undo)
        {
            var transaction = this.TransactionManager.CurrentTransaction;
            if (transaction != null && !this.InUndoRedoOrRollback)
            {
                transaction.Undo.Add(undo);
            }
        }

        /// <summary>
        /// Fires the rules on the element's class at once, or at the top-level commit where they ask
        /// for it, and raises the event once the change is committed.
        /// </summary>
        private void Notify<TRule>(ModelElement element, Action<TRule> fire, Action raise) where TRule : Rule
        {
            if (this.InUndoRedoOrRollback)
            {
                return;
            }

            var transaction = this.TransactionManager.CurrentTransaction;
            foreach (var rule in this.rules.OfType<TRule>().Where(r => r.IsEnabled && r.RuleOn.Any(type => type.IsInstanceOfType(element))))
            {
                if (rule.FireTime == TimeToFire.TopLevelCommit && transaction != null)
                {
                    transaction.TopLevelTransaction.PendingRules.Add(() => fire(rule));
                }
                else
                {
                    fire(rule);
                }
            }

            // Changes made with no transaction open are accepted here: inline rules fire at once
            // and the event is raised straight away. The Visual Studio SDK store throws when it is
            // changed outside a transaction.
            if (transaction != null)
            {
                transaction.TopLevelTransaction.PendingEvents.Add(raise);
            }
            else
            {
                raise();
            }
        }
    }

    public class Partition
    {
        internal Partition(Store store)
        {
            this.Store = store;
        }

        public Store Store { get; private set; }

        public DomainDataDirectory DomainDataDirectory
        {
            get { return this.Store.DomainDataDirectory; }
        }
    }

    public class ElementDirectory
    {
        private readonly Dictionary<Guid, ModelElement> elements = new Dictionary<Guid, ModelElement>();
        private readonly List<ModelElement> order = new List<ModelElement>();

        public ReadOnlyCollection<ModelElement> AllElements
        {
            get { return this.order.AsReadOnly(); }
        }

        public ModelElement FindElement(Guid id)
        {
            ModelElement element;
            return this.elements.TryGetValue(id, out element) ? element : null;
        }

        internal void Add(ModelElement element)
        {
            if (this.elements.ContainsKey(element.Id))
            {
                throw new InvalidOperationException("An element with the Id '" + element.Id + "' is already in the store.");
            }

            this.elements.Add(element.Id, element);
            this.order.Add(element);
        }

        internal void Remove(ModelElement element)
        {
            this.elements.Remove(element.Id);
            this.order.Remove(element);
        }
    }

    public class TransactionManager
    {
        private readonly Store store;

        internal TransactionManager(Store store)
        {
            this.store = store;
        }

        public Transaction CurrentTransaction { get; internal set; }

        public bool InTransaction
        {
            get { return this.CurrentTransaction != null; }
        }

        public Transaction BeginTransaction()
        {
            return this.BeginTransaction(string.Empty);
        }

        public Transaction BeginTransaction(string transactionName)
        {
            return this.BeginTransaction(transactionName, false);
        }

        public Transaction BeginTransaction(string transactionName, bool isSerializing)
        {
            this.CurrentTransaction = new Transaction(this.store, this.CurrentTransaction, transactionName, isSerializing);
            return this.CurrentTransaction;
        }
    }

    /// <summary>
    /// A change of the store that is committed whole, or rolled back when it is disposed uncommitted.
    /// </summary>
    public class Transaction : IDisposable
    {
        private readonly Store store;
        private bool ended;

        internal Transaction(Store store, Transaction parent, string name, bool isSerializing)
        {
            this.store = store;
            this.Parent = parent;
            this.Name = name;
            this.IsSerializing = isSerializing;
            this.Context = parent != null ? parent.Context : new TransactionContext();
        }

        public string Name { get; private set; }

        public bool IsSerializing { get; private set; }

        public Transaction Parent { get; private set; }

        public Transaction TopLevelTransaction
        {
            get { return this.Parent == null ? this : this.Parent.TopLevelTransaction; }
        }

        public TransactionContext Context { get; private set; }

        public bool InRollback { get; private set; }

        internal List<Action> Undo { get; } = new List<Action>();

        internal List<Action> PendingRules { get; } = new List<Action>();

        internal List<Action> PendingEvents { get; } = new List<Action>();

        public void Commit()
        {
            this.End();
            if (this.Parent != null)
            {
                this.Parent.Undo.AddRange(this.Undo);
                return;
            }

            // Rules that fire at the top-level commit may change the store again: they run in
            // this transaction until none is left.
            this.store.TransactionManager.CurrentTransaction = this;
            while (this.PendingRules.Count > 0)
            {
                var rules = this.PendingRules.ToList();
                this.PendingRules.Clear();
                rules.ForEach(fire => fire());
            }

            this.store.TransactionManager.CurrentTransaction = null;
            var events = this.PendingEvents.ToList();
            this.PendingEvents.Clear();
            events.ForEach(raise => raise());
        }

        public void Rollback()
        {
            this.End();
            this.InRollback = true;
            this.store.InUndoRedoOrRollback = true;
            try
            {
                for (var i = this.Undo.Count - 1; i >= 0; i--)
                {
                    this.Undo[i]();
                }
            }
            finally
            {
                this.store.InUndoRedoOrRollback = false;
                this.InRollback = false;
            }

            if (this.Parent == null)
            {
                this.PendingRules.Clear();
                this.PendingEvents.Clear();
            }
        }

        public void Dispose()
        {
            if (!this.ended)
            {
                this.Rollback();
            }
        }

        private void End()
        {
            if (this.ended)
            {
                throw new InvalidOperationException("The transaction has already ended.");
            }

            this.ended = true;
            this.store.TransactionManager.CurrentTransaction = this.Parent;
        }
    }

    public class TransactionContext
    {
        public IDictionary<object, object> ContextInfo { get; } = new Dictionary<object, object>();
    }

    public enum TimeToFire
    {
        Inline,
        TopLevelCommit,
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = false)]
    public sealed class RuleOnAttribute : Attribute
    {
        public RuleOnAttribute(Type typeRuleOn)
        {
            this.TypeRuleOn = typeRuleOn;
        }

        public Type TypeRuleOn { get; private set; }

        public TimeToFire FireTime { get; set; }

        public bool InitiallyDisabled { get; set; }
    }

    public abstract class Rule
    {
        internal Type[] RuleOn { get; set; }

        internal TimeToFire FireTime { get; set; }

        public bool IsEnabled { get; set; }
    }

    public abstract class AddRule : Rule
    {
        public virtual void ElementAdded(ElementAddedEventArgs e)
        {
        }
    }

    public abstract class DeleteRule : Rule
    {
        public virtual void ElementDeleted(ElementDeletedEventArgs e)
        {
        }
    }

    public abstract class ChangeRule : Rule
    {
        public virtual void ElementPropertyChanged(ElementPropertyChangedEventArgs e)
        {
        }
    }

    public abstract class RolePlayerChangeRule : Rule
    {
        public virtual void RolePlayerChanged(RolePlayerChangedEventArgs e)
        {
        }
    }

    public abstract class RolePlayerPositionChangeRule : Rule
    {
        public virtual void RolePlayerPositionChanged(RolePlayerOrderChangedEventArgs e)
        {
        }
    }

    public class ElementAddedEventArgs : EventArgs
    {
        internal ElementAddedEventArgs(ModelElement element)
        {
            this.ModelElement = element;
        }

        public ModelElement ModelElement { get; private set; }
    }

    public class ElementDeletedEventArgs : EventArgs
    {
        internal ElementDeletedEventArgs(ModelElement element)
        {
            this.ModelElement = element;
        }

        public ModelElement ModelElement { get; private set; }
    }

    public class ElementPropertyChangedEventArgs : EventArgs
    {
        internal ElementPropertyChangedEventArgs(ModelElement element, DomainPropertyInfo property, object oldValue, object newValue)
        {
            this.ModelElement = element;
            this.DomainProperty = property;
            this.OldValue = oldValue;
            this.NewValue = newValue;
        }

        public ModelElement ModelElement { get; private set; }

        public DomainPropertyInfo DomainProperty { get; private set; }

        public object OldValue { get; private set; }

        public object NewValue { get; private set; }
    }

    public class RolePlayerChangedEventArgs : EventArgs
    {
        internal RolePlayerChangedEventArgs(ElementLink link, DomainRoleInfo role, ModelElement oldRolePlayer, ModelElement newRolePlayer)
        {
            this.ElementLink = link;
            this.DomainRole = role;
            this.OldRolePlayer = oldRolePlayer;
            this.NewRolePlayer = newRolePlayer;
        }

        public ElementLink ElementLink { get; private set; }

        public DomainRoleInfo DomainRole { get; private set; }

        public DomainRelationshipInfo DomainRelationship
        {
            get { return this.DomainRole.DomainRelationship; }
        }

        public ModelElement OldRolePlayer { get; private set; }

        public ModelElement NewRolePlayer { get; private set; }
    }

    public class RolePlayerOrderChangedEventArgs : EventArgs
    {
        internal RolePlayerOrderChangedEventArgs(ElementLink link, DomainRoleInfo counterpartRole, ModelElement counterpartRolePlayer)
        {
            this.Link = link;
            this.CounterpartDomainRole = counterpartRole;
            this.CounterpartRolePlayer = counterpartRolePlayer;
        }

        public ElementLink Link { get; private set; }

        public DomainRoleInfo CounterpartDomainRole { get; private set; }

        public DomainRelationshipInfo DomainRelationship
        {
            get { return this.CounterpartDomainRole.DomainRelationship; }
        }

        public ModelElement CounterpartRolePlayer { get; private set; }
    }

    /// <summary>
    /// The handlers of one kind of store event, each for the elements of a class or for all.
    /// </summary>
    public class StoreEventManager<TEventArgs> where TEventArgs : EventArgs
    {
        private readonly List<EventHandler<TEventArgs>> handlers = new List<EventHandler<TEventArgs>>();

        /// <summary>
        /// Each handler here gets the event for every element. This stub has no overload that takes
        /// a domain class to limit the handler to that class's elements, unlike the event managers
        /// of the Visual Studio SDK.
        /// </summary>
        public void Add(EventHandler<TEventArgs> handler)
        {
            this.handlers.Add(handler);
        }

        public void Remove(EventHandler<TEventArgs> handler)
        {
            this.handlers.Remove(handler);
        }

        internal void Raise(object sender, TEventArgs args)
        {
            foreach (var handler in this.handlers.ToList())
            {
                handler(sender, args);
            }
        }
    }

    public class ElementAddedEventManager : StoreEventManager<ElementAddedEventArgs>
    {
    }

    public class ElementDeletedEventManager : StoreEventManager<ElementDeletedEventArgs>
    {
    }

    public class ElementPropertyChangedEventManager : StoreEventManager<ElementPropertyChangedEventArgs>
    {
    }

    public class RolePlayerChangedEventManager : StoreEventManager<RolePlayerChangedEventArgs>
    {
    }

    public class RolePlayerOrderChangedEventManager : StoreEventManager<RolePlayerOrderChangedEventArgs>
    {
    }

    public class EventManagerDirectory
    {
        public ElementAddedEventManager ElementAdded { get; } = new ElementAddedEventManager();

        public ElementDeletedEventManager ElementDeleted { get; } = new ElementDeletedEventManager();

        public ElementPropertyChangedEventManager ElementPropertyChanged { get; } = new ElementPropertyChangedEventManager();

        public RolePlayerChangedEventManager RolePlayerChanged { get; } = new RolePlayerChangedEventManager();

        public RolePlayerOrderChangedEventManager RolePlayerOrderChanged { get; } = new RolePlayerOrderChangedEventManager();
    }
}
