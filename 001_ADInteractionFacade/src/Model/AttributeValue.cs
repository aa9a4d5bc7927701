/*
 * A serializable holder for one attribute value: an object Value with its own id, the owning
 * attribute's id, and a type string. SetProperties copies Id, Value, AttributeId and Type from
 * another instance and leaves the public ref fields untouched. Value is copied by reference, so a
 * mutable object ends up shared between both instances.
 */
using System;


namespace ADInteractionFacade.Model
{
    [Serializable]
    public class AttributeValue
    {
        private long id;
        private object value;
        public long refAttributeId;
        public long refAttributeValueId;

        public AttributeValue(object value)
        {
            this.value = value;
        }

        public void SetProperties(AttributeValue a)
        {
            Id = a.Id;
            Value = a.Value;
            AttributeId = a.AttributeId;
            Type = a.Type;
        }

        public AttributeValue()
        {

        }
        private string type;
        public string Type
        {
            get { return type; }
            set { type = value; }
        }
        private long attributeId;
        public long AttributeId
        {
            get { return attributeId; }
            set { attributeId = value; }
        }

        public long Id
        {
            get { return id; }
            set { id = value; }
        }
        public object Value
        {
            get { return value; }
            set { this.value = value; }
        }
    }
}
