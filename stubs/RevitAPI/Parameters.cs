// Stand-in for Revit's API here (Autodesk.Revit.DB): parameters, shared parameter definitions and
// their bindings to categories. Not Revit.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public enum StorageType { None, Integer, Double, String, ElementId }

    /// <summary>
    /// Just four values here, while Revit's ParameterType has many more.
    /// </summary>
    public enum ParameterType { Text, Integer, Number, Length }

    public class Parameter
    {
        readonly Document document;
        object value;

        public Parameter(Document document, Definition definition, StorageType storageType, object value)
        {
            this.document = document;
            Definition = definition;
            StorageType = storageType;
            this.value = value;
        }
        public Definition Definition { get; }
        public StorageType StorageType { get; }

        public string AsString() { return StorageType == StorageType.String ? (string)value : null; }

        public double AsDouble() { return value is double ? (double)value : 0; }

        public int AsInteger() { return value is int ? (int)value : 0; }

        /// <summary>
        /// An ElementId value that is missing or of another type gives a new ElementId(-1).
        /// </summary>
        public ElementId AsElementId() { return value as ElementId ?? new ElementId(-1); }

        /// <summary>
        /// As in Revit, only a String parameter takes text; any other gives false and stays.
        /// </summary>
        public bool Set(string text)
        {
            // This stub has only the string overload, while Revit also has Set for int, double and
            // ElementId. It has no read-only check either, whereas Revit throws for a read-only
            // parameter.
            if (StorageType != StorageType.String)
            {
                return false;
            }
            object old = value;
            document.Change(() => value = old);
            value = text;
            return true;
        }
    }

    public class Definition
    {
        public Definition(string name, ParameterType parameterType)
        {
            Name = name;
            ParameterType = parameterType;
        }
        public string Name { get; }
        public ParameterType ParameterType { get; }

        internal StorageType StorageType
        {
            get
            {
                return ParameterType == ParameterType.Text ? StorageType.String
                    : ParameterType == ParameterType.Integer ? StorageType.Integer : StorageType.Double;
            }
        }
    }

    public class ExternalDefinitionCreationOptions
    {
        public ExternalDefinitionCreationOptions(string name, ParameterType type)
        {
            Name = name;
            Type = type;
        }
        public string Name { get; set; }
        public ParameterType Type { get; set; }
        public bool UserModifiable { get; set; }
    }

    /// <summary>
    /// The definitions of a shared parameter file, kept in memory for the application's run.
    /// </summary>
    public class DefinitionFile
    {
        public DefinitionGroups Groups { get; } = new DefinitionGroups();
    }

    /// <summary>
    /// Items by name: adding a name that is there throws, as in Revit; a missing name gives null.
    /// </summary>
    public abstract class NamedSet<T> where T : class
    {
        readonly Dictionary<string, T> items = new Dictionary<string, T>();

        protected T Add(string name, T item)
        {
            items.Add(name, item);
            return item;
        }

        public T this[string name]
        {
            get
            {
                T item;
                items.TryGetValue(name, out item);
                return item;
            }
        }
    }

    public class DefinitionGroups : NamedSet<DefinitionGroup>
    {
        public DefinitionGroup Create(string name) { return Add(name, new DefinitionGroup()); }
    }

    public class DefinitionGroup
    {
        public Definitions Definitions { get; } = new Definitions();
    }

    public class Definitions : NamedSet<Definition>
    {
        /// <summary>
        /// Only the name and type reach the Definition; UserModifiable is dropped, unlike Revit,
        /// which keeps it on the ExternalDefinition it returns.
        /// </summary>
        public Definition Create(ExternalDefinitionCreationOptions options)
        {
            return Add(options.Name, new Definition(options.Name, options.Type));
        }
    }

    public abstract class Binding
    {
    }

    public class InstanceBinding : Binding
    {
        public InstanceBinding(CategorySet categories) { Categories = categories; }
        public CategorySet Categories { get; set; }
    }

    public class CategorySet : IEnumerable
    {
        readonly List<Category> categories = new List<Category>();

        public bool Insert(Category category)
        {
            if (Contains(category))
            {
                return false;
            }
            categories.Add(category);
            return true;
        }

        public bool Contains(Category category) { return categories.Contains(category); }

        public IEnumerator GetEnumerator() { return categories.GetEnumerator(); }
    }

    public class BindingMap
    {
        readonly Document document;

        public BindingMap(Document document) { this.document = document; }

        internal Dictionary<Definition, Binding> Bindings { get; } = new Dictionary<Definition, Binding>();

        /// <summary>
        /// Null when the definition is not bound.
        /// </summary>
        public Binding this[Definition definition]
        {
            get
            {
                Binding binding;
                Bindings.TryGetValue(definition, out binding);
                return binding;
            }
        }

        /// <summary>
        /// False when the definition is bound already.
        /// </summary>
        public bool Insert(Definition definition, Binding binding)
        {
            return this[definition] == null && ReInsert(definition, binding);
        }

        /// <summary>
        /// Returns true even when the definition was not bound before, in which case it simply adds
        /// the binding.
        /// </summary>
        public bool ReInsert(Definition definition, Binding binding)
        {
            Binding old = this[definition];
            document.Change(() =>
            {
                Bindings.Remove(definition);
                if (old != null)
                {
                    Bindings.Add(definition, old);
                }
            });
            Bindings[definition] = binding;
            return true;
        }

        public DefinitionBindingMapIterator ForwardIterator()
        {
            return new DefinitionBindingMapIterator(Bindings.ToList());
        }
    }

    public class DefinitionBindingMapIterator
    {
        readonly List<KeyValuePair<Definition, Binding>> items;
        int index = -1;

        public DefinitionBindingMapIterator(List<KeyValuePair<Definition, Binding>> items) { this.items = items; }

        /// <summary>
        /// Key and Current throw until MoveNext has been called once.
        /// </summary>
        public Definition Key { get { return items[index].Key; } }

        public object Current { get { return items[index].Value; } }

        public bool MoveNext() { return ++index < items.Count; }
    }
}
