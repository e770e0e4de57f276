using System;
using Microsoft.VisualStudio.Modeling;

namespace ZalveVex.Modeling
{
    /// <summary>
    /// The value handler of a domain property kept in a field of the element: a change goes through
    /// it, so that the store records and announces it.
    /// </summary>
    public sealed class DomainPropertyHandler<TElement, TValue> : DomainPropertyValueHandler<TElement, TValue>
        where TElement : ModelElement
    {
        private readonly Guid domainPropertyId;
        private readonly Func<TElement, TValue> getter;
        private readonly Action<TElement, TValue> setter;

        public DomainPropertyHandler(Guid domainPropertyId, Func<TElement, TValue> getter, Action<TElement, TValue> setter)
        {
            this.domainPropertyId = domainPropertyId;
            this.getter = getter;
            this.setter = setter;
        }

        public override Guid DomainPropertyId
        {
            get { return this.domainPropertyId; }
        }

        public override TValue GetValue(TElement element)
        {
            return this.getter(element);
        }

        public override void SetValue(TElement element, TValue newValue)
        {
            var oldValue = this.getter(element);
            if (!object.Equals(oldValue, newValue))
            {
                this.ValueChanging(element, oldValue, newValue);
                this.setter(element, newValue);
                this.ValueChanged(element, oldValue, newValue);
            }
        }
    }
}
