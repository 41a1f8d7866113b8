// Stand-in for Revit's API here (Autodesk.Revit.DB): a model held in memory, with what the add-in
// calls and what the example host and the tests need to build a model. Not Revit.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB.Architecture;

namespace Autodesk.Revit.DB
{
    public enum BuiltInCategory { INVALID, OST_Rooms, OST_RvtLinks }

    public class ElementId
    {
        public ElementId(int id) { IntegerValue = id; }
        public int IntegerValue { get; }
        public override string ToString() { return IntegerValue.ToString(); }
    }

    public class Category
    {
        public Category(string name, BuiltInCategory builtInCategory)
        {
            Name = name;
            BuiltInCategory = builtInCategory;
        }
        public string Name { get; }
        public BuiltInCategory BuiltInCategory { get; }
    }

    public class XYZ
    {
        public XYZ(double x, double y, double z) { X = x; Y = y; Z = z; }
        public double X { get; }
        public double Y { get; }
        public double Z { get; }
    }

    public class BoundingBoxXYZ
    {
        public XYZ Min { get; set; }
        public XYZ Max { get; set; }
    }

    public class View
    {
    }

    public class ElementSet
    {
    }

    public class Element
    {
        readonly List<Parameter> parameters = new List<Parameter>();
        readonly Dictionary<Definition, Parameter> boundParameters = new Dictionary<Definition, Parameter>();

        /// <summary>
        /// The element joins the document and gets the next id.
        /// </summary>
        public Element(Document document, Category category, string name)
        {
            Document = document;
            Category = category;
            Name = name;
            Id = document.Add(this);
        }
        public Document Document { get; }
        public ElementId Id { get; }
        public string Name { get; set; }
        public Category Category { get; }
        /// <summary>
        /// What get_BoundingBox gives for any view; null by default.
        /// </summary>
        public BoundingBoxXYZ BoundingBox { get; set; }

        public BoundingBoxXYZ get_BoundingBox(View view) { return BoundingBox; }

        /// <summary>
        /// For building a model: the storage type follows the value (int, double, ElementId, else
        /// string).
        /// </summary>
        public Parameter AddParameter(string name, object value)
        {
            StorageType type = value is int ? StorageType.Integer : value is double ? StorageType.Double
                : value is ElementId ? StorageType.ElementId : StorageType.String;
            Parameter parameter = new Parameter(Document, new Definition(name, ParameterType.Text), type, value);
            parameters.Add(parameter);
            return parameter;
        }

        /// <summary>
        /// The element's own parameters, then one (empty until set) for each definition that an
        /// InstanceBinding binds to this element's category.
        /// </summary>
        public IEnumerable<Parameter> Parameters
        {
            get
            {
                List<Parameter> all = new List<Parameter>(parameters);
                foreach (KeyValuePair<Definition, Binding> pair in Document.ParameterBindings.Bindings)
                {
                    InstanceBinding binding = pair.Value as InstanceBinding;
                    if (binding == null || Category == null || !binding.Categories.Contains(Category))
                    {
                        continue;
                    }
                    Parameter parameter;
                    if (!boundParameters.TryGetValue(pair.Key, out parameter))
                    {
                        parameter = new Parameter(Document, pair.Key, pair.Key.StorageType, null);
                        boundParameters.Add(pair.Key, parameter);
                    }
                    all.Add(parameter);
                }
                return all;
            }
        }

        public Parameter LookupParameter(string name)
        {
            return Parameters.FirstOrDefault(p => p.Definition.Name == name);
        }
    }

    public class Instance : Element
    {
        public Instance(Document document, Category category, string name) : base(document, category, name) { }
    }

    public class FamilyInstance : Instance
    {
        public FamilyInstance(Document document, Category category, string name) : base(document, category, name) { }
        /// <summary>
        /// The room the instance stands in, or null.
        /// </summary>
        public Room Room { get; set; }
    }

    public class HostObject : Element
    {
        public HostObject(Document document, Category category, string name) : base(document, category, name) { }
    }

    public class RevitLinkType : Element
    {
        public RevitLinkType(Document document, Category category, string name) : base(document, category, name) { }
    }

    public class Document
    {
        readonly List<Element> elements = new List<Element>();
        List<Action> undo;

        public Document()
        {
            ParameterBindings = new BindingMap(this);
            ActiveView = new View();
        }
        public BindingMap ParameterBindings { get; }
        /// <summary>
        /// Null for a document shown in no view, such as a linked file.
        /// </summary>
        public View ActiveView { get; set; }

        internal IEnumerable<Element> Elements { get { return elements; } }

        internal ElementId Add(Element element)
        {
            elements.Add(element);
            return new ElementId(elements.Count);
        }

        /// <summary>
        /// Every change to the model comes here first: outside a started transaction it throws, as
        /// in Revit; inside one, the way back is kept for RollBack.
        /// </summary>
        internal void Change(Action undoChange)
        {
            if (undo == null)
            {
                throw new InvalidOperationException("Modifying the document is forbidden outside a started transaction.");
            }
            undo.Add(undoChange);
        }

        internal void EndTransaction(bool rollBack)
        {
            for (int i = undo.Count - 1; rollBack && i >= 0; i--)
            {
                undo[i]();
            }
            undo = null;
        }

        internal void StartTransaction() { undo = new List<Action>(); }
    }

    public class Transaction
    {
        readonly Document document;

        /// <summary>
        /// The name is ignored and the class is not IDisposable, unlike Revit's Transaction, which
        /// shows the name in the undo list and can sit in a using block.
        /// </summary>
        public Transaction(Document document, string name) { this.document = document; }

        /// <summary>
        /// A second Start here just replaces the pending undo list, while Revit throws when a
        /// transaction is already open on the document and returns a TransactionStatus from Start.
        /// </summary>
        public void Start() { document.StartTransaction(); }

        /// <summary>
        /// Commit and RollBack return nothing here, unlike Revit's, which return a
        /// TransactionStatus.
        /// </summary>
        public void Commit() { document.EndTransaction(false); }

        public void RollBack() { document.EndTransaction(true); }
    }

    public abstract class ElementFilter
    {
        public abstract bool PassesElement(Element element);
    }

    public class ElementClassFilter : ElementFilter
    {
        readonly Type type;

        public ElementClassFilter(Type type) { this.type = type; }

        public override bool PassesElement(Element element) { return type.IsInstanceOfType(element); }
    }

    public class LogicalOrFilter : ElementFilter
    {
        readonly ElementFilter first;
        readonly ElementFilter second;

        public LogicalOrFilter(ElementFilter first, ElementFilter second)
        {
            this.first = first;
            this.second = second;
        }

        public override bool PassesElement(Element element) { return first.PassesElement(element) || second.PassesElement(element); }
    }

    /// <summary>
    /// Each filter narrows this collector itself and returns it, as in Revit.
    /// </summary>
    public class FilteredElementCollector : IEnumerable<Element>
    {
        readonly Document document;
        readonly List<Func<Element, bool>> filters = new List<Func<Element, bool>>();

        public FilteredElementCollector(Document document) { this.document = document; }

        public FilteredElementCollector OfCategory(BuiltInCategory category)
        {
            filters.Add(e => e.Category != null && e.Category.BuiltInCategory == category);
            return this;
        }

        /// <summary>
        /// Any type is accepted here, while Revit's OfClass throws for API classes that have no
        /// native counterpart, such as Room.
        /// </summary>
        public FilteredElementCollector OfClass(Type type) { return WherePasses(new ElementClassFilter(type)); }

        public FilteredElementCollector WherePasses(ElementFilter filter)
        {
            filters.Add(filter.PassesElement);
            return this;
        }

        public IList<Element> ToElements() { return this.ToList(); }

        /// <summary>
        /// With no filter added, this stub yields every element of the document, whereas Revit
        /// throws when a collector without any filter is iterated.
        /// </summary>
        public IEnumerator<Element> GetEnumerator() { return document.Elements.Where(e => filters.All(f => f(e))).GetEnumerator(); }

        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }
}
