// Stand-in of the Revit API for running the add-in outside Revit (see README).
// Autodesk.Revit.DB: points, curves and the curve elements (detail and model lines) drawn with them.
using System;
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    /// <summary>
    /// Imitates Revit's geometry with small immutable classes. XYZ does vector arithmetic,
    /// Transform maps points through an origin and three basis vectors, Line is a bound segment,
    /// and curve elements pair a Curve with a line-style element and report their document's Lines
    /// category.
    /// </summary>
    public class UV
    {
        public UV(double u, double v)
        {
            U = u;
            V = v;
        }

        public double U { get; }

        public double V { get; }

        public static UV operator *(UV p, double value)
        {
            return new UV(p.U * value, p.V * value);
        }

        public static UV operator *(double value, UV p)
        {
            return p * value;
        }
    }

    public class XYZ
    {
        internal static readonly XYZ Zero = new XYZ(0.0, 0.0, 0.0);

        public XYZ(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public double X { get; }

        public double Y { get; }

        public double Z { get; }

        public static XYZ operator +(XYZ a, XYZ b)
        {
            return new XYZ(a.X + b.X, a.Y + b.Y, a.Z + b.Z);
        }

        public static XYZ operator -(XYZ a, XYZ b)
        {
            return new XYZ(a.X - b.X, a.Y - b.Y, a.Z - b.Z);
        }

        public static XYZ operator -(XYZ a)
        {
            return new XYZ(-a.X, -a.Y, -a.Z);
        }

        public static XYZ operator *(double value, XYZ a)
        {
            return new XYZ(a.X * value, a.Y * value, a.Z * value);
        }

        public XYZ Divide(double value)
        {
            return new XYZ(X / value, Y / value, Z / value);
        }

        public double DistanceTo(XYZ source)
        {
            return (this - source).GetLength();
        }

        // The angle between the two vectors, from 0 to pi.
        public double AngleTo(XYZ source)
        {
            double lengths = GetLength() * source.GetLength();
            if (lengths == 0.0)
            {
                return 0.0;
            }
            double cosine = (X * source.X + Y * source.Y + Z * source.Z) / lengths;
            return Math.Acos(Math.Max(-1.0, Math.Min(1.0, cosine)));
        }

        public bool IsAlmostEqualTo(XYZ source, double tolerance)
        {
            return DistanceTo(source) <= tolerance;
        }

        public double GetLength()
        {
            return Math.Sqrt(X * X + Y * Y + Z * Z);
        }

        public XYZ CrossProduct(XYZ source)
        {
            return new XYZ(Y * source.Z - Z * source.Y, Z * source.X - X * source.Z, X * source.Y - Y * source.X);
        }

        internal XYZ Normalize()
        {
            return Divide(GetLength());
        }
    }

    public class Transform
    {
        private readonly XYZ origin;
        private readonly XYZ basisX;
        private readonly XYZ basisY;
        private readonly XYZ basisZ;

        private Transform(XYZ origin, XYZ basisX, XYZ basisY, XYZ basisZ)
        {
            this.origin = origin;
            this.basisX = basisX;
            this.basisY = basisY;
            this.basisZ = basisZ;
        }

        public static Transform Identity
        {
            get { return new Transform(XYZ.Zero, new XYZ(1, 0, 0), new XYZ(0, 1, 0), new XYZ(0, 0, 1)); }
        }

        public Transform ScaleBasis(double scale)
        {
            return new Transform(origin, scale * basisX, scale * basisY, scale * basisZ);
        }

        internal XYZ OfVector(XYZ v)
        {
            return v.X * basisX + v.Y * basisY + v.Z * basisZ;
        }

        internal XYZ OfPoint(XYZ p)
        {
            return origin + OfVector(p);
        }
    }

    public abstract class Curve
    {
        public abstract double Length { get; }

        public abstract XYZ GetEndPoint(int index);

        public abstract IList<XYZ> Tessellate();

        public abstract Curve CreateTransformed(Transform transform);
    }

    public class Line : Curve
    {
        private readonly XYZ start;
        private readonly XYZ end;

        private Line(XYZ start, XYZ end)
        {
            this.start = start;
            this.end = end;
        }

        public static Line CreateBound(XYZ endpoint1, XYZ endpoint2)
        {
            // Points closer than 1e-6 are refused here. Revit refuses any line shorter than
            // Application.ShortCurveTolerance, a larger length, so some lines made here would fail
            // in Revit.
            if (endpoint1.DistanceTo(endpoint2) < 1e-6)
            {
                throw new ArgumentException("The points are too close to make a line.");
            }
            return new Line(endpoint1, endpoint2);
        }

        public XYZ Direction
        {
            get { return (end - start).Normalize(); }
        }

        public override double Length
        {
            get { return start.DistanceTo(end); }
        }

        public override XYZ GetEndPoint(int index)
        {
            switch (index)
            {
                case 0: return start;
                case 1: return end;
                default: throw new ArgumentOutOfRangeException(nameof(index));
            }
        }

        public override IList<XYZ> Tessellate()
        {
            return new List<XYZ> { start, end };
        }

        public override Curve CreateTransformed(Transform transform)
        {
            return new Line(transform.OfPoint(start), transform.OfPoint(end));
        }
    }

    // The add-in casts curves to Arc and Ellipse and reads their Center; the stand-in makes neither.
    public abstract class Arc : Curve
    {
        public abstract XYZ Center { get; }
    }

    public abstract class Ellipse : Curve
    {
        public abstract XYZ Center { get; }
    }

    // Curve elements: a curve drawn in the document with a line style (a GraphicsStyle of the
    // Lines category or one of its subcategories). Their category is Lines.
    public abstract class CurveElement : Element
    {
        internal CurveElement(Curve curve, Element lineStyle) : base(string.Empty)
        {
            GeometryCurve = curve ?? throw new ArgumentNullException(nameof(curve));
            LineStyle = lineStyle ?? throw new ArgumentNullException(nameof(lineStyle));
        }

        /// <summary>
        /// GeometryCurve and LineStyle are read-only here, while Revit's CurveElement lets both be
        /// set, for example to give a line another style inside a transaction.
        /// </summary>
        public Curve GeometryCurve { get; }

        public Element LineStyle { get; }

        public override Category Category
        {
            get { return Document == null ? null : Document.Settings.Categories[BuiltInCategory.OST_Lines]; }
        }
    }

    public abstract class DetailCurve : CurveElement
    {
        internal DetailCurve(Curve curve, Element lineStyle) : base(curve, lineStyle)
        {
        }
    }

    public abstract class ModelCurve : CurveElement
    {
        internal ModelCurve(Curve curve, Element lineStyle) : base(curve, lineStyle)
        {
        }
    }

    public class DetailLine : DetailCurve
    {
        /// <summary>
        /// This constructor is public only in this stub. In Revit, detail lines come from
        /// Document.Create.NewDetailCurve; here they are built directly and added with
        /// Document.AddElement.
        /// </summary>
        public DetailLine(Line line, Element lineStyle) : base(line, lineStyle)
        {
        }
    }

    // The curve elements from here on are named by the add-in's type tests only; the stand-in makes none.
    public class DetailArc : DetailCurve
    {
        internal DetailArc(Curve curve, Element lineStyle) : base(curve, lineStyle)
        {
        }
    }

    public class DetailEllipse : DetailCurve
    {
        internal DetailEllipse(Curve curve, Element lineStyle) : base(curve, lineStyle)
        {
        }
    }

    public class DetailNurbSpline : DetailCurve
    {
        internal DetailNurbSpline(Curve curve, Element lineStyle) : base(curve, lineStyle)
        {
        }
    }

    public class ModelLine : ModelCurve
    {
        internal ModelLine(Curve curve, Element lineStyle) : base(curve, lineStyle)
        {
        }
    }

    public class ModelArc : ModelCurve
    {
        internal ModelArc(Curve curve, Element lineStyle) : base(curve, lineStyle)
        {
        }
    }

    public class ModelEllipse : ModelCurve
    {
        internal ModelEllipse(Curve curve, Element lineStyle) : base(curve, lineStyle)
        {
        }
    }

    public class ModelNurbSpline : ModelCurve
    {
        internal ModelNurbSpline(Curve curve, Element lineStyle) : base(curve, lineStyle)
        {
        }
    }

    public class ModelHermiteSpline : ModelCurve
    {
        internal ModelHermiteSpline(Curve curve, Element lineStyle) : base(curve, lineStyle)
        {
        }
    }
}
