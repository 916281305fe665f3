// Stand-in of the Revit API for running the add-in outside Revit (see README).
// Autodesk.Revit.DB: fill patterns and the elements that use them.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    // The add-in's default target is written (FillPatternTarget)2 in one file and
    // FillPatternTarget.Drafting in another: Drafting is 2.
    public enum FillPatternTarget
    {
        Model = 1,
        Drafting = 2
    }

    public enum FillPatternHostOrientation
    {
        ToView = 0,
        ToHost = 1,
        AsText = 2
    }

    public class FillGrid
    {
        private List<double> segments = new List<double>();

        public FillGrid()
        {
            Origin = new UV(0.0, 0.0);
        }

        internal FillGrid(FillGrid other)
        {
            Angle = other.Angle;
            Origin = other.Origin;
            Offset = other.Offset;
            Shift = other.Shift;
            segments = new List<double>(other.segments);
        }

        public double Angle { get; set; }

        public UV Origin { get; set; }

        public double Offset { get; set; }

        public double Shift { get; set; }

        public IList<double> GetSegments()
        {
            return new List<double>(segments);
        }

        public void SetSegments(IList<double> segments)
        {
            this.segments = new List<double>(segments);
        }
    }

    // A pattern is a value: the grids it hands out and takes in are copies.
    public class FillPattern
    {
        private List<FillGrid> grids = new List<FillGrid>();

        public FillPattern() : this(string.Empty, FillPatternTarget.Drafting, FillPatternHostOrientation.ToView)
        {
        }

        public FillPattern(string name, FillPatternTarget target, FillPatternHostOrientation orientation)
        {
            Name = name;
            Target = target;
            HostOrientation = orientation;
        }

        public FillPattern(FillPattern other)
        {
            Name = other.Name;
            Target = other.Target;
            HostOrientation = other.HostOrientation;
            grids = other.grids.Select(g => new FillGrid(g)).ToList();
        }

        public string Name { get; set; }

        public FillPatternTarget Target { get; set; }

        public FillPatternHostOrientation HostOrientation { get; set; }

        public int GridCount
        {
            get { return grids.Count; }
        }

        // A pattern without line families fills solid (the document's "<Solid fill>").
        public bool IsSolidFill
        {
            get { return grids.Count == 0; }
        }

        public FillGrid GetFillGrid(int index)
        {
            return new FillGrid(grids[index]);
        }

        public IList<FillGrid> GetFillGrids()
        {
            return grids.Select(g => new FillGrid(g)).ToList();
        }

        public void SetFillGrid(int index, FillGrid grid)
        {
            grids[index] = new FillGrid(grid);
        }

        public void SetFillGrids(IList<FillGrid> grids)
        {
            this.grids = grids.Select(g => new FillGrid(g)).ToList();
        }
    }

    public class FillPatternElement : Element
    {
        private FillPattern pattern;

        internal FillPatternElement(FillPattern pattern) : base(pattern.Name)
        {
            this.pattern = new FillPattern(pattern);
        }

        public override string Name
        {
            get { return pattern.Name; }
        }

        public static FillPatternElement Create(Document document, FillPattern fillPattern)
        {
            document.CheckModifiable();
            CheckName(document, fillPattern, null);
            var element = new FillPatternElement(fillPattern);
            document.AddElement(element);
            return element;
        }

        public static FillPatternElement GetFillPatternElementByName(Document document, FillPatternTarget target, string name)
        {
            return document.Elements.OfType<FillPatternElement>()
                .FirstOrDefault(e => e.pattern.Target == target && e.pattern.Name == name);
        }

        public FillPattern GetFillPattern()
        {
            return new FillPattern(pattern);
        }

        public void SetFillPattern(FillPattern fillPattern)
        {
            CheckName(Document, fillPattern, this);
            FillPattern old = pattern;
            Changing(() => pattern = old);
            pattern = new FillPattern(fillPattern);
        }

        // Names are unique per target; the target must be one Revit knows.
        private static void CheckName(Document document, FillPattern fillPattern, FillPatternElement self)
        {
            if (string.IsNullOrEmpty(fillPattern.Name))
            {
                throw new ArgumentException("A fill pattern needs a name.");
            }
            if (!Enum.IsDefined(typeof(FillPatternTarget), fillPattern.Target))
            {
                throw new ArgumentException("The fill pattern target " + fillPattern.Target + " is not valid.");
            }
            FillPatternElement other = GetFillPatternElementByName(document, fillPattern.Target, fillPattern.Name);
            if (other != null && other != self)
            {
                throw new ArgumentException("The name \"" + fillPattern.Name + "\" is already used by a " + fillPattern.Target + " fill pattern.");
            }
        }
    }

    public class FilledRegionType : Element
    {
        private ElementId fillPatternId = ElementId.InvalidElementId;

        /// <summary>
        /// Public here for tests. Revit's FilledRegionType has no public constructor; a new type
        /// comes from duplicating an existing one.
        /// </summary>
        public FilledRegionType(string name) : base(name)
        {
        }

        public ElementId FillPatternId
        {
            get { return fillPatternId; }
            set
            {
                ElementId old = fillPatternId;
                Changing(() => fillPatternId = old);
                fillPatternId = value;
            }
        }
    }

    public class Material : Element
    {
        private ElementId cutPatternId = ElementId.InvalidElementId;
        private ElementId surfacePatternId = ElementId.InvalidElementId;

        /// <summary>
        /// Public here for tests. Revit's Material has no public constructor; a new material comes
        /// from Material.Create with a document and a name.
        /// </summary>
        public Material(string name) : base(name)
        {
        }

        public ElementId CutPatternId
        {
            get { return cutPatternId; }
            set
            {
                ElementId old = cutPatternId;
                Changing(() => cutPatternId = old);
                cutPatternId = value;
            }
        }

        public ElementId SurfacePatternId
        {
            get { return surfacePatternId; }
            set
            {
                ElementId old = surfacePatternId;
                Changing(() => surfacePatternId = old);
                surfacePatternId = value;
            }
        }
    }
}
