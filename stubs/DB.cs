// Stand-in for Revit's API: the members of Autodesk.Revit.DB that the add-in calls. A document
// keeps its elements and its one selection in memory, so that the add-in's own code runs on it.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public class ElementId
    {
        public ElementId(int id)
        {
            IntegerValue = id;
        }

        public int IntegerValue { get; }

        public override bool Equals(object obj)
        {
            return obj is ElementId other && other.IntegerValue == IntegerValue;
        }

        public override int GetHashCode()
        {
            return IntegerValue;
        }

        public override string ToString()
        {
            return IntegerValue.ToString();
        }
    }

    public enum BuiltInParameter
    {
        ELEM_FAMILY_AND_TYPE_PARAM,
        ELEM_FAMILY_PARAM
    }

    public class Parameter
    {
        private readonly string value;

        public Parameter(string value)
        {
            this.value = value;
        }

        public string AsString()
        {
            return value;
        }
    }

    public class Category
    {
        public Category(int id, string name)
        {
            Id = new ElementId(id);
            Name = name;
        }

        public ElementId Id { get; }
        public string Name { get; }
    }

    public class Element
    {
        private readonly ElementId typeId;
        internal readonly Dictionary<BuiltInParameter, Parameter> parameters = new Dictionary<BuiltInParameter, Parameter>();

        /// <summary>
        /// Adds the new element to the document; category and type may be null.
        /// </summary>
        public Element(Document document, Category category, ElementType type)
        {
            Category = category;
            typeId = type == null ? new ElementId(-1) : type.Id;
            Id = document.Add(this);
        }

        public ElementId Id { get; }
        public Category Category { get; }

        public ElementId GetTypeId()
        {
            return typeId;
        }

        /// <summary>
        /// Null where the element has no such parameter.
        /// </summary>
        public Parameter get_Parameter(BuiltInParameter parameter)
        {
            parameters.TryGetValue(parameter, out Parameter found);
            return found;
        }
    }

    /// <summary>
    /// A family type: it names its family, and its family and type as "Family: Type".
    /// </summary>
    public class ElementType : Element
    {
        public ElementType(Document document, Category category, string familyName, string typeName)
            : base(document, category, null)
        {
            parameters[BuiltInParameter.ELEM_FAMILY_PARAM] = new Parameter(familyName);
            parameters[BuiltInParameter.ELEM_FAMILY_AND_TYPE_PARAM] = new Parameter(familyName + ": " + typeName);
        }
    }

    public class Document
    {
        private readonly Dictionary<ElementId, Element> elements = new Dictionary<ElementId, Element>();

        /// <summary>
        /// The one selection of this document, read and written by every UIDocument over it.
        /// </summary>
        internal List<ElementId> selection = new List<ElementId>();

        internal IEnumerable<Element> Elements
        {
            get { return elements.Values; }
        }

        internal ElementId Add(Element element)
        {
            ElementId id = new ElementId(elements.Count + 1);
            elements.Add(id, element);
            return id;
        }

        /// <summary>
        /// Null for an id that is not in the document.
        /// </summary>
        public Element GetElement(ElementId id)
        {
            elements.TryGetValue(id, out Element found);
            return found;
        }

        public void Regenerate()
        {
        }
    }

    public class FilteredElementCollector
    {
        private IEnumerable<Element> elements;

        public FilteredElementCollector(Document document)
        {
            elements = document.Elements.ToList();
        }

        /// <summary>
        /// Collects among the given ids alone; ids that are not in the document are passed over.
        /// </summary>
        public FilteredElementCollector(Document document, ICollection<ElementId> elementIds)
        {
            elements = elementIds.Select(document.GetElement).Where(e => e != null).ToList();
        }

        public FilteredElementCollector WhereElementIsNotElementType()
        {
            elements = elements.Where(e => !(e is ElementType));
            return this;
        }

        public FilteredElementCollector OfCategoryId(ElementId categoryId)
        {
            elements = elements.Where(e => e.Category != null && e.Category.Id.Equals(categoryId));
            return this;
        }

        public ICollection<ElementId> ToElementIds()
        {
            return elements.Select(e => e.Id).ToList();
        }

        public IList<Element> ToElements()
        {
            return elements.ToList();
        }
    }

    public class Transaction : IDisposable
    {
        public Transaction(Document document, string name)
        {
            Document = document;
            Name = name;
        }

        public Document Document { get; }
        public string Name { get; }

        public void Start()
        {
        }

        public void Commit()
        {
        }

        public void Dispose()
        {
        }
    }

    public class ElementSet
    {
    }
}

namespace Autodesk.Revit.DB.Events
{
    public class DocumentOpenedEventArgs : EventArgs
    {
        public Document Document { get; set; }
    }

    public class DocumentCreatedEventArgs : EventArgs
    {
        public Document Document { get; set; }
    }
}
