// Stand-in for the Tekla Structures API (Tekla.Structures.Model: cuts, fittings, welds, boolean parts
// and rebar groups): kept as given, in global coordinates, with only the members that the project calls.
using System.Collections;
using System.Linq;
using Tekla.Structures.Geometry3d;

namespace Tekla.Structures.Model
{
    public class Plane
    {
        public Point Origin = new Point();
        public Vector AxisX = new Vector(1, 0, 0);
        public Vector AxisY = new Vector(0, 1, 0);

        internal Plane Transformed(Matrix matrix)
        {
            return new Plane { Origin = matrix.Transform(Origin), AxisX = matrix.TransformVector(AxisX), AxisY = matrix.TransformVector(AxisY) };
        }
    }

    /// <summary>
    /// Only the plane is kept: the father part's solid, volume, weight and centre of gravity stay
    /// as they were before the cut, and the same holds for a fitting or a boolean part. In Tekla
    /// Structures these change the father part's geometry.
    /// </summary>
    public class CutPlane : ModelObject
    {
        public ModelObject Father;
        public Plane Plane = new Plane();

        protected override void CopyParts(Matrix matrix) { Plane = Plane.Transformed(matrix); }
    }

    public class Fitting : ModelObject
    {
        public ModelObject Father;
        public Plane Plane = new Plane();

        protected override void CopyParts(Matrix matrix) { Plane = Plane.Transformed(matrix); }
    }

    public class Weld : ModelObject
    {
        public bool ShopWeld;
        public ModelObject MainObject;
        public ModelObject SecondaryObject;
    }

    /// <summary>Keeps a copy of its operative part, so the cut outlives the part.</summary>
    public class BooleanPart : ModelObject
    {
        public ModelObject Father;
        public Part OperativePart { get; private set; }

        /// <summary>A cut without a father part is not inserted.</summary>
        public override bool Insert() { return Father != null && base.Insert(); }

        public bool SetOperativePart(Part part)
        {
            OperativePart = (Part)part.CopyTransformed(new TransformationPlane().TransformationMatrixToGlobal);
            return true;
        }

        protected override void CopyParts(Matrix matrix)
        {
            OperativePart = OperativePart == null ? null : (Part)OperativePart.CopyTransformed(matrix);
        }
    }

    public class Polygon
    {
        public ArrayList Points = new ArrayList();
    }

    public class RebarHookData
    {
        public enum RebarHookShapeEnum { NO_HOOK }

        public RebarHookShapeEnum Shape;
    }

    public abstract class BaseRebarGroup : ModelObject
    {
        public enum RebarGroupSpacingTypeEnum { SPACING_TYPE_UNDEFINED, SPACING_TYPE_EXACT_SPACINGS }
        public enum ExcludeTypeEnum { EXCLUDE_TYPE_NONE }

        public ModelObject Father;
        public string Name = "";
        public int Class;
        public string Size = "";
        public string Grade = "";
        public ArrayList RadiusValues = new ArrayList();
        public ArrayList Spacings = new ArrayList();
        public RebarGroupSpacingTypeEnum SpacingType;
        public ExcludeTypeEnum ExcludeType;
        public double FromPlaneOffset;
        public NumberingSeries NumberingSeries = new NumberingSeries();
        public RebarHookData StartHook = new RebarHookData();
        public RebarHookData EndHook = new RebarHookData();
    }

    public class RebarGroup : BaseRebarGroup
    {
        public ArrayList Polygons = new ArrayList();

        /// <summary>Bars without a father part are not inserted.</summary>
        public override bool Insert() { return Father != null && base.Insert(); }

        protected override void CopyParts(Matrix matrix)
        {
            Polygons = new ArrayList(Polygons.Cast<Polygon>().Select(p => new Polygon { Points = new ArrayList(p.Points.Cast<Point>().Select(matrix.Transform).ToList()) }).ToList());
            RadiusValues = new ArrayList(RadiusValues);
            Spacings = new ArrayList(Spacings);
        }
    }
}
