// Stand-in for the host's attribute management library: the attribute sets of the scene objects,
// keyed by their internal_id.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Xml.Linq;

namespace torneTec.AttributeManagement
{
    /// <summary>
    /// Types an object can be created as.
    /// </summary>
    public enum DefaultObjectTypeExtended
    {
        DEFAULT_STATIC,
        DEFAULT_MOVABLE,
        DEFAULT_GROUP = 50
    }

    /// <summary>
    /// One named attribute of a scene object.
    /// </summary>
    public interface IElementAttribute
    {
        string Name { get; }
        object Value { get; }
        void SetValue(object value);
    }

    /// <summary>
    /// The attributes of one scene object.
    /// </summary>
    public class AttributeSet
    {
        private class ElementAttribute : IElementAttribute
        {
            public string Name { get; set; }
            public object Value { get; set; }

            public void SetValue(object value)
            {
                Value = value;
            }
        }

        private readonly List<IElementAttribute> attributes = new List<IElementAttribute>();

        /// <summary>
        /// Adds an attribute with its first value.
        /// </summary>
        public void AddAttribute(string name, object value)
        {
            attributes.Add(new ElementAttribute { Name = name, Value = value });
        }

        /// <summary>
        /// Gets the attribute with the given name, or null.
        /// </summary>
        public IElementAttribute GetAttribute(string name)
        {
            return attributes.FirstOrDefault(a => a.Name == name);
        }

        /// <summary>
        /// Gets the live attributes: setting a value on one changes this set.
        /// </summary>
        public IElementAttribute[] GetAttributes()
        {
            return attributes.ToArray();
        }

        /// <summary>
        /// Writes the set as XML, keeping each value's type.
        /// </summary>
        public string GetAsXmlFragment()
        {
            return new XElement("attributes", attributes.Select(a => new XElement("attribute",
                new XAttribute("name", a.Name),
                new XAttribute("type", a.Value == null ? string.Empty : a.Value.GetType().FullName),
                Convert.ToString(a.Value, System.Globalization.CultureInfo.InvariantCulture)))).ToString();
        }

        /// <summary>
        /// Reads a set written by GetAsXmlFragment into a new, detached set.
        /// </summary>
        internal static AttributeSet FromXmlFragment(string fragment)
        {
            AttributeSet set = new AttributeSet();
            foreach (XElement element in XElement.Parse(fragment).Elements("attribute"))
            {
                string type = (string)element.Attribute("type");
                object value = type.Length == 0 ? null :
                    Convert.ChangeType(element.Value, Type.GetType(type), System.Globalization.CultureInfo.InvariantCulture);
                set.AddAttribute((string)element.Attribute("name"), value);
            }
            return set;
        }
    }

    /// <summary>
    /// The host's attribute manager, looked up by its GUID.
    /// </summary>
    [Guid("42DBCAF2-0AA4-4F2E-B8F7-D80636D6A2DD")]
    public interface IAttributeManager
    {
        object GetAttributeSet(string objectId);
        object GetAttributeValue(string objectId, string attributeName);
        object GetAttributeSetFromFragment(string fragment);
    }

    /// <summary>
    /// Keeps the attribute set of every object in the scene, keyed by its internal_id.
    /// </summary>
    public class AttributeManager : IAttributeManager
    {
        private readonly Dictionary<string, AttributeSet> sets = new Dictionary<string, AttributeSet>();

        /// <summary>
        /// Adds the set of a new object under its internal_id.
        /// </summary>
        public void AddAttributeSet(AttributeSet set)
        {
            sets[(string)set.GetAttribute("internal_id").Value] = set;
        }

        /// <summary>
        /// Removes the set of a deleted object.
        /// </summary>
        public void RemoveAttributeSet(string objectId)
        {
            sets.Remove(objectId);
        }

        public object GetAttributeSet(string objectId)
        {
            AttributeSet set;
            sets.TryGetValue(objectId, out set);
            return set;
        }

        public object GetAttributeValue(string objectId, string attributeName)
        {
            AttributeSet set = GetAttributeSet(objectId) as AttributeSet;
            IElementAttribute attribute = set == null ? null : set.GetAttribute(attributeName);
            return attribute == null ? null : attribute.Value;
        }

        public object GetAttributeSetFromFragment(string fragment)
        {
            return AttributeSet.FromXmlFragment(fragment);
        }
    }
}
