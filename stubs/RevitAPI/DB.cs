// Stand-in of the Revit API for running the add-in outside Revit (see README).
// Autodesk.Revit.DB: elements, the document, transactions, collectors, categories.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.ApplicationServices;

namespace Autodesk.Revit.DB
{
    /// <summary>
    /// Imitates a Revit document as an in-memory element list keyed by ids from a counter. A
    /// started Transaction collects undo actions from Change, AddElement and Delete; RollBack runs
    /// them newest first, and Commit only drops them. Collectors filter the list with predicates,
    /// and the Lines category with its line style is built with the document.
    /// </summary>
    public enum BuiltInCategory
    {
        OST_Lines = -2000051
    }

    public enum TransactionStatus
    {
        Uninitialized,
        Started,
        RolledBack,
        Committed
    }

    public class ElementId
    {
        public static readonly ElementId InvalidElementId = new ElementId(-1);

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

        public static bool operator ==(ElementId a, ElementId b)
        {
            return ReferenceEquals(a, null) ? ReferenceEquals(b, null) : a.Equals(b);
        }

        public static bool operator !=(ElementId a, ElementId b)
        {
            return !(a == b);
        }
    }

    public class Element
    {
        private readonly string name;

        protected Element(string name)
        {
            this.name = name ?? string.Empty;
            Id = ElementId.InvalidElementId;
        }

        public ElementId Id { get; internal set; }

        public Document Document { get; internal set; }

        /// <summary>
        /// Name is read-only here, while Revit's Element.Name also has a setter.
        /// </summary>
        public virtual string Name
        {
            get { return name; }
        }

        public virtual Category Category
        {
            get { return null; }
        }

        // Records how to undo a change; throws when the element's document has no open transaction.
        internal void Changing(Action undo)
        {
            if (Document != null)
            {
                Document.Change(undo);
            }
        }
    }

    /// <summary>
    /// Empty here, while Revit's ElementSet is a collection of elements.
    /// </summary>
    public class ElementSet
    {
    }

    public class ProjectInfo : Element
    {
        internal ProjectInfo() : base("Project Name")
        {
        }

        /// <summary>
        /// Fixed and read-only here, while Revit's project number can be set.
        /// </summary>
        public string Number { get; } = "Project Number";
    }

    public class View : Element
    {
        internal View(string name) : base(name)
        {
        }
    }

    // Named by the add-in only as a type (lists of grids and a using alias).
    public class Grid : Element
    {
        internal Grid(string name) : base(name)
        {
        }
    }

    public class Parameter
    {
    }

    public class Document
    {
        private readonly List<Element> elements = new List<Element>();
        private readonly Dictionary<ElementId, Element> elementsById = new Dictionary<ElementId, Element>();
        private int nextId = 1;
        private Transaction openTransaction;

        /// <summary>
        /// Revit has no public Document constructor; its documents come from Application methods
        /// such as NewProjectDocument.
        /// </summary>
        public Document() : this(new Application())
        {
        }

        // A new project: its project information, one view (the active one), the Lines category
        // with its line style, and the solid fill pattern, as every Revit document has.
        public Document(Application application)
        {
            Application = application;
            Settings = new Settings(this);
            ProjectInformation = new ProjectInfo();
            AddElement(ProjectInformation);
            ActiveView = new View("Level 1");
            AddElement(ActiveView);
            AddElement(new FillPatternElement(new FillPattern("<Solid fill>", FillPatternTarget.Drafting, FillPatternHostOrientation.ToView)));
        }

        public Application Application { get; }

        public Settings Settings { get; }

        public ProjectInfo ProjectInformation { get; }

        public View ActiveView { get; }

        internal IEnumerable<Element> Elements
        {
            get { return elements; }
        }

        public Element GetElement(ElementId id)
        {
            Element element;
            return id != null && elementsById.TryGetValue(id, out element) ? element : null;
        }

        // The host's way to put an element (a detail line, a material...) into the document, as a
        // user draws or loads it in Revit. It needs no transaction; inside one, it is part of it.
        public ElementId AddElement(Element element)
        {
            if (element.Document != null)
            {
                throw new ArgumentException("The element already belongs to a document.");
            }
            if (openTransaction != null)
            {
                openTransaction.Undo.Add(() => Remove(element));
            }
            element.Id = new ElementId(nextId++);
            element.Document = this;
            elements.Add(element);
            elementsById.Add(element.Id, element);
            return element.Id;
        }

        internal ElementId NewId()
        {
            return new ElementId(nextId++);
        }

        public ICollection<ElementId> Delete(ElementId elementId)
        {
            return Delete(new List<ElementId> { elementId });
        }

        /// <summary>
        /// Ids of elements not in the document are skipped here, and only the given elements are
        /// removed. Revit throws for such an id, and it also deletes and returns elements that
        /// depend on the deleted ones.
        /// </summary>
        public ICollection<ElementId> Delete(ICollection<ElementId> elementIds)
        {
            var deleted = new List<ElementId>();
            foreach (ElementId id in elementIds)
            {
                Element element = GetElement(id);
                if (element == null)
                {
                    continue;
                }
                int index = elements.IndexOf(element);
                Change(() => Insert(element, index));
                Remove(element);
                deleted.Add(id);
            }
            return deleted;
        }

        // Closing raises DocumentClosing on the application, as Revit does.
        public bool Close(bool saveModified)
        {
            Application.RaiseDocumentClosing();
            return true;
        }

        internal void CheckModifiable()
        {
            if (openTransaction == null)
            {
                throw new InvalidOperationException("Modifying is forbidden because the document has no open transaction.");
            }
        }

        internal void Change(Action undo)
        {
            CheckModifiable();
            openTransaction.Undo.Add(undo);
        }

        internal void Begin(Transaction transaction)
        {
            if (openTransaction != null)
            {
                throw new InvalidOperationException("Starting a new transaction is not permitted: the document already has an open transaction.");
            }
            openTransaction = transaction;
        }

        internal void End(Transaction transaction)
        {
            if (openTransaction == transaction)
            {
                openTransaction = null;
            }
        }

        // Rolls back a transaction left open (Revit does this when a command or event handler returns).
        internal void RollBackOpenTransaction()
        {
            if (openTransaction != null)
            {
                openTransaction.RollBack();
            }
        }

        private void Remove(Element element)
        {
            elements.Remove(element);
            elementsById.Remove(element.Id);
        }

        private void Insert(Element element, int index)
        {
            elements.Insert(Math.Min(index, elements.Count), element);
            elementsById[element.Id] = element;
        }
    }

    public class Transaction : IDisposable
    {
        private readonly Document document;
        private string name;
        private TransactionStatus status = TransactionStatus.Uninitialized;
        internal readonly List<Action> Undo = new List<Action>();

        public Transaction(Document document) : this(document, string.Empty)
        {
        }

        public Transaction(Document document, string name)
        {
            this.document = document ?? throw new ArgumentNullException(nameof(document));
            this.name = name;
        }

        public void SetName(string name)
        {
            this.name = name;
        }

        public TransactionStatus Start()
        {
            if (status != TransactionStatus.Uninitialized)
            {
                throw new InvalidOperationException("The transaction has already been started.");
            }
            if (string.IsNullOrEmpty(name))
            {
                throw new InvalidOperationException("A transaction must have a name to start.");
            }
            document.Begin(this);
            status = TransactionStatus.Started;
            return status;
        }

        /// <summary>
        /// Always succeeds here, with no regeneration or failure handling. Revit's Commit can end
        /// RolledBack when failures force a rollback.
        /// </summary>
        public TransactionStatus Commit()
        {
            CheckStarted();
            Undo.Clear();
            document.End(this);
            status = TransactionStatus.Committed;
            return status;
        }

        public TransactionStatus RollBack()
        {
            CheckStarted();
            for (int i = Undo.Count - 1; i >= 0; i--)
            {
                Undo[i]();
            }
            Undo.Clear();
            document.End(this);
            status = TransactionStatus.RolledBack;
            return status;
        }

        public void Dispose()
        {
            if (status == TransactionStatus.Started)
            {
                RollBack();
            }
        }

        private void CheckStarted()
        {
            if (status != TransactionStatus.Started)
            {
                throw new InvalidOperationException("The transaction has not been started.");
            }
        }
    }

    public abstract class ElementFilter
    {
        internal abstract bool Passes(Element element);
    }

    public class ElementClassFilter : ElementFilter
    {
        private readonly Type type;

        public ElementClassFilter(Type type)
        {
            this.type = type;
        }

        internal override bool Passes(Element element)
        {
            return type.IsInstanceOfType(element);
        }
    }

    public class FilteredElementCollector : IEnumerable<Element>
    {
        private readonly Document document;
        private readonly HashSet<ElementId> ids;
        private readonly List<Func<Element, bool>> filters = new List<Func<Element, bool>>();

        public FilteredElementCollector(Document document)
        {
            this.document = document ?? throw new ArgumentNullException(nameof(document));
        }

        public FilteredElementCollector(Document document, ICollection<ElementId> elementIds) : this(document)
        {
            if (elementIds == null || elementIds.Count == 0)
            {
                throw new ArgumentException("The input set of element ids is empty.");
            }
            ids = new HashSet<ElementId>(elementIds);
        }

        /// <summary>
        /// Any type is accepted here. Revit throws ArgumentException for API-only subclasses such
        /// as DetailLine or ModelLine, which must be collected as CurveElement and type-tested
        /// afterwards.
        /// </summary>
        public FilteredElementCollector OfClass(Type type)
        {
            filters.Add(type.IsInstanceOfType);
            return this;
        }

        public FilteredElementCollector OfCategory(BuiltInCategory category)
        {
            filters.Add(e => e.Category != null && e.Category.Id.IntegerValue == (int)category);
            return this;
        }

        public FilteredElementCollector WherePasses(ElementFilter filter)
        {
            filters.Add(filter.Passes);
            return this;
        }

        public IList<Element> ToElements()
        {
            return this.ToList();
        }

        /// <summary>
        /// With no filter this yields every element, while Revit throws InvalidOperationException
        /// when a collector with no filter is iterated.
        /// </summary>
        public IEnumerator<Element> GetEnumerator()
        {
            return document.Elements
                .Where(e => (ids == null || ids.Contains(e.Id)) && filters.All(f => f(e)))
                .ToList()
                .GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public class Color
    {
        public Color(byte red, byte green, byte blue)
        {
            Red = red;
            Green = green;
            Blue = blue;
        }

        public byte Red { get; }

        public byte Green { get; }

        public byte Blue { get; }
    }

    public enum GraphicsStyleType
    {
        Projection
    }

    public class Settings
    {
        internal Settings(Document document)
        {
            Categories = new Categories(document);
        }

        public Categories Categories { get; }
    }

    public class Categories
    {
        private readonly Document document;
        private readonly Dictionary<BuiltInCategory, Category> builtIn = new Dictionary<BuiltInCategory, Category>();

        internal Categories(Document document)
        {
            this.document = document;
            builtIn[BuiltInCategory.OST_Lines] = new Category(document, "Lines", new ElementId((int)BuiltInCategory.OST_Lines), null);
        }

        /// <summary>
        /// Only Lines exists in this stub, so every other BuiltInCategory gives null, while a Revit
        /// document holds many categories.
        /// </summary>
        public Category this[BuiltInCategory category]
        {
            get
            {
                Category result;
                return builtIn.TryGetValue(category, out result) ? result : null;
            }
        }

        public Category NewSubcategory(Category parentCategory, string name)
        {
            if (parentCategory == null || parentCategory.Parent != null)
            {
                throw new ArgumentException("The parent must be a top-level category.");
            }
            if (string.IsNullOrEmpty(name) || parentCategory.SubCategories.Contains(name))
            {
                throw new ArgumentException("The name \"" + name + "\" is empty or already used under " + parentCategory.Name + ".");
            }
            document.Change(() => parentCategory.SubCategories.Remove(name));
            var subcategory = new Category(document, name, document.NewId(), parentCategory);
            parentCategory.SubCategories.Add(subcategory);
            return subcategory;
        }
    }

    public class Category
    {
        private readonly Document document;
        private readonly GraphicsStyle projectionStyle;
        private Color lineColor = new Color(0, 0, 0);

        internal Category(Document document, string name, ElementId id, Category parent)
        {
            this.document = document;
            Name = name;
            Id = id;
            Parent = parent;
            SubCategories = new CategoryNameMap();
            projectionStyle = new GraphicsStyle(this);
            document.AddElement(projectionStyle);
        }

        public string Name { get; }

        public ElementId Id { get; }

        internal Category Parent { get; }

        public CategoryNameMap SubCategories { get; }

        public Color LineColor
        {
            get { return lineColor; }
            set
            {
                Color old = lineColor;
                document.Change(() => lineColor = old);
                lineColor = value;
            }
        }

        // The line style (GraphicsStyle element) of the category: what a curve element's LineStyle is.
        public GraphicsStyle GetGraphicsStyle(GraphicsStyleType type)
        {
            return type == GraphicsStyleType.Projection ? projectionStyle : null;
        }
    }

    public class CategoryNameMap : IEnumerable<Category>
    {
        private readonly SortedDictionary<string, Category> map = new SortedDictionary<string, Category>(StringComparer.OrdinalIgnoreCase);

        public Category this[string name]
        {
            get
            {
                Category result;
                return map.TryGetValue(name, out result) ? result : null;
            }
        }

        internal bool Contains(string name)
        {
            return map.ContainsKey(name);
        }

        internal void Add(Category category)
        {
            map.Add(category.Name, category);
        }

        internal void Remove(string name)
        {
            map.Remove(name);
        }

        public IEnumerator<Category> GetEnumerator()
        {
            return map.Values.ToList().GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public class GraphicsStyle : Element
    {
        internal GraphicsStyle(Category category) : base(category.Name)
        {
        }
    }
}
