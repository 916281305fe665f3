/*
 * Manages the fill patterns of the current Revit document through external-event requests and
 * draws preview bitmaps of those patterns for a grid. Execute takes the request kind from
 * pendingRequest and hands it to a transaction-wrapped edit or a modal form. Unless the kind is
 * None, it then rebuilds the grid's table through ReloadPatternList, and its finally block
 * re-enables the window in every case. For previews, LoadPatternGeometry turns each FillGrid into
 * PatternSegment entries in the static Segments list and sets model-space limits in MaxX..MinY.
 * RenderPatternImageCore then sets the static scale, originVect and centr_pnt, which PlanePoint's
 * screen conversions and ClipSegmentToBounds read. Because all of this is shared static state,
 * geometry must be loaded before any conversion, and AddPatternRow reads Segments.Count from the
 * render it has just done.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using System.ComponentModel;

using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using SOLLELIX.SOLLELIX;

using Color = System.Drawing.Color;
using Point = System.Drawing.Point;

namespace SOLLELIX
{
    /// <summary>
    /// Revit calls Execute when the external event tied to this handler is raised, which is the
    /// point where document changes inside a Transaction are allowed. All geometry, limits and
    /// table data are static, so every instance shares them.
    /// </summary>
    internal sealed class RequestHandler : IExternalEventHandler
    {
        #region MEMBER_DATA

        // drawing scale (model units per pixel)
        private static double scale;

        // requested display factor
        private static double displayZoom;

        // model point shown at the image center
        private static PlanePoint originVect;

        // image center
        private static Point centr_pnt;

        // limits of the displayed area
        internal static double MaxX;
        /// <summary>
        /// MaxX, MaxY, MinX and MinY play two roles in turn. After LoadPatternGeometry they bound
        /// the grid origins, dash starts and offset extents. After RenderPatternImageCore they hold
        /// the model-space rectangle that covers the whole image, which ClipSegmentToBounds clips
        /// against and the grid overlay spans.
        /// </summary>
        internal static double MaxY;
        internal static double MinX;
        internal static double MinY;

        /// <summary>
        /// Struct copy of the Segments entry being drawn in the render loop; reassigned for each
        /// index.
        /// </summary>
        internal static PatternSegment CurrentSegment;
        /// <summary>
        /// Reset to 0 by ReloadPatternList and incremented once per AddPatternRow. The row's Index
        /// gets the value before the increment and Id the value after it, so the first row has
        /// Index 0 and Id "1".
        /// </summary>
        internal static int PatternCounter;
        /// <summary>
        /// Patterns in the order their rows were added, recreated on each reload. AddPatternRow
        /// tests Count == 1 so that the usage caches are refreshed only for the first row of a
        /// reload.
        /// </summary>
        internal static List<FillPattern> LoadedPatterns;
        /// <summary>
        /// Data source of the pattern grid; ReloadPatternList replaces it with a new table each
        /// time.
        /// </summary>
        internal static DataTable PatternTable;
        /// <summary>
        /// Row index that ReloadPatternList scrolls to. The Reload request sets it to the row
        /// matching the reselect name and target, or leaves it at 0.
        /// </summary>
        internal static int SelectedRowIndex;
        /// <summary>
        /// Cache filled by DescribeUsage when log_text is true. A call with log_text false reads
        /// this list as it stands, so a call with log_text true must have filled it first.
        /// </summary>
        internal static List<FilledRegionType> FilledRegionTypes;
        /// <summary>
        /// Material cache with the same rule as FilledRegionTypes: filled only when DescribeUsage
        /// runs with log_text true.
        /// </summary>
        internal static List<Material> Materials;

        // window event
        private ItemStateHolder pendingRequest = new ItemStateHolder();

        // line families of the current fill pattern
        internal static List<PatternSegment> Segments = new List<PatternSegment>();

        #region GEOMETRY

        /// <summary>
        /// Mutable 2D point in model units. ToScreenPoint and FromScreenPoint read RequestHandler's
        /// static scale, originVect and centr_pnt, so their results depend on the most recent
        /// render setup.
        /// </summary>
        internal sealed class PlanePoint
        {
            private double x;
            private double y;

            internal PlanePoint() { SetX(0.0); SetY(0.0); }

            internal PlanePoint(double xIn, double yIn) { SetX(xIn); SetY(yIn); }

            // location at fraction k along the line segment from p1 to p2
            internal PlanePoint(double k, PlanePoint p1, PlanePoint p2)
            {
                // Linear interpolation p1 + k(p2 − p1): k = 0 gives p1, k = 1 gives p2, and values
                // outside 0..1 extrapolate. For example, with p1 (0,0), p2 (4,2) and k 0.25 the
                // result is (1, 0.5).
                SetX(p1.GetX() + k * (p2.GetX() - p1.GetX()));
                SetY(p1.GetY() + k * (p2.GetY() - p1.GetY()));
            }

            internal double GetX() { return x; }
            internal void SetX(double value) { x = value; }

            internal double GetY() { return y; }
            internal void SetY(double value) { y = value; }

            // point at distance dx from this one in direction dy (radians)
            internal PlanePoint PointAtAngle(double dx, double dy)
            {
                // dx is a distance and dy an angle in radians. With dx 2 and dy π/2 the cosine
                // snaps to exactly 0, so the result is (x, y + 2) with no drift in x.
                return new PlanePoint(GetX() + dx * RequestHandler.CosineSnapped(dy), GetY() + dx * RequestHandler.SineSnapped(dy));
            }

            internal double DistanceTo(PlanePoint p2)
            {
                double dx = GetX() - p2.GetX();
                double dy = GetY() - p2.GetY();
                // Euclidean distance, for example 5 between (0,0) and (3,4).
                return RequestHandler.Hypotenuse(dx, dy);
            }

            /// <summary>
            /// Each operator returns a new point and leaves both operands unchanged; the render
            /// loop depends on this when it steps ptO by ShiftVector.
            /// </summary>
            static public PlanePoint operator +(PlanePoint p1, PlanePoint p2) { return new PlanePoint(p1.GetX() + p2.GetX(), p1.GetY() + p2.GetY()); }
            static public PlanePoint operator -(PlanePoint p1, PlanePoint p2) { return new PlanePoint(p1.GetX() - p2.GetX(), p1.GetY() - p2.GetY()); }
            static public PlanePoint operator -(PlanePoint p1) { return new PlanePoint(-p1.GetX(), -p1.GetY()); }

            // rotate this point angle @as rad about center
            internal PlanePoint RotateAround(double @as, PlanePoint center)
            {
                PlanePoint result = new PlanePoint();
                // Standard 2D rotation of the offset from center. Rotating (1,0) about the origin
                // by π/2 gives exactly (0,1), because the snapped cosine is 0.
                result.SetX(center.GetX() + (GetX() - center.GetX()) * RequestHandler.CosineSnapped(@as) - (GetY() - center.GetY()) * RequestHandler.SineSnapped(@as));
                result.SetY(center.GetY() + (GetX() - center.GetX()) * RequestHandler.SineSnapped(@as) + (GetY() - center.GetY()) * RequestHandler.CosineSnapped(@as));
                return result;
            }

            // convert to System.Drawing.Point
            internal Point ToScreenPoint()
            {
                // Pixel offset is the model offset from originVect divided by scale, added to the
                // image center. Y is subtracted because screen y grows downward, and the int cast
                // truncates toward zero. For example, with scale 0.01, center (50,37) and
                // originVect (0,0), the model point (0.25, 0.1) maps to pixel (75, 27).
                return new Point()
                {
                    X = RequestHandler.centr_pnt.X + (int)((GetX() - RequestHandler.originVect.GetX()) / RequestHandler.scale),
                    Y = RequestHandler.centr_pnt.Y - (int)((GetY() - RequestHandler.originVect.GetY()) / RequestHandler.scale),
                };
            }

            // convert a System.Drawing.Point to model units
            internal PlanePoint FromScreenPoint(int pX, int pY)
            {
                // Inverse of ToScreenPoint; the instance's own coordinates are ignored, and
                // callers use new PlanePoint() only as the call target. With scale 0.01, center
                // (50,37) and originVect (0,0), pixel (100,0) maps to (0.5, 0.37).
                PlanePoint result = new PlanePoint();
                result.SetX((RequestHandler.scale * (pX - RequestHandler.centr_pnt.X)) + RequestHandler.originVect.GetX());
                result.SetY((RequestHandler.scale * (RequestHandler.centr_pnt.Y - pY)) + RequestHandler.originVect.GetY());
                return result;
            }
        }

        // information for a single linear element in the hatch
        public struct PatternSegment
        {
            /// <summary>
            /// One drawable line family. It holds the start of one dash (or a solid line), the
            /// angle in radians, the offset between parallel lines, the shift along the line from
            /// one line to the next, the dash length (−1 marks a solid line) and the period, which
            /// is the sum of all dash and space lengths of its grid.
            /// </summary>
            private double _angle;
            private double _xOrigin;
            private double _yOrigin;
            private double _shift;
            private double _offset;
            private double _length;
            private double _period;
            private double _sin; // normal vector's x-component
            private double _cos; // normal vector's y-component

            /// <summary>
            /// Vector of length period along the line direction. The renderer adds and subtracts it
            /// around an origin to get two points 2·period apart on the same line.
            /// </summary>
            internal PlanePoint PeriodVector;
            /// <summary>
            /// (shift, offset) rotated by the angle: the step from one parallel line to the next.
            /// The shift part staggers the dashes of successive lines.
            /// </summary>
            internal PlanePoint ShiftVector;

            internal double GetAngle() { return _angle; }
            internal void SetAngle(double value) { _angle = value; }

            internal double GetOriginU() { return _xOrigin; }
            internal void SetOriginU(double value) { _xOrigin = value; }

            internal double GetOriginV() { return _yOrigin; }
            internal void SetOriginV(double value) { _yOrigin = value; }

            internal double GetShift() { return _shift; }
            internal void SetShift(double value) { _shift = value; }

            internal double GetOffset() { return _offset; }
            internal void SetOffset(double value) { _offset = value; }

            internal double GetSegmentLength() { return _length; }
            internal void SetSegmentLength(double value) { _length = value; }

            internal double GetPeriod() { return _period; }
            internal void SetPeriod(double value) { _period = value; }

            internal double GetSinAngle() { return _sin; }
            internal void SetSinAngle(double value) { _sin = value; }

            internal double GetCosAngle() { return _cos; }
            internal void SetCosAngle(double value) { _cos = value; }
        }

        // returns the value of the PI constant
        internal static double Pi()
        {
            return Math.PI;
        }

        // returns the absolute value of @as
        internal static double AbsoluteValue(double @as)
        {
            return Math.Abs(@as);
        }

        // returns @as raised to @by'th-power
        internal static double Power(double @as, double by)
        {
            return Math.Pow(@as, by);
        }

        // returns the integer portion of the base-10 logarithm of @as
        internal static int Log10Floor(double @as)
        {
            // The int cast truncates toward zero: 250 gives 2, but 0.5 (log −0.30) gives 0.
            return (int)Math.Log10(@as);
        }

        // round @as off to the nearest whole integer
        internal static int RoundToInt(double @as)
        {
            // Math.Round rounds halves to even by default, so 2.5 gives 2 and 3.5 gives 4.
            return (int)Math.Round(@as);
        }

        // convert degrees to radians
        internal static double ToRadians(double @as)
        {
            // 90 degrees gives π/2, about 1.5708.
            return @as * System.Math.PI / 180;
        }

        // convert radians to degrees
        internal static double ToDegrees(double @as)
        {
            return @as * 180 / System.Math.PI;
        }

        // the cosine of an angle @as in radians
        internal static double CosineSnapped(double @as)
        {
            // Values within 1e-8 of zero become exactly 0. cos(π/2) evaluates to about 6e-17, and
            // snapping it keeps vertical lines exactly vertical and lets ClipSegmentToBounds skip
            // the near-zero direction.
            double by = Math.Cos(@as);

            // eliminate small errors
            if (AbsoluteValue(by) < 0.00000001)
            {
                by = 0.0;
            }

            return by;
        }

        // the sine of an angle @as in radians
        internal static double SineSnapped(double @as)
        {
            // Same snapping as CosineSnapped; sin(π) evaluates to about 1.2e-16 and becomes 0.
            double by = Math.Sin(@as);

            // eliminate small errors
            if (AbsoluteValue(by) < 0.00000001)
            {
                by = 0.0;
            }

            return by;
        }

        // arctangent(@as/@by) - angle in radians
        internal static double Atan2Angle(double @as, double by)
        {
            // Arguments are y first, then x; the result lies in (−π, π], for example Atan2Angle(1,
            // −1) = 3π/4.
            return Math.Atan2(@as, by);
        }

        // the maximum of values @as and @by
        internal static double MaxOf(double @as, double by)
        {
            return Math.Max(@as, by);
        }

        // the minimum of values @as and @by
        internal static double MinOf(double @as, double by)
        {
            return Math.Min(@as, by);
        }

        // round down
        internal static double FloorValue(double @as)
        {
            return Math.Floor(@as);
        }

        // round up
        internal static double CeilingValue(double @as)
        {
            return Math.Ceiling(@as);
        }

        // the hypotenuse length of a right triangle with sides @as and @by
        internal static double Hypotenuse(double @as, double by)
        {
            // Computed as the square root of the sum of squares, for example 5 for sides 3 and 4.
            return Math.Sqrt(@as * @as + by * by);
        }
        #endregion
        #endregion

        #region METHODS
        // populate elements

        internal static void LoadPatternGeometry(FillPattern @as)
        {
            // Rebuilds Segments and the limits from scratch for the given pattern. The empty catch
            // swallows any exception, so after a failure Segments holds whatever was added before
            // it, and the caller is not told.
            try
            {
                Segments.Clear();
                // The first grid sets the limits to its origin; each later grid can only widen
                // them. With no grids the limits stay at 0 and Segments stays empty, which the
                // renderer shows as a message image.
                bool _first = true;

                // fill grid
                double x0, y0;

                // unit vector in direction of grid
                double ux, uy;
                bool _shifted;
                double segmentLength;

                // limits of the origin of the grids, prior to distance and rotation
                MaxX = 0.0;
                MinX = 0.0;
                MaxY = 0.0;
                MinY = 0.0;

                // center of rotation
                PlanePoint rotationOrigin = new PlanePoint();

                if (@as.GetFillGrids().Count > 0)
                {
                    // iterate through grids in fill pattern
                    foreach (FillGrid g in @as.GetFillGrids())
                    {
                        PatternSegment element;

                        // FillGrid.Angle is in radians; ux and uy below are the unit direction of
                        // the grid's lines.
                        double angle = g.Angle;

                        ux = RequestHandler.CosineSnapped(angle);
                        uy = RequestHandler.SineSnapped(angle);

                        // origin of grid
                        x0 = g.Origin.U;
                        y0 = g.Origin.V;

                        // shift along the line between successive lines
                        double shift = g.Shift;

                        // distance between lines
                        double offset = g.Offset;

                        if (_first)
                        {
                            MaxX = x0;
                            MinX = x0;
                            MaxY = y0;
                            MinY = y0;

                            _first = false;
                        }
                        else
                        {
                            MaxX = RequestHandler.MaxOf(MaxX, x0);
                            MinX = RequestHandler.MinOf(MinX, x0);
                            MaxY = RequestHandler.MaxOf(MaxY, y0);
                            MinY = RequestHandler.MinOf(MinY, y0);
                        }

                        // min and max for the grid
                        MaxX = RequestHandler.MaxOf(MaxX, x0 - offset * uy);
                        // Widens the box by offset on both sides, scaled by the other direction
                        // component. For a grid at angle 0 (ux 1, uy 0) with offset 0.5, x stays
                        // at x0 while y reaches y0 ± 0.5, leaving room for the neighbouring lines.
                        MinX = RequestHandler.MinOf(MinX, x0 - offset * uy);
                        MaxY = RequestHandler.MaxOf(MaxY, y0 - offset * ux);
                        MinY = RequestHandler.MinOf(MinY, y0 - offset * ux);

                        MaxX = RequestHandler.MaxOf(MaxX, x0 + offset * uy);
                        MinX = RequestHandler.MinOf(MinX, x0 + offset * uy);
                        MaxY = RequestHandler.MaxOf(MaxY, y0 + offset * ux);
                        MinY = RequestHandler.MinOf(MinY, y0 + offset * ux);

                        // number of dashes and spaces
                        int count = g.GetSegments().Count;

                        IList<double> segments;
                        int subscript;
                        double segmentSum;

                        // check to see if grid uses solid lines
                        if (count == 0)
                        {
                            // Solid grid: one element with segment length −1 as the solid marker
                            // and shift 0. Its period of 1 serves only to build a PeriodVector
                            // that gives the renderer two points on the line.
                            element = new PatternSegment();
                            element.SetAngle(angle);
                            element.SetOriginU(x0);
                            element.SetOriginV(y0);
                            element.SetSegmentLength(-1.0);
                            element.SetShift(0.0);
                            element.SetOffset(offset);
                            element.SetPeriod(1.0);
                            element.SetSinAngle(uy);
                            element.SetCosAngle(ux);

                            // vectors along the line and to the next line
                            element.PeriodVector = new PlanePoint(element.GetPeriod(), 0.0).RotateAround(angle, rotationOrigin);
                            // With shift 0 this vector is (0, offset) rotated, that is, straight
                            // from one line to the next.
                            element.ShiftVector = new PlanePoint(element.GetShift(), element.GetOffset()).RotateAround(angle, rotationOrigin);

                            // store element
                            Segments.Add(element);
                        }
                        else
                        {
                            // Entries alternate dash, space, dash and so on. _shifted starts true
                            // and flips after every entry, so only entries 0, 2, 4 and so on
                            // become elements, while every entry advances the origin.
                            _shifted = true;
                            segments = g.GetSegments();

                            // determine fill cycle
                            segmentSum = 0.0;

                            // The period is the sum of all entries; for example, dash 0.5 and
                            // space 0.25 give 0.75.
                            for (subscript = 0; subscript < count; subscript++)
                            {
                                segmentLength = segments[subscript];
                                segmentSum = segmentSum + segmentLength;
                            }

                            for (int index = 0; index < count; index++)
                            {
                                element = new PatternSegment();
                                // even entries are dashes, odd entries are spaces
                                segmentLength = segments[index];

                                // record dash data
                                if (_shifted)
                                {
                                    // Every dash of one grid shares angle, shift, offset and
                                    // period, but each gets its own origin, advanced past the
                                    // entries before it.
                                    element.SetAngle(angle);
                                    element.SetOriginU(x0);
                                    element.SetOriginV(y0);
                                    element.SetShift(shift);
                                    element.SetOffset(offset);
                                    element.SetSegmentLength(segmentLength);
                                    element.SetPeriod(segmentSum);
                                    element.SetSinAngle(uy);
                                    element.SetCosAngle(ux);

                                    // vectors along the line and to the next line
                                    element.PeriodVector = new PlanePoint(element.GetPeriod(), 0.0).RotateAround(angle, rotationOrigin);
                                    element.ShiftVector = new PlanePoint(element.GetShift(), element.GetOffset()).RotateAround(angle, rotationOrigin);

                                    // store element
                                    Segments.Add(element);
                                }

                                _shifted = !_shifted;

                                // move to next origin
                                if (index < count - 1)
                                {
                                    // Moves the origin along the line by the entry just handled;
                                    // this is skipped after the last entry. Trace at angle 0 from
                                    // (0,0) with entries [0.5, 0.25, 0.1, 0.15]: the elements are
                                    // a dash of 0.5 at x 0 and a dash of 0.1 at x 0.75, both with
                                    // period 1.0.
                                    x0 = x0 + segmentLength * ux;
                                    y0 = y0 + segmentLength * uy;

                                    // record min and max of dash order
                                    MaxX = RequestHandler.MaxOf(MaxX, x0);
                                    // Dash start positions also widen the limits, so long dash
                                    // sequences stay inside the preview box.
                                    MinX = RequestHandler.MinOf(MinX, x0);
                                    MaxY = RequestHandler.MaxOf(MaxY, y0);
                                    MinY = RequestHandler.MinOf(MinY, y0);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        // draw a marker at the specified point
        internal static void DrawMarker(Graphics gr, PlanePoint pt, Color cr_outline, int width)
        {
            // Converts through ToScreenPoint, so it is only meaningful after a render has set
            // scale and center.
            Point pt_lcl = pt.ToScreenPoint();
            DrawCircle(gr, pt_lcl, cr_outline, width);
        }

        // draw a circle of diameter width centred on a screen point
        internal static void DrawCircle(Graphics gr, Point pt, Color cr_outline, int width)
        {
            // The pen is made and disposed per call with the default width of 1. The bounding box
            // starts half the width up and left of the center using integer division, so width 36
            // gives a box from pt − 18.
            Pen marker_pen_o = new Pen(cr_outline);

            gr.DrawEllipse(marker_pen_o, pt.X - width / 2, pt.Y - width / 2, width, width);

            marker_pen_o.Dispose();
        }

        // generate the bitmap for a given fill pattern
        internal static System.Drawing.Bitmap RenderPatternImage(FillPattern fp, int width, int height, double dl_fct, int mxElem, bool showelem, bool displayas, Color cr_back, ref string summary, bool dsply_pgrs)
        {
            // Passes pref_elem −1, so no element is drawn green.
            return RenderPatternImageCore(fp, width, height, dl_fct, mxElem, showelem, displayas, cr_back, ref summary, dsply_pgrs, -1);
        }

        // generate the bitmap for a given fill pattern
        internal static System.Drawing.Bitmap RenderPatternImageSelected(FillPattern fp, int width, int height, double dl_fct, int mxElem, bool showelem, bool displayas, Color cr_back, bool dsply_pgrs, int pref_elem)
        {
            // The summary text is produced but discarded.
            string summary = string.Empty;
            return RenderPatternImageCore(fp, width, height, dl_fct, mxElem, showelem, displayas, cr_back, ref summary, dsply_pgrs, pref_elem);
        }

        // generate the bitmap for a given fill pattern
        internal static System.Drawing.Bitmap RenderPatternImageCore(FillPattern fp, int width, int height, double dl_fct, int mxElem, bool showelem, bool displayas, Color cr_back, ref string summary, bool dsply_pgrs, int pref_elem)
        {
            System.Drawing.Pen pen_O;
            System.Drawing.Graphics gr;
            double periodStep;
            PlanePoint ptO, ptA, ptB, ptA1, ptB1, lclPt1, lclPt2;
            double lw_o, lw_w, xMid, yMid;
            double xDif, yDif;
            string msg;
            double d_space;
            int order;
            int i1;
            ProgressForm form = null;
            // Zero, so the dash range below is not padded beyond the span computed from the
            // clipped chord.
            double extraPeriods = 0.0;
            double gridUnits, gridStep, gridLabel;

            // Created before the try, so the bitmap is returned even if rendering throws partway,
            // holding whatever had been drawn.
            System.Drawing.Bitmap result = new System.Drawing.Bitmap(width, height);

            try
            {
                // Everything below depends on LoadPatternGeometry having refilled Segments and the
                // limits for fp.
                RequestHandler.displayZoom = dl_fct;
                LoadPatternGeometry(fp);

                gr = System.Drawing.Graphics.FromImage(result);

                // non-displayable
                if (mxElem < 0)
                {
                    // A negative mxElem produces only the background colour.
                    gr.Clear(cr_back);
                }
                else if (Segments.Count == 0)
                {
                    // no elements were defined; display message
                    gr.Clear(Color.Black);
                    // Segments is empty: the pattern has no grids, or the loader stopped before
                    // adding any.
                    Font font = new Font("Courier", 10);
                    SolidBrush brush = new SolidBrush(Color.Yellow);

                    gr.DrawString("Not Repeating Pattern", font, brush, 20, 30);
                    font.Dispose();
                    brush.Dispose();
                }
                else if (Segments.Count > mxElem && !showelem)
                {
                    // print out an error so user knows more information is available
                    gr.Clear(Color.Yellow);
                    // More elements than the mxElem budget and no element view: a message image is
                    // drawn instead of the pattern.
                    Font font = new Font("Courier", 10);
                    SolidBrush brush = new SolidBrush(Color.Black);

                    gr.DrawString("Display As Collected", font, brush, 20, 30);
                    font.Dispose();
                    brush.Dispose();
                }
                else
                {
                    // Normal render: set up the view transform, draw every line family, then add
                    // the summary and an optional overlay.
                    gr.Clear(cr_back);

                    Color cr_o;

                    // line color depends on background
                    if (cr_back == Color.White)
                    {
                        // On white, the lines are dim gray when elements will be highlighted on
                        // top and black otherwise. On any other background the lines are white.
                        if (showelem)
                        {
                            cr_o = Color.DimGray;
                        }
                        else
                        {
                            cr_o = Color.Black;
                        }
                    }
                    else
                    {
                        cr_o = Color.White;
                    }
                    pen_O = new System.Drawing.Pen(cr_o);

                    // make origin midpoint
                    originVect = new PlanePoint(0.5 * (MaxX + MinX), 0.5 * (MaxY + MinY));

                    // scale as proportion of display
                    xDif = (MaxX - MinX) * dl_fct;
                    yDif = (MaxY - MinY) * dl_fct;
                    // Zooms the box about its midpoint by dl_fct; x limits 0..1 with dl_fct 2
                    // become −0.5..1.5.
                    MaxX = originVect.GetX() + xDif / 2;
                    MinX = originVect.GetX() - xDif / 2;
                    MaxY = originVect.GetY() + yDif / 2;
                    MinY = originVect.GetY() - yDif / 2;

                    // The larger ratio makes the whole box fit both dimensions, leaving spare room
                    // on the other axis. For xDif 2, yDif 1 and a 100×75 image, scale is max(0.02,
                    // 0.0133) = 0.02.
                    scale = RequestHandler.MaxOf(xDif / width, yDif / height);

                    // The box was scaled about its midpoint, so this recomputed origin equals the
                    // previous one.
                    originVect = new PlanePoint(0.5 * (MaxX + MinX), 0.5 * (MaxY + MinY));

                    // Set here because FromScreenPoint below reads centr_pnt.
                    centr_pnt = new Point(width / 2, height / 2);

                    // extend the limits to the image corners
                    lclPt1 = new PlanePoint().FromScreenPoint(width, 0);
                    // Pixel (width, 0) is the top-right corner and pixel (0, height) the
                    // bottom-left, so the limits now cover the whole image. In the 100×75 example
                    // with origin (0.5, 0.5), x runs −0.5..1.5 and y runs −0.25..1.25.
                    MaxX = lclPt1.GetX();
                    MaxY = lclPt1.GetY();

                    lclPt1 = new PlanePoint().FromScreenPoint(0, height);
                    MinX = lclPt1.GetX();
                    MinY = lclPt1.GetY();

                    xDif = MaxX - MinX;
                    yDif = MaxY - MinY;

                    // Because xDif is now scale·width and yDif is scale·height, this gives the
                    // same scale. The origin can move by half a pixel when the width or height is
                    // odd, because of the integer centre.
                    scale = RequestHandler.MaxOf(xDif / width, yDif / height);

                    originVect = new PlanePoint(0.5 * (MaxX + MinX), 0.5 * (MaxY + MinY));

                    centr_pnt = new Point(width / 2, height / 2);

                    // The progress form is always created and disposed on the normal path, but
                    // shown only when dsply_pgrs is true.
                    form = new ProgressForm();

                    form.progressBar.Value = 0;
                    form.messageText.Text = fp.Name;

                    if (dsply_pgrs)
                    {
                        form.Show();
                    }

                    CurrentSegment = new PatternSegment();
                    for (i1 = 0; i1 < Segments.Count; i1++)
                    {
                        // update progress bar
                        if (dsply_pgrs)
                        {
                            // Integer percent of segments started: index 3 of 4 shows 75.
                            form.progressBar.Value = (i1 * 100) / Segments.Count;
                        }

                        CurrentSegment = Segments[i1];
                        pen_O.Color = cr_o;
                        // A width of 0 makes GDI+ draw one-pixel lines; this also resets the thick
                        // pen left by the previous element's highlight.
                        pen_O.Width = 0F;

                        // d_space is twice the period, so periodStep is always 0.5. ptA to ptB
                        // spans 2·period, so a step of 0.5 in the interpolation parameter is
                        // exactly one period along the line.
                        d_space = CurrentSegment.GetPeriod() * 2;

                        periodStep = CurrentSegment.GetPeriod() / d_space;

                        // move along normal vector until line is outside image bounds
                        ptO = new PlanePoint(CurrentSegment.GetOriginU(), CurrentSegment.GetOriginV());
                        // Interpolating from ptA (k 0) to ptB (k 1) puts the element origin at k
                        // 0.5. ClipSegmentToBounds reports lw_o and lw_w on that same scale.
                        ptA = ptO + CurrentSegment.PeriodVector;
                        ptB = ptO - CurrentSegment.PeriodVector;
                        // Each pass draws the line through ptO if it crosses the image, then steps
                        // one ShiftVector to the next parallel line. The first line that misses
                        // the image ends this direction.
                        while (ClipSegmentToBounds(ptA, ptB, out lclPt1, out lclPt2, out lw_o, out lw_w))
                        {
                            // displayed as solid lines
                            if (CurrentSegment.GetSegmentLength() < 0.0)
                            {
                                // A solid line is drawn as just its clipped chord.
                                gr.DrawLine(pen_O, lclPt1.ToScreenPoint(), lclPt2.ToScreenPoint());
                            }
                            else
                            {
                                // Snaps the clipped range outward onto dash starts, which sit at
                                // 0.5 + n·0.5. For lw_o −3.2 and lw_w 4.1: floor(−7.4) = −8 gives
                                // −3.5, and ceil(7.2) = 8 gives 4.5. Dashes are then drawn from
                                // −3.5 to 4.5, and the bitmap clips any that reach past the edge.
                                double lw_s = 0.5 + FloorValue((lw_o - 0.5) / periodStep) * periodStep - extraPeriods * periodStep;
                                double lw_e = 0.5 + CeilingValue((lw_w - 0.5) / periodStep) * periodStep + extraPeriods * periodStep;

                                // display dashes
                                for (double lw_t = lw_s; lw_t <= lw_e; lw_t = lw_t + periodStep)
                                {
                                    // ptB1 is the dash start at parameter lw_t, and ptA1 is that
                                    // start moved the dash length along the grid angle.
                                    ptB1 = new PlanePoint(lw_t, ptA, ptB);
                                    ptA1 = ptB1.PointAtAngle(CurrentSegment.GetSegmentLength(), CurrentSegment.GetAngle());

                                    gr.DrawLine(pen_O, ptB1.ToScreenPoint(), ptA1.ToScreenPoint());
                                }
                            }

                            // Steps to the next parallel line. ShiftVector includes the along-line
                            // shift, so dash starts stagger from line to line.
                            ptO = ptO + CurrentSegment.ShiftVector;
                            ptA = ptO + CurrentSegment.PeriodVector;
                            ptB = ptO - CurrentSegment.PeriodVector;
                        }

                        // move the other way along normal vector until line is outside image bounds
                        ptO = new PlanePoint(CurrentSegment.GetOriginU(), CurrentSegment.GetOriginV());
                        // Starts one step back so the origin line, already drawn by the first
                        // loop, is not drawn twice.
                        ptO = ptO - CurrentSegment.ShiftVector;

                        ptA = ptO + CurrentSegment.PeriodVector;
                        ptB = ptO - CurrentSegment.PeriodVector;
                        while (ClipSegmentToBounds(ptA, ptB, out lclPt1, out lclPt2, out lw_o, out lw_w))
                        {
                            // displayed as solid lines
                            if (CurrentSegment.GetSegmentLength() < 0.0)
                            {
                                gr.DrawLine(pen_O, lclPt1.ToScreenPoint(), lclPt2.ToScreenPoint());
                            }
                            else
                            {
                                double lw_s = 0.5 + FloorValue((lw_o - 0.5) / periodStep) * periodStep - extraPeriods * periodStep;
                                double lw_e = 0.5 + CeilingValue((lw_w - 0.5) / periodStep) * periodStep + extraPeriods * periodStep;

                                // display dashes
                                for (double lw_t = lw_s; lw_t <= lw_e; lw_t = lw_t + periodStep)
                                {
                                    ptB1 = new PlanePoint(lw_t, ptA, ptB);
                                    ptA1 = ptB1.PointAtAngle(CurrentSegment.GetSegmentLength(), CurrentSegment.GetAngle());

                                    gr.DrawLine(pen_O, ptB1.ToScreenPoint(), ptA1.ToScreenPoint());
                                }
                            }

                            ptO = ptO - CurrentSegment.ShiftVector;
                            ptA = ptO + CurrentSegment.PeriodVector;
                            ptB = ptO - CurrentSegment.PeriodVector;
                        }

                        // draw elements separately
                        if (showelem || pref_elem >= 0)
                        {
                            // Overlays each element's own dash, or its solid chord, at its origin
                            // with a 3-pixel pen. When pref_elem ≥ 0 but showelem is false, every
                            // element is still overlaid, with only index pref_elem in green on a
                            // white background.
                            ptO = new PlanePoint(CurrentSegment.GetOriginU(), CurrentSegment.GetOriginV());

                            ptA = ptO + CurrentSegment.PeriodVector;
                            ptB = ptO - CurrentSegment.PeriodVector;
                            // The overlay is drawn only when the element's origin line crosses the
                            // image.
                            if (ClipSegmentToBounds(ptA, ptB, out lclPt1, out lclPt2, out lw_o, out lw_w))
                            {
                                if (cr_back == Color.White)
                                {
                                    if (i1 == pref_elem)
                                    {
                                        // mark our preferred element with Green
                                        pen_O.Color = Color.Green;
                                    }
                                    else
                                    {
                                        pen_O.Color = Color.Red;
                                    }
                                }
                                else
                                {
                                    pen_O.Color = Color.Yellow;
                                }

                                pen_O.Width = 3;

                                // displayed as solid lines
                                if (CurrentSegment.GetSegmentLength() < 0.0)
                                {
                                    gr.DrawLine(pen_O, lclPt1.ToScreenPoint(), lclPt2.ToScreenPoint());
                                }
                                else
                                {
                                    // Only the single dash at the element origin is highlighted,
                                    // not its repeats.
                                    ptA1 = ptO.PointAtAngle(CurrentSegment.GetSegmentLength(), CurrentSegment.GetAngle());
                                    gr.DrawLine(pen_O, ptO.ToScreenPoint(), ptA1.ToScreenPoint());
                                }
                            }
                        }
                    }

                    // Revit's internal length unit is the foot: 12 converts it to inches, and the
                    // factor 25.4 below converts those to millimetres when displayas is set.
                    gridUnits = 12.0;

                    if (displayas)
                    {
                        gridUnits = gridUnits * 25.4;
                    }

                    // determine grid interval
                    order = Log10Floor(xDif * gridUnits);
                    // xDif is now the image width in model units, and the grid step is the largest
                    // power of ten of display units below that width. Example: xDif 2 ft at 12
                    // units per foot is 24, order 1, step 10 units = 0.8333 ft, label 10.00.
                    gridStep = RequestHandler.Power(10.0, order) / gridUnits;
                    gridLabel = gridStep * gridUnits;

                    // create summary text
                    msg = fp.Name + "\t" + fp.Target.ToString() + "\t" + fp.GridCount + "\t" + gridLabel.ToString("#0.00");

                    // Summary fields are tab-separated: name, target, grid count, then the grid
                    // label with its unit text, and below that dl_fct / 4.
                    if (displayas)
                    {
                        msg = msg + " 1/32\"";
                    }
                    else
                    {
                        msg = msg + " in";
                    }

                    msg = msg + " \u2593\u2593 " + (dl_fct / 4.0).ToString("#0.00") + "\"";

                    // Set only on this path; the message-image paths leave the caller's summary
                    // unchanged.
                    summary = msg;

                    // The element view adds a dashed blue marker and axes through model (0,0) and
                    // dotted grid lines every gridStep out to the image limits.
                    if (showelem)
                    {
                        pen_O.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                        pen_O.Color = Color.Blue;
                        pen_O.Width = 0F;

                        // mark center
                        DrawMarker(gr, new PlanePoint(0, 0), Color.Blue, 36);

                        // mark axes
                        lclPt2 = new PlanePoint(0, MinY);
                        // Both axes pass through model zero and span the current limits; they fall
                        // outside the image when zero is outside them.
                        lclPt1 = new PlanePoint(0, MaxY);
                        gr.DrawLine(pen_O, lclPt2.ToScreenPoint(), lclPt1.ToScreenPoint());

                        lclPt2 = new PlanePoint(MinX, 0);
                        lclPt1 = new PlanePoint(MaxX, 0);
                        gr.DrawLine(pen_O, lclPt2.ToScreenPoint(), lclPt1.ToScreenPoint());

                        // mark grids
                        pen_O.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
                        pen_O.Color = Color.Blue;

                        // Grid lines start one step from zero and move outward on each side until
                        // they pass the limits; the zero line itself is the axis drawn above.
                        xMid = gridStep;
                        while (xMid < MaxX)
                        {
                            gr.DrawLine(pen_O, new PlanePoint(xMid, MinY).ToScreenPoint(), new PlanePoint(xMid, MaxY).ToScreenPoint());
                            xMid = xMid + gridStep;
                        }

                        xMid = -gridStep;
                        while (xMid > MinX)
                        {
                            gr.DrawLine(pen_O, new PlanePoint(xMid, MinY).ToScreenPoint(), new PlanePoint(xMid, MaxY).ToScreenPoint());
                            xMid = xMid - gridStep;
                        }

                        yMid = gridStep;
                        while (yMid < MaxY)
                        {
                            gr.DrawLine(pen_O, new PlanePoint(MinX, yMid).ToScreenPoint(), new PlanePoint(MaxX, yMid).ToScreenPoint());
                            yMid = yMid + gridStep;
                        }

                        yMid = -gridStep;
                        while (yMid > MinY)
                        {
                            gr.DrawLine(pen_O, new PlanePoint(MinX, yMid).ToScreenPoint(), new PlanePoint(MaxX, yMid).ToScreenPoint());
                            yMid = yMid - gridStep;
                        }

                        // return to initial condition
                        pen_O.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                    }

                    // The pen is released on the normal path only; the catch below releases just
                    // the form.
                    pen_O.Dispose();

                    if (dsply_pgrs)
                    {
                        form.Close();
                    }
                    form.Dispose();
                }
                gr.Dispose();
            }
            catch (Exception e)
            {
                // The exception message becomes the summary, and the partly drawn bitmap is still
                // returned below.
                summary = e.Message;
                form?.Dispose();
            }

            return result;
        }

        // clip the line through p1 and p2 to the display limits
        internal static bool ClipSegmentToBounds(PlanePoint p1, PlanePoint p2, out PlanePoint pt1, out PlanePoint pt2, out double lwr, out double upr)
        {
            // initialize limiting points
            lwr = 0.0;
            // Defaults returned when the line misses the box: parameters 0 and 1 and points at
            // (0,0). Callers use the outputs only when the result is true.
            upr = 1.0;
            pt1 = new PlanePoint();
            pt2 = new PlanePoint();

            // flag that line is crossing the test rectangle
            bool result = false;

            // vertices for intersection
            int IS = 0;
            // IT collects up to four parameters t where the infinite line p1 + t(p2 − p1) meets a
            // side of the box, with p1 at t 0 and p2 at t 1. IS counts them.
            double[] IT = new double[4];

            double dx = p2.GetX() - p1.GetX();
            double dy = p2.GetY() - p1.GetY();

            // check for intersection with minimum limit (MinX)
            if (AbsoluteValue(dx) > 0.0000001)
            {
                // Hit with the side x = MinX, kept only when the y there lies within MinY..MaxY.
                // The |dx| test skips lines that are nearly parallel to the vertical sides.
                double t = (MinX - p1.GetX()) / dx;
                double y = p1.GetY() + t * dy;

                if (y >= MinY && y <= MaxY)
                {
                    // coordinates are in range
                    IT[IS++] = t;
                }
            }

            // check for intersection with maximum limit (MaxX)
            if (AbsoluteValue(dx) > 0.0000001)
            {
                // Same test for the side x = MaxX.
                double t = (MaxX - p1.GetX()) / dx;
                double y = p1.GetY() + t * dy;

                if (y >= MinY && y <= MaxY)
                {
                    IT[IS++] = t;
                }
            }

            // check for intersection with minimum limit (MinY)
            if (AbsoluteValue(dy) > 0.0000001)
            {
                // Hit with the side y = MinY, kept only when the x there lies within MinX..MaxX;
                // nearly horizontal lines are skipped.
                double t = (MinY - p1.GetY()) / dy;
                double x = p1.GetX() + t * dx;

                if (x >= MinX && x <= MaxX)
                {
                    IT[IS++] = t;
                }
            }

            // check for intersection with maximum limit (MaxY)
            if (AbsoluteValue(dy) > 0.0000001)
            {
                // Same test for the side y = MaxY.
                double t = (MaxY - p1.GetY()) / dy;
                double x = p1.GetX() + t * dx;

                if (x >= MinX && x <= MaxX)
                {
                    IT[IS++] = t;
                }
            }

            // Two or more hits mean the line crosses the box, and the smallest and largest t bound
            // the visible chord. A line through a corner can record the same t twice and still
            // counts. Example: box −1..1 with p1 (−2,0) and p2 (2,0) gives t 0.25 and 0.75 and the
            // points (−1,0) and (1,0).
            if (IS >= 2)
            {
                // Sorts only the filled entries; the unused slots keep their zeros and are not
                // read.
                Array.Sort(IT, 0, IS);
                lwr = IT[0];
                upr = IT[IS - 1];

                pt1.SetX(p1.GetX() + lwr * dx);
                pt1.SetY(p1.GetY() + lwr * dy);

                pt2.SetX(p1.GetX() + upr * dx);
                pt2.SetY(p1.GetY() + upr * dy);

                result = true;
            }

            return result;
        }

        /// <summary>
        /// Shared request holder; Execute reads and consumes its state through TakeState.
        /// </summary>
        internal ItemStateHolder GetPendingRequest() { return pendingRequest; }

        // name of this external event handler
        public string GetName() { return "HatchKITRequester"; }

        void CreateOrUpdatePattern()
        {
            // Looks for an element with the pattern's target and name. If there is none, a new
            // element is created in one transaction. If one exists, its pattern is overwritten in
            // a separate transaction, so a create or copy request with an existing name replaces
            // that element's definition.
            FillPatternElement FPE = FillPatternElement.GetFillPatternElementByName(App.CurrentDocument, MainForm.pattern.Target, MainForm.pattern.Name);
            if (FPE == null)
            {
                // create our transaction
                using (Transaction transaction = new Transaction(App.CurrentDocument))
                {
                    transaction.SetName("Create a FillPattern " + MainForm.pattern.Name);

                    transaction.Start();

                    FPE = FillPatternElement.Create(App.CurrentDocument, MainForm.pattern);

                    transaction.Commit();
                }
                return;
            }

            // create our transaction
            using (Transaction transaction = new Transaction(App.CurrentDocument))
            {
                transaction.SetName("Modify fillpattern for duplicate item " + MainForm.pattern.Name);

                transaction.Start();

                FPE.SetFillPattern(MainForm.pattern);

                transaction.Commit();
            }
        }

        // implement ExternalEventHandler
        public void Execute(UIApplication app)
        {
            // The try/finally ensures that RefreshUi runs even when a handler throws; the
            // exception itself still propagates to Revit.
            try
            {
                // determine which request we will handle
                ItemState kind = GetPendingRequest().TakeState();
                // Several request kinds open the same import form, with the kind cast to int as
                // its mode.
                switch (kind)
                {
                    case ItemState.None:
                        // Returning here skips ReloadPatternList, but the finally block still
                        // re-enables the window.
                        return;

                    case ItemState.ModifyPattern:
                        // Modify, create and copy requests all go through the same
                        // lookup-then-create-or-overwrite path.
                        CreateOrUpdatePattern();
                        break;

                    case ItemState.CreatePattern:
                        CreateOrUpdatePattern();
                        break;

                    case ItemState.CopyPattern:
                        CreateOrUpdatePattern();
                        break;

                    case ItemState.AskDeleteSelected:
                        // Asks for confirmation first; the DeleteSelected request below deletes
                        // without asking.
                        ConfirmDeleteSelectedPatterns();
                        break;

                    case ItemState.EditInHatchKit:
                        // edit the pattern in Hatch Kit
                        FillPatternImportForm editInHatchKitForm = new FillPatternImportForm((int)ItemState.EditInHatchKit);
                        // ShowDialog is modal, so the table reload after the switch waits until
                        // the form closes.
                        editInHatchKitForm.ShowDialog();
                        break;

                    case ItemState.RunHatchKit:
                        // open Hatch Kit, import what it leaves
                        FillPatternImportForm browseForm = new FillPatternImportForm((int)ItemState.RunHatchKit);
                        browseForm.ShowDialog();
                        break;

                    case ItemState.DeleteSelected:
                        DeleteSelectedPatterns();
                        break;

                    case ItemState.DeleteUnused:
                        DeleteUnusedPatterns();
                        break;

                    case ItemState.Import:
                        FillPatternImportForm importForm = new FillPatternImportForm((int)ItemState.Import);
                        importForm.ShowDialog();
                        break;

                    case ItemState.Export:
                        // export the selected patterns to a .pat file
                        FillPatternImportForm exportForm = new FillPatternImportForm((int)ItemState.Export);
                        exportForm.ShowDialog();
                        break;

                    case ItemState.OpenSchemes:
                        // open Hatch Kit with its schemes, import what it leaves
                        FillPatternImportForm schemesForm = new FillPatternImportForm((int)ItemState.OpenSchemes);
                        schemesForm.ShowDialog();
                        break;

                    case ItemState.PatternFromLines:
                        // make a pattern from the selected lines in Hatch Kit
                        FillPatternImportForm fromLinesForm = new FillPatternImportForm((int)ItemState.PatternFromLines);
                        fromLinesForm.ShowDialog();
                        break;

                    case ItemState.EditFromLines:
                        FillPatternImportForm fromLinesEditForm = new FillPatternImportForm((int)ItemState.EditFromLines);
                        fromLinesEditForm.ShowDialog();
                        break;

                    case ItemState.Download:
                        FillPatternImportForm downloadForm = new FillPatternImportForm((int)ItemState.Download);
                        downloadForm.ShowDialog();
                        break;

                    case ItemState.Reload:
                        // scroll to selected item
                        App.PreviewWindow.patternGrid.Sort(App.PreviewWindow.patternGrid.Columns["Name"], ListSortDirection.Ascending);
                        SelectedRowIndex = 0;

                        foreach (DataGridViewRow row in App.PreviewWindow.patternGrid.Rows)
                        {
                            // check whether name and target match
                            if (row.Cells["Name"].Value.ToString().Equals(App.ReselectPatternName) &&
                                row.Cells["Target"].Value.ToString().Equals(App.ReselectPatternTarget))
                            {
                                // located our item
                                SelectedRowIndex = row.Index;
                                // Stops at the first match, so a duplicate name and target pair
                                // resolves to the upper row.
                                break;
                            }
                        }
                        break;

                    case ItemState.ChangeOrientation:
                        // change the host orientation of the edited item
                        SetPatternOrientation();
                        break;

                    case ItemState.ChangeTarget:
                        // map to another target
                        SetPatternTarget();
                        break;

                    case ItemState.Rename:
                        // change the name of the edited item
                        SetPatternName();
                        break;

                    case ItemState.Refresh:
                        // Refresh does no work of its own; its effect is the ReloadPatternList
                        // call that follows the switch.
                        break;
                }

                // refresh data grid
                ReloadPatternList();
            }
            finally
            {
                // re-enable the window so that it can accept an event
                RefreshUi();
            }
        }

        // perform actions on our form to ensure that it can accept an event
        internal void RefreshUi()
        {
            // The preview window can be absent, in which case there is nothing to re-enable.
            if (App.PreviewWindow != null)
            {
                App.PreviewWindow.EnableControls();
            }
        }

        // change FillPattern's host orientation
        void SetPatternOrientation()
        {
            // Looks the element up by the name and target it had when editing began, because the
            // edited value may be replacing one of them. Nothing happens if no element matches.
            FillPatternElement FPE = FillPatternElement.GetFillPatternElementByName(App.CurrentDocument, MainForm.editStartTarget, MainForm.editStartName);
            if (FPE != null)
            {
                // get fill pattern
                FillPattern fp = FPE.GetFillPattern();

                // create our transaction
                using (Transaction transaction = new Transaction(App.CurrentDocument, "Set re-orientation for "))
                {
                    transaction.Start();

                    // The updated pattern is written back with SetFillPattern inside the open
                    // transaction.
                    fp.HostOrientation = MainForm.TextToOrientation(MainForm.editedValue);
                    FPE.SetFillPattern(fp);

                    transaction.Commit();
                }
            }
        }

        // change FillPattern's name
        void SetPatternName()
        {
            FillPatternElement FPE = FillPatternElement.GetFillPatternElementByName(App.CurrentDocument, MainForm.editStartTarget, MainForm.editStartName);
            if (FPE != null)
            {
                FillPattern fp = FPE.GetFillPattern();

                // create our transaction
                using (Transaction transaction = new Transaction(App.CurrentDocument, "Set syn for "))
                {
                    transaction.Start();

                    // Renames by writing the edited text into the pattern's name and writing the
                    // pattern back to the same element.
                    fp.Name = MainForm.editedValue;
                    FPE.SetFillPattern(fp);

                    transaction.Commit();
                }
            }
        }

        // change FillPattern's target class
        void SetPatternTarget()
        {
            FillPatternElement FPE = FillPatternElement.GetFillPatternElementByName(App.CurrentDocument, MainForm.editStartTarget, MainForm.editStartName);
            if (FPE != null)
            {
                // get fill pattern
                FillPattern fp = FPE.GetFillPattern();

                // create our transaction
                using (Transaction transaction = new Transaction(App.CurrentDocument, "Re-map pattern"))
                {
                    transaction.Start();

                    // Maps the edited text to a target and writes the pattern back, which moves it
                    // to the other target class.
                    fp.Target = MainForm.TextToTarget(MainForm.editedValue);
                    FPE.SetFillPattern(fp);

                    transaction.Commit();
                }
            }
        }

        // list where a FillPattern is used by FilledRegionTypes and Materials
        internal static string DescribeUsage(string Name, FillPatternTarget target, int max_check, bool log_text)
        {
            // An empty result means either that no element matched or that nothing uses the
            // pattern.
            string result = string.Empty;

            // find it
            FillPatternElement FPE = FillPatternElement.GetFillPatternElementByName(App.CurrentDocument, target, Name);

            // bad input
            if (FPE == null)
            {
                return string.Empty;
            }

            // log_text true refreshes both caches from the document; false reuses the lists left
            // by an earlier call.
            if (log_text)
            {
                // get filled region types
                FilledRegionTypes = CollectElements<FilledRegionType>();
            }

            // determine element id for FillPattern element
            ElementId id_fil = FPE.Id;

            // assume not in use
            int count = 0;

            foreach (FilledRegionType frt in FilledRegionTypes)
            {
                // determine whether our fill pattern has been used by FilledRegions
                if (id_fil == frt.FillPatternId)
                {
                    // One count is shared by region types and materials. With max_check 5, entries
                    // 1 to 4 are named, the 5th adds "etc. ...", later ones are only counted, and
                    // the total is appended at the end.
                    count++;

                    // log locations where used
                    if (count == 1)
                    {
                        result = "Filled Region Type = " + frt.Name;
                    }
                    else if (count < max_check)
                    {
                        result = result + System.Environment.NewLine + "Filled Region Type = " + frt.Name;
                    }
                    else if (count == max_check)
                    {
                        result = result + System.Environment.NewLine + "etc. ...";
                    }
                }
            }

            if (log_text)
            {
                // get materials
                Materials = CollectElements<Material>();
            }

            // loop through materials to see if we have a fill pattern
            foreach (Material material in Materials)
            {
                // cut pattern
                ElementId id_cut = material.CutPatternId;
                // A match on the cut pattern counts once.
                if (id_fil == id_cut)
                {
                    count++;

                    if (count == 1)
                    {
                        result = "Material = " + material.Name;
                    }
                    else if (count < max_check)
                    {
                        result = result + System.Environment.NewLine + "Material = " + material.Name;
                    }
                    else if (count == max_check)
                    {
                        result = result + System.Environment.NewLine + "etc. ...";
                    }
                }

                // surface pattern
                id_cut = material.SurfacePatternId;
                // A match on the surface pattern counts separately, so a material that uses the
                // pattern for both adds 2.
                if (id_fil == id_cut)
                {
                    count++;

                    if (count == 1)
                    {
                        result = "Material = " + material.Name;
                    }
                    else if (count < max_check)
                    {
                        result = result + System.Environment.NewLine + "Material = " + material.Name;
                    }
                    else if (count == max_check)
                    {
                        result = result + System.Environment.NewLine + "etc. ...";
                    }
                }
            }

            // add a final total
            if (count >= max_check)
            {
                // The total is appended whenever the listing was cut short, so "(7 Total)" can
                // follow only four names when max_check is 5.
                result = result + " (" + count.ToString() + " Total)";
            }

            return result;
        }

        // delete a hatch
        internal static void RemovePattern(string nm, FillPatternTarget tgt, bool logit)
        {
            FillPatternElement FPE = FillPatternElement.GetFillPatternElementByName(App.CurrentDocument, tgt, nm);

            // bad input
            if (FPE == null)
            {
                return;
            }

            // get fill pattern
            FillPattern fp = FPE.GetFillPattern();

            // get used locations to see if we can delete
            string used = DescribeUsage(nm, tgt, 30, true);

            // Deletes only when DescribeUsage finds no user; this refreshes both caches on every
            // call. No transaction is opened here, so the caller must have one running.
            if (used == string.Empty)
            {
                // special case - built-in solid fill
                if (fp.IsSolidFill)
                {
                    if (logit)
                    {
                        // The solid fill pattern is kept even when unused; the dialog appears only
                        // when logit is true.
                        TaskDialog.Show("Solid Reserved Hatch", "Revit Reserves a <Solid> item for solid fills (built-in for Revit). Deletion causes deleting all Autodesk dependencies.");
                    }
                    return;
                }

                DeleteElement(App.CurrentDocument, FPE);
                return;
            }

            if (logit)
            {
                // A pattern in use is left in place, with the usage list shown only when logit is
                // true.
                TaskDialog.Show("Hatch In Use", "Pattern : " + nm + " is in use" + System.Environment.NewLine + used);
            }
        }

        // generic element deletion by element instance
        internal static void DeleteElement(Autodesk.Revit.DB.Document elemDoc, Autodesk.Revit.DB.Element elem)
        {
            ElementId ID = elem.Id;
            // Document.Delete returns the ids of every element removed, dependents included, and
            // an empty result is turned into an exception. Inside the delete loops that exception
            // leaves the transaction uncommitted, and a disposed uncommitted Revit transaction
            // rolls back.
            ICollection<ElementId> idsDeleted = elemDoc.Delete(ID);
            if (idsDeleted.Count == 0)
            {
                throw new Exception("Error attempting to delete element");
            }
        }

        // confirm and delete highlighted hatches
        void ConfirmDeleteSelectedPatterns()
        {
            // Number of selected grid rows; with none, no dialog is shown and nothing is deleted.
            int semaphore = App.PreviewWindow.patternGrid.SelectedRows.Count;
            if (semaphore > 0)
            {
                // create warning message
                string warningMsg;

                // The wording is singular for one row and plural otherwise; each row's name and
                // target are then listed.
                if (semaphore == 1)
                {
                    warningMsg = "an item : ";
                }
                else
                {
                    warningMsg = "items : ";
                }

                warningMsg = "Are you sure you want to delete " + warningMsg + System.Environment.NewLine + System.Environment.NewLine;

                foreach (DataGridViewRow row in App.PreviewWindow.patternGrid.SelectedRows)
                {
                    warningMsg = warningMsg + "Hatch = " + row.Cells["Name"].Value.ToString();
                    warningMsg = warningMsg + " Target = " + row.Cells["Target"].Value.ToString() + System.Environment.NewLine;
                }

                // confirm the choice
                TaskDialogResult proceed = TaskDialog.Show("Delete Confirm", warningMsg, TaskDialogCommonButtons.Ok | TaskDialogCommonButtons.Cancel);

                // Only an Ok answer deletes; Cancel or closing the dialog leaves everything
                // unchanged.
                if (proceed == TaskDialogResult.Ok)
                {
                    DeleteSelectedPatterns();
                }
            }
        }

        // deletion of selected rows
        static internal void DeleteSelectedPatterns()
        {
            // create our transaction
            using (Transaction transaction = new Transaction(App.CurrentDocument, "Delete selected fill patterns"))
            {
                // One transaction covers every selected row, and each pattern in use reports
                // itself in its own dialog.
                transaction.Start();

                // process the selected rows
                foreach (DataGridViewRow row in App.PreviewWindow.patternGrid.SelectedRows)
                {
                    string name = row.Cells["Name"].Value.ToString();
                    string targetText = row.Cells["Target"].Value.ToString();
                    RemovePattern(name, MainForm.TextToTarget(targetText), true);
                }

                transaction.Commit();
            }
        }

        // delete all unused hatches
        void DeleteUnusedPatterns()
        {
            // The && short-circuit shows the confirmation only when the grid has rows.
            if (App.PreviewWindow.patternGrid.RowCount > 0 &&
                TaskDialog.Show("Delete Confirm", "Are you sure to delete all fill patterns that are not in use?", TaskDialogCommonButtons.Ok | TaskDialogCommonButtons.Cancel) == TaskDialogResult.Ok)
            {
                // create our transaction
                using (Transaction transaction = new Transaction(App.CurrentDocument, "Delete all unused fill patterns"))
                {
                    transaction.Start();

                    // process all rows
                    foreach (DataGridViewRow row in App.PreviewWindow.patternGrid.Rows)
                    {
                        // Every listed row is tried, and RemovePattern skips patterns in use and
                        // the solid fill without messages.
                        string name = row.Cells["Name"].Value.ToString();
                        string targetText = row.Cells["Target"].Value.ToString();

                        // delete without messages
                        RemovePattern(name, MainForm.TextToTarget(targetText), false);
                    }

                    transaction.Commit();
                }
            }
        }

        // collect all elements of a class
        static internal List<T> CollectElements<T>()
        {
            // ElementClassFilter matches elements of exactly class T, so the Cast to T below holds
            // for every element it returns.
            ElementClassFilter filter = new ElementClassFilter(typeof(T));

            return (new FilteredElementCollector(App.CurrentDocument).WherePasses(filter))
                .Cast<T>()
                .ToList();
        }

        // add a fill pattern to the table and its preview to the image list
        internal static void AddPatternRow(FillPattern fp)
        {
            // This must run before DescribeUsage below, so Count is 1 only for the first row of a
            // reload, and that row alone refreshes the usage caches.
            LoadedPatterns.Add(fp);

            string summary = string.Empty;
            // Renders a 100×75 thumbnail at zoom 1 with a 5000-element budget on white and no
            // progress form. It also refills Segments, which the Lines column reads below, and the
            // images are added in row order, so image i belongs to row i.
            App.PreviewWindow.patternImages.Images.Add(RenderPatternImage(fp, 100, 75, 1.0, 5000, false, App.UseMetric, Color.White, ref summary, false));

            DataRow row = PatternTable.NewRow();
            row["Index"] = PatternCounter++;
            row["Name"] = fp.Name;
            row["Target"] = fp.Target.ToString();

            // Only the three listed orientations are written, so any other value leaves the cell
            // empty.
            if (fp.HostOrientation == FillPatternHostOrientation.ToHost)
            {
                row["Orientation"] = "ToHost";
            }
            else if (fp.HostOrientation == FillPatternHostOrientation.ToView)
            {
                row["Orientation"] = "ToView";
            }
            else if (fp.HostOrientation == FillPatternHostOrientation.AsText)
            {
                row["Orientation"] = "AsText";
            }

            row["Lines"] = Segments.Count;
            row["Grids"] = fp.GridCount;
            // Lists up to four users per row; the caches are refreshed only when this is the first
            // pattern of the reload.
            row["Used By"] = DescribeUsage(fp.Name, fp.Target, 5, LoadedPatterns.Count == 1);
            row["Id"] = PatternCounter.ToString();

            PatternTable.Rows.Add(row);
            // Marks the new row as unchanged, so the table does not report it as a pending edit.
            PatternTable.AcceptChanges();
        }

        // enable or disable editing of a grid cell
        internal static void SetCellEditable(DataGridViewCell cell, bool editable)
        {
            // An editable cell returns to its column's default colours; a read-only one is greyed
            // out.
            cell.ReadOnly = !editable;

            if (editable)
            {
                cell.Style.BackColor = cell.OwningColumn.DefaultCellStyle.BackColor;
                cell.Style.ForeColor = cell.OwningColumn.DefaultCellStyle.ForeColor;
                return;
            }

            cell.Style.BackColor = Color.LightGray;
            cell.Style.ForeColor = Color.DarkGray;
        }

        // fill the grid with the fill patterns of the document
        static internal void ReloadPatternList()
        {
            // Rebuilds the table from scratch. Column order sets the display order, and Index is
            // hidden later by ResizeGridToFit.
            PatternTable = new DataTable();

            // set columns in order of priority when sorted
            PatternTable.Columns.Add("Index", typeof(int));
            PatternTable.Columns.Add("Name");
            PatternTable.Columns.Add("Target");
            PatternTable.Columns.Add("Orientation");
            PatternTable.Columns.Add("Lines", typeof(int));
            PatternTable.Columns.Add("Grids", typeof(int));
            PatternTable.Columns.Add("Used By", typeof(string));
            PatternTable.Columns.Add("Id");

            PatternTable.AcceptChanges();

            // FillPatterns in this drawing
            LoadedPatterns = new List<FillPattern>();

            // The grid is bound before the rows are added, and the image list is cleared so image
            // positions restart at 0 together with the rows.
            App.PreviewWindow.patternGrid.DataSource = PatternTable;
            App.PreviewWindow.patternImages.Images.Clear();

            PatternCounter = 0;

            List<FillPatternElement> sort;

            // filter FillPatterns by Name
            if (App.FilterByName)
            {
                // Keeps only elements whose name passes the name filter and orders them by name
                // before adding the rows.
                sort = new FilteredElementCollector(App.CurrentDocument).OfClass(typeof(FillPatternElement)).OfType<FillPatternElement>()
                    .Where(fpev => fpev.Name.Like(App.NameFilter))
                    .OrderBy(fpe => fpe.Name).ToList();

                for (int i1 = 0; i1 < sort.Count; i1++)
                {
                    AddPatternRow(sort[i1].GetFillPattern());
                }
            }
            else
            {
                // all FillPatternElements sorted by Name
                sort = new FilteredElementCollector(App.CurrentDocument)
                    .OfClass(typeof(FillPatternElement))
                    .OfType<FillPatternElement>().OrderBy(fpev => fpev.Name).ToList();

                // Without the filter, every fill pattern element is added in name order.
                for (int i1 = 0; i1 < sort.Count; i1++)
                {
                    AddPatternRow(sort[i1].GetFillPattern());
                }
            }

            // autosize list box
            ResizeGridToFit();

            // restore customization by user to sort field
            if (App.PreviewWindow.patternGrid.SortOrder == SortOrder.Descending)
            {
                // Keeps a descending sort the user chose; any other state sorts ascending. The
                // grid then scrolls to SelectedRowIndex and clears the default selection.
                App.PreviewWindow.patternGrid.Sort(App.PreviewWindow.patternGrid.Columns["Name"], ListSortDirection.Descending);
            }
            else
            {
                App.PreviewWindow.patternGrid.Sort(App.PreviewWindow.patternGrid.Columns["Name"], ListSortDirection.Ascending);
            }

            // jump to selected object
            App.PreviewWindow.patternGrid.FirstDisplayedScrollingRowIndex = SelectedRowIndex;

            // remove initial highlights
            App.PreviewWindow.patternGrid.ClearSelection();
        }

        // names of the fill patterns in the document
        static internal List<string> GetPatternNames()
        {
            // Names come in the collector's order, with no sorting.
            List<string> result = new List<string>();

            // look at all hatches in the document
            List<FillPatternElement> collect = CollectElements<FillPatternElement>();

            for (int i1 = 0; i1 < collect.Count; i1++)
            {
                FillPattern fp = collect[i1].GetFillPattern();

                // Comparison by upper-case text, so the excluded name is skipped whatever its
                // letter case.
                if (fp.Name.ToUpper() != "NOT REPEATING PATTERN")
                {
                    result.Add(fp.Name);
                }
            }

            return result;
        }

        // size the grid and the window to the visible columns
        static internal void ResizeGridToFit()
        {
            // force grid to recalculate by changing its height
            App.PreviewWindow.patternGrid.Height = App.PreviewWindow.patternGrid.Height + 1;
            // Changing the height up and back again makes the grid lay out again before the column
            // widths are read.
            App.PreviewWindow.patternGrid.Height = App.PreviewWindow.patternGrid.Height - 1;

            // get total width needed to display
            int totalWidth = 0;

            // hide the index column
            App.PreviewWindow.patternGrid.Columns["Index"].Visible = false;

            // compute width of displayed columns
            foreach (DataGridViewColumn col in App.PreviewWindow.patternGrid.Columns)
            {
                // Only visible columns count toward the width, so the hidden Index column adds
                // nothing.
                if (col.Visible)
                {
                    totalWidth = totalWidth + col.Width;
                }
            }

            // add widths
            App.PreviewWindow.patternGrid.Width = totalWidth;
            // The window is the grid width plus the side panel, and the splitter puts the panel
            // boundary right at the grid's edge.
            App.PreviewWindow.Width = totalWidth + App.PreviewWindow.sidePanel.Width;

            // specify width of left portion
            App.PreviewWindow.splitContainer.SplitterDistance = totalWidth;
        }
        #endregion
    }
}
