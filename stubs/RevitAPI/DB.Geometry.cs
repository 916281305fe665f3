// Stand-in of the Revit API for running the add-in outside Revit (see README).
// Autodesk.Revit.DB: points, curves and the curve elements (detail and model lines) drawn with them.
using System;
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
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

        public static XYZ operator *(XYZ a, double value)
        {
            return value * a;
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
        // Chord tolerance of Tessellate: a fixed length, so a larger curve gets more points.
        internal const double TessellationTolerance = 1.0 / 192.0;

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

    // The part of an ellipse (a circle when both radii are equal) from parameter t0 to t1:
    // center + cos(t) * xRadius * xAxis + sin(t) * yRadius * yAxis.
    internal sealed class Conic
    {
        internal readonly XYZ Center;
        private readonly XYZ xAxis;
        private readonly XYZ yAxis;
        private readonly double xRadius;
        private readonly double yRadius;
        private readonly double t0;
        private readonly double t1;

        internal Conic(XYZ center, XYZ xAxis, XYZ yAxis, double xRadius, double yRadius, double t0, double t1)
        {
            if (xRadius <= 0.0 || yRadius <= 0.0 || t1 <= t0)
            {
                throw new ArgumentException("The radii must be positive and the end parameter greater than the start.");
            }
            Center = center;
            this.xAxis = xAxis.Normalize();
            this.yAxis = yAxis.Normalize();
            this.xRadius = xRadius;
            this.yRadius = yRadius;
            this.t0 = t0;
            this.t1 = t1;
        }

        internal XYZ PointAt(double t)
        {
            return Center + (Math.Cos(t) * xRadius) * xAxis + (Math.Sin(t) * yRadius) * yAxis;
        }

        internal XYZ EndPoint(int index)
        {
            switch (index)
            {
                case 0: return PointAt(t0);
                case 1: return PointAt(t1);
                default: throw new ArgumentOutOfRangeException(nameof(index));
            }
        }

        internal IList<XYZ> Tessellate()
        {
            double radius = Math.Max(xRadius, yRadius);
            double step = radius > Curve.TessellationTolerance / 2.0
                ? 2.0 * Math.Acos(1.0 - Curve.TessellationTolerance / radius)
                : Math.PI / 2.0;
            int count = (int)Math.Min(10000.0, Math.Max(2.0, Math.Ceiling((t1 - t0) / step)));
            var points = new List<XYZ>(count + 1);
            for (int i = 0; i <= count; i++)
            {
                points.Add(PointAt(t0 + (t1 - t0) * i / count));
            }
            return points;
        }

        internal double Length()
        {
            const int count = 1000;
            double length = 0.0;
            XYZ previous = PointAt(t0);
            for (int i = 1; i <= count; i++)
            {
                XYZ next = PointAt(t0 + (t1 - t0) * i / count);
                length += previous.DistanceTo(next);
                previous = next;
            }
            return length;
        }

        internal Conic Transformed(Transform transform)
        {
            XYZ x = transform.OfVector(xRadius * xAxis);
            XYZ y = transform.OfVector(yRadius * yAxis);
            return new Conic(transform.OfPoint(Center), x, y, x.GetLength(), y.GetLength(), t0, t1);
        }
    }

    public class Arc : Curve
    {
        private readonly Conic conic;

        private Arc(Conic conic)
        {
            this.conic = conic;
        }

        public static Arc Create(XYZ center, double radius, double startAngle, double endAngle, XYZ xAxis, XYZ yAxis)
        {
            return new Arc(new Conic(center, xAxis, yAxis, radius, radius, startAngle, endAngle));
        }

        public XYZ Center
        {
            get { return conic.Center; }
        }

        public override double Length
        {
            get { return conic.Length(); }
        }

        public override XYZ GetEndPoint(int index)
        {
            return conic.EndPoint(index);
        }

        public override IList<XYZ> Tessellate()
        {
            return conic.Tessellate();
        }

        public override Curve CreateTransformed(Transform transform)
        {
            return new Arc(conic.Transformed(transform));
        }
    }

    public class Ellipse : Curve
    {
        private readonly Conic conic;

        private Ellipse(Conic conic)
        {
            this.conic = conic;
        }

        public static Ellipse CreateCurve(XYZ center, double xRadius, double yRadius, XYZ xAxis, XYZ yAxis, double startParameter, double endParameter)
        {
            return new Ellipse(new Conic(center, xAxis, yAxis, xRadius, yRadius, startParameter, endParameter));
        }

        public XYZ Center
        {
            get { return conic.Center; }
        }

        public override double Length
        {
            get { return conic.Length(); }
        }

        public override XYZ GetEndPoint(int index)
        {
            return conic.EndPoint(index);
        }

        public override IList<XYZ> Tessellate()
        {
            return conic.Tessellate();
        }

        public override Curve CreateTransformed(Transform transform)
        {
            return new Ellipse(conic.Transformed(transform));
        }
    }

    // Curve elements: a curve drawn in the document with a line style (a GraphicsStyle of the
    // Lines category or one of its subcategories). Their category is Lines.
    public abstract class CurveElement : Element
    {
        private Element lineStyle;

        internal CurveElement(Curve curve, Element lineStyle) : base(string.Empty)
        {
            GeometryCurve = curve ?? throw new ArgumentNullException(nameof(curve));
            this.lineStyle = lineStyle ?? throw new ArgumentNullException(nameof(lineStyle));
        }

        public Curve GeometryCurve { get; }

        public Element LineStyle
        {
            get { return lineStyle; }
            set
            {
                Element old = lineStyle;
                Changing(() => lineStyle = old);
                lineStyle = value;
            }
        }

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
        public DetailLine(Line line, Element lineStyle) : base(line, lineStyle)
        {
        }
    }

    public class DetailArc : DetailCurve
    {
        public DetailArc(Arc arc, Element lineStyle) : base(arc, lineStyle)
        {
        }
    }

    public class DetailEllipse : DetailCurve
    {
        public DetailEllipse(Ellipse ellipse, Element lineStyle) : base(ellipse, lineStyle)
        {
        }
    }

    // Spline elements are named by the add-in's type tests only; the stand-in has no spline curves.
    public class DetailNurbSpline : DetailCurve
    {
        internal DetailNurbSpline(Curve curve, Element lineStyle) : base(curve, lineStyle)
        {
        }
    }

    public class ModelLine : ModelCurve
    {
        public ModelLine(Line line, Element lineStyle) : base(line, lineStyle)
        {
        }
    }

    public class ModelArc : ModelCurve
    {
        public ModelArc(Arc arc, Element lineStyle) : base(arc, lineStyle)
        {
        }
    }

    public class ModelEllipse : ModelCurve
    {
        public ModelEllipse(Ellipse ellipse, Element lineStyle) : base(ellipse, lineStyle)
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
