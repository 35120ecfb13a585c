// Stand-in for the Tekla Structures API (Tekla.Structures.Model: model objects, parts, assemblies and
// solids): plain in-memory objects with box-shaped beams, only the members that the project calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using Tekla.Structures.Geometry3d;

namespace Tekla.Structures.Model
{
    public abstract class ModelObject
    {
        private Dictionary<string, object> m_UserProperties = new Dictionary<string, object>();

        public Identifier Identifier { get; set; }

        protected ModelObject() { Identifier = new Identifier(); }

        public virtual bool Insert() { return Model.Store.Store(this, true) != 0; }

        public virtual bool Modify() { return Model.Store.Store(this, false) != 0; }

        public virtual bool Delete()
        {
            bool bExists = Model.Store.GetGlobal(Identifier.ID) != null;
            Model.Store.Delete(Identifier.ID);
            return bExists;
        }

        /// <summary>Reads the object with this ID from the model, in the current work plane.</summary>
        public virtual bool Select()
        {
            ModelObject local = Model.Store.GetLocal(Identifier.ID);
            if (local == null || !GetType().IsInstanceOfType(local))
            {
                return false;
            }
            for (Type type = local.GetType(); type != null; type = type.BaseType)
            {
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    field.SetValue(this, field.GetValue(local));
                }
            }
            return true;
        }

        public ModelObjectEnumerator GetChildren()
        {
            List<int> children;
            Model.Store.Children.TryGetValue(Identifier.ID, out children);
            return new ModelObjectEnumerator(children == null ? new List<int>() : children.ToList());
        }

        public virtual CoordinateSystem GetCoordinateSystem()
        {
            return LocalCoordinateSystem(new Point(), new Vector(1, 0, 0), new Vector(0, 1, 0));
        }

        /// <summary>
        /// Only the names that ReportProperty answers give a value in this stub. For a part these
        /// are WEIGHT, VOLUME_NET, MATERIAL_TYPE, CLASS_ATTR and COG_X, COG_Y and COG_Z; for an
        /// assembly they are WEIGHT and the three COG names. Any other name gives false, whereas
        /// Tekla Structures answers many more report properties.
        /// </summary>
        public bool GetReportProperty(string name, ref string value)
        {
            object result = ReportProperty(name);
            if (result == null) return false;
            value = Convert.ToString(result, CultureInfo.InvariantCulture);
            return true;
        }

        public bool GetReportProperty(string name, ref double value)
        {
            object result = ReportProperty(name);
            if (!(result is double || result is int)) return false;
            value = Convert.ToDouble(result);
            return true;
        }

        public bool SetUserProperty(string name, int value) { return SetUserPropertyValue(name, value); }
        public bool SetUserProperty(string name, string value) { return SetUserPropertyValue(name, value); }

        public bool GetUserProperty(string name, ref int value)
        {
            object result = UserProperty(name);
            if (!(result is int)) return false;
            value = (int)result;
            return true;
        }

        private bool SetUserPropertyValue(string name, object value)
        {
            m_UserProperties[name] = value;
            ModelObject stored = Model.Store.GetGlobal(Identifier.ID);
            if (stored != null) stored.m_UserProperties[name] = value;
            return true;
        }

        private object UserProperty(string name)
        {
            object value;
            Global().m_UserProperties.TryGetValue(name, out value);
            return value;
        }

        internal virtual object ReportProperty(string name) { return null; }

        /// <summary>The object as the model keeps it, in global coordinates; one not inserted is taken as set in the current work plane.</summary>
        internal ModelObject Global()
        {
            return Model.Store.GetGlobal(Identifier.ID) ?? CopyTransformed(Model.Store.WorkPlane.TransformationMatrixToGlobal);
        }

        internal ModelObject CopyTransformed(Matrix matrix)
        {
            ModelObject copy = (ModelObject)MemberwiseClone();
            copy.Identifier = new Identifier(Identifier.ID);
            copy.m_UserProperties = new Dictionary<string, object>(m_UserProperties);
            copy.CopyParts(matrix);
            return copy;
        }

        /// <summary>Gives the copy its own points, lists and parts, transformed with the matrix.</summary>
        protected virtual void CopyParts(Matrix matrix) { }

        /// <summary>Called on the stored copy after Insert or Modify, with what it replaced.</summary>
        internal virtual void Stored(ModelObject old) { }

        internal virtual void Deleted() { }

        /// <summary>A coordinate system given in global coordinates, handed back in the current work plane.</summary>
        internal static CoordinateSystem LocalCoordinateSystem(Point origin, Vector axisX, Vector axisY)
        {
            Matrix toLocal = Model.Store.WorkPlane.TransformationMatrixToLocal;
            return new CoordinateSystem(toLocal.Transform(origin), toLocal.TransformVector(axisX), toLocal.TransformVector(axisY));
        }
    }

    public class Profile { public string ProfileString = ""; }

    public class Material { public string MaterialString = ""; }

    public class Position
    {
        public enum DepthEnum { MIDDLE }
        public enum PlaneEnum { MIDDLE }
        public enum RotationEnum { FRONT, TOP }

        public DepthEnum Depth;
        public PlaneEnum Plane;
        public RotationEnum Rotation;
    }

    public class NumberingSeries
    {
        public string Prefix;
        public int StartNumber;

        public NumberingSeries() { }
        public NumberingSeries(string prefix, int startNumber) { Prefix = prefix; StartNumber = startNumber; }
    }

    public abstract class Part : ModelObject
    {
        /// <summary>Material name: material type and density in kg/m³.</summary>
        private static readonly Dictionary<string, Tuple<string, double>> MATERIALS = new Dictionary<string, Tuple<string, double>>
        {
            { "Concrete_Undefined", Tuple.Create("CONCRETE", 2500.0) }, { "C30/37", Tuple.Create("CONCRETE", 2500.0) },
            { "Steel_Undefined", Tuple.Create("STEEL", 7850.0) }, { "S355J2", Tuple.Create("STEEL", 7850.0) },
            { "A500HW", Tuple.Create("REBAR", 7850.0) },
            { "MUOVI", Tuple.Create("MISCELLANEOUS", 950.0) }, { "EPS", Tuple.Create("MISCELLANEOUS", 20.0) },
        };

        internal int AssemblyId;

        public string Name = "";
        public string Class = "";
        public Profile Profile = new Profile();
        public Material Material = new Material();
        public Position Position = new Position();
        public NumberingSeries PartNumber = new NumberingSeries();
        public NumberingSeries AssemblyNumber = new NumberingSeries();

        public Assembly GetAssembly()
        {
            Part stored = Model.Store.GetGlobal(Identifier.ID) as Part;
            return Model.Store.GetLocal(stored == null ? AssemblyId : stored.AssemblyId) as Assembly ?? new Assembly();
        }

        /// <summary>
        /// The solid is always the plain box built from the profile's numbers. Cuts, fittings and
        /// boolean parts don't change it, and neither does Position.Rotation, and the box gives the
        /// volume, weight and centre of gravity too. Tekla Structures applies all of these to the
        /// part's solid and to its net volume.
        /// </summary>
        public Solid GetSolid()
        {
            Point[] corners = (Global() as Part).GetGlobalCorners();
            Matrix toLocal = Model.Store.WorkPlane.TransformationMatrixToLocal;
            return new Solid(corners == null ? new Point[0] : corners.Select(toLocal.Transform).ToArray());
        }

        /// <summary>The eight corners of the part's box in global coordinates (see Solid), or null without geometry.</summary>
        internal virtual Point[] GetGlobalCorners() { return null; }

        internal double Volume()
        {
            Point[] c = GetGlobalCorners();
            return c == null ? 0 : Distance.PointToPoint(c[0], c[4]) * Distance.PointToPoint(c[0], c[2]) * Distance.PointToPoint(c[0], c[1]);
        }

        internal Point CenterOfGravity()
        {
            Point[] c = GetGlobalCorners();
            return c == null ? new Point() : new Point((c[0].X + c[7].X) / 2, (c[0].Y + c[7].Y) / 2, (c[0].Z + c[7].Z) / 2);
        }

        /// <summary>Null where the material is not in the table.</summary>
        internal double? Weight()
        {
            Tuple<string, double> material;
            return MATERIALS.TryGetValue(Material.MaterialString, out material) ? Volume() * material.Item2 * 1e-9 : (double?)null;
        }

        internal override object ReportProperty(string name)
        {
            Part part = Global() as Part;
            Tuple<string, double> material;
            MATERIALS.TryGetValue(part.Material.MaterialString, out material);
            Point cog = part.CenterOfGravity();
            switch (name)
            {
                case "WEIGHT": return part.Weight();
                case "VOLUME_NET": return part.Volume();
                case "MATERIAL_TYPE": return material == null ? null : material.Item1;
                case "CLASS_ATTR": return part.Class;
                case "COG_X": return cog.X;
                case "COG_Y": return cog.Y;
                case "COG_Z": return cog.Z;
            }
            return null;
        }

        protected override void CopyParts(Matrix matrix)
        {
            Profile = new Profile { ProfileString = Profile.ProfileString };
            Material = new Material { MaterialString = Material.MaterialString };
            Position = new Position { Depth = Position.Depth, Plane = Position.Plane, Rotation = Position.Rotation };
            PartNumber = new NumberingSeries(PartNumber.Prefix, PartNumber.StartNumber);
            AssemblyNumber = new NumberingSeries(AssemblyNumber.Prefix, AssemblyNumber.StartNumber);
        }

        /// <summary>A new part is the main part of an assembly of its own; a replaced one keeps its assembly.</summary>
        internal override void Stored(ModelObject old)
        {
            if (old != null)
            {
                AssemblyId = (old as Part).AssemblyId;
                return;
            }
            Assembly assembly = new Assembly();
            assembly.Identifier.ID = Model.Store.NewId();
            assembly.MainPartId = Identifier.ID;
            Model.Store.Objects[assembly.Identifier.ID] = assembly;
            AssemblyId = assembly.Identifier.ID;
        }

        internal override void Deleted()
        {
            Assembly assembly = Model.Store.GetGlobal(AssemblyId) as Assembly;
            if (assembly != null && assembly.MainPartId == Identifier.ID)
            {
                Model.Store.Delete(AssemblyId);
            }
        }
    }

    public class Beam : Part
    {
        public Point StartPoint = new Point();
        public Point EndPoint = new Point();

        public Beam() { }
        public Beam(Point startPoint, Point endPoint) { StartPoint = startPoint; EndPoint = endPoint; }

        protected override void CopyParts(Matrix matrix)
        {
            base.CopyParts(matrix);
            StartPoint = matrix.Transform(StartPoint);
            EndPoint = matrix.Transform(EndPoint);
        }

        /// <summary>x from start to end; y is global Z made square to x (global X where x is vertical); z = x × y.</summary>
        private void GetAxes(out Vector x, out Vector y)
        {
            x = new Vector(EndPoint - StartPoint);
            x.Normalize();
            y = new Vector(new Vector(0, 0, 1) - x * x.Z);
            if (y.GetLength() < 1e-9)
            {
                y = new Vector(new Vector(1, 0, 0) - x * x.X);
            }
            y.Normalize();
        }

        public override CoordinateSystem GetCoordinateSystem()
        {
            Beam beam = Global() as Beam;
            Vector x, y;
            beam.GetAxes(out x, out y);
            return LocalCoordinateSystem(beam.StartPoint, x, y);
        }

        /// <summary>Profile H*W: H along y, W along z; D&lt;d&gt; and PD&lt;d&gt;*&lt;t&gt;: a d × d box.</summary>
        internal override Point[] GetGlobalCorners()
        {
            MatchCollection numbers = Regex.Matches(Profile.ProfileString, @"\d+(\.\d+)?");
            if (numbers.Count == 0)
            {
                return null;
            }
            double height = double.Parse(numbers[0].Value, CultureInfo.InvariantCulture);
            double width = Profile.ProfileString.Contains("D") || numbers.Count == 1 ? height : double.Parse(numbers[1].Value, CultureInfo.InvariantCulture);
            Vector x, y;
            GetAxes(out x, out y);
            Vector z = x.Cross(y);
            double length = Distance.PointToPoint(StartPoint, EndPoint);
            Point[] corners = new Point[8];
            for (int i = 0; i < 8; i++)
            {
                corners[i] = StartPoint + x * ((i & 4) == 0 ? 0 : length) + y * ((i & 2) == 0 ? -height / 2 : height / 2) + z * ((i & 1) == 0 ? -width / 2 : width / 2);
            }
            return corners;
        }
    }

    /// <summary>
    /// This part has no geometry in this stub. GetSolid gives a solid with no corners, every
    /// intersection with it is an empty list, and its volume is zero. In Tekla Structures a
    /// polybeam follows its contour's shape.
    /// </summary>
    public class PolyBeam : Part { }

    /// <summary>
    /// As with PolyBeam, this part has no geometry in this stub, so its solid is empty and its
    /// volume is zero. In Tekla Structures a contour plate takes the shape of its contour and
    /// profile.
    /// </summary>
    public class ContourPlate : Part { }

    public class Assembly : ModelObject
    {
        internal int MainPartId;
        internal List<int> Secondaries = new List<int>();
        internal List<int> SubAssemblies = new List<int>();
        internal List<int> Components = new List<int>();

        public ModelObject GetMainPart() { return Model.Store.GetLocal((Global() as Assembly).MainPartId); }

        public ArrayList GetSecondaries() { return new ArrayList((Global() as Assembly).Secondaries.Select(Model.Store.GetLocal).ToList()); }

        public ArrayList GetSubAssemblies() { return new ArrayList((Global() as Assembly).SubAssemblies.Select(Model.Store.GetLocal).ToList()); }

        /// <summary>For the host part: the components recorded with the assembly.</summary>
        public ArrayList GetComponents() { return new ArrayList((Global() as Assembly).Components.Select(Model.Store.GetLocal).ToList()); }

        /// <summary>A part becomes a secondary, an assembly a sub-assembly, a component is recorded; at Modify.</summary>
        public bool Add(ModelObject modelObject)
        {
            List<int> list = modelObject is Assembly ? SubAssemblies : modelObject is Part ? Secondaries : modelObject is BaseComponent ? Components : null;
            int id = modelObject.Identifier.ID;
            if (list == null || id == 0 || id == Identifier.ID || id == MainPartId)
            {
                return false;
            }
            if (!list.Contains(id))
            {
                list.Add(id);
            }
            return true;
        }

        public override CoordinateSystem GetCoordinateSystem()
        {
            ModelObject mainPart = GetMainPart();
            return mainPart == null ? base.GetCoordinateSystem() : mainPart.GetCoordinateSystem();
        }

        protected override void CopyParts(Matrix matrix)
        {
            Secondaries = new List<int>(Secondaries);
            SubAssemblies = new List<int>(SubAssemblies);
            Components = new List<int>(Components);
        }

        /// <summary>A secondary leaves the assembly it was main part of alone.</summary>
        internal override void Stored(ModelObject old)
        {
            foreach (Part part in Secondaries.Select(Model.Store.GetGlobal).OfType<Part>())
            {
                Assembly former = Model.Store.GetGlobal(part.AssemblyId) as Assembly;
                part.AssemblyId = Identifier.ID;
                if (former != null && former.Identifier.ID != Identifier.ID && former.MainPartId == part.Identifier.ID)
                {
                    Model.Store.Delete(former.Identifier.ID);
                }
            }
        }

        internal void Forget(int id)
        {
            Secondaries.Remove(id);
            SubAssemblies.Remove(id);
            Components.Remove(id);
        }

        private IEnumerable<Part> AllParts()
        {
            List<Part> parts = new List<Part>();
            parts.AddRange(new[] { MainPartId }.Concat(Secondaries).Select(Model.Store.GetGlobal).OfType<Part>());
            foreach (Assembly assembly in SubAssemblies.Select(Model.Store.GetGlobal).OfType<Assembly>())
            {
                parts.AddRange(assembly.AllParts());
            }
            return parts;
        }

        /// <summary>Weight: the sum over its parts and sub-assemblies; COG: their weighted centre (global).</summary>
        internal override object ReportProperty(string name)
        {
            List<Part> parts = (Global() as Assembly).AllParts().Where(p => p.Weight() != null).ToList();
            double weight = parts.Sum(p => p.Weight().Value);
            Func<Func<Point, double>, double> cog = c => weight == 0 ? 0 : parts.Sum(p => c(p.CenterOfGravity()) * p.Weight().Value) / weight;
            switch (name)
            {
                case "WEIGHT": return weight;
                case "COG_X": return cog(p => p.X);
                case "COG_Y": return cog(p => p.Y);
                case "COG_Z": return cog(p => p.Z);
            }
            return null;
        }
    }

    /// <summary>A box-shaped solid: corner i lies at x (i &amp; 4), y (i &amp; 2), z (i &amp; 1) of the part's box.</summary>
    public class Solid
    {
        private const double EPSILON = 1e-6;
        private static readonly int[][] FACES =
        {
            new[] { 0, 1, 3, 2 }, new[] { 4, 5, 7, 6 }, new[] { 0, 1, 5, 4 }, new[] { 2, 3, 7, 6 }, new[] { 0, 2, 6, 4 }, new[] { 1, 3, 7, 5 }
        };

        private readonly Point[] m_Corners;

        internal Solid(Point[] corners) { m_Corners = corners; }

        /// <summary>The points where the segment crosses the faces, ordered from Point1 to Point2.</summary>
        public ArrayList Intersect(LineSegment segment)
        {
            List<Tuple<double, Point>> hits = new List<Tuple<double, Point>>();
            Vector direction = new Vector(segment.Point2 - segment.Point1);
            foreach (int[] face in m_Corners.Length == 0 ? new int[0][] : FACES)
            {
                Point origin = m_Corners[face[0]];
                Vector normal = new Vector(m_Corners[face[1]] - origin).Cross(new Vector(m_Corners[face[3]] - origin));
                double denominator = normal.Dot(direction);
                if (Math.Abs(denominator) < 1e-12 * normal.GetLength() * direction.GetLength())
                {
                    continue;
                }
                double t = normal.Dot(origin - segment.Point1) / denominator;
                Point hit = segment.Point1 + direction * t;
                if (t >= -1e-9 && t <= 1 + 1e-9 && InsideFace(face, hit, normal) && !hits.Any(h => Distance.PointToPoint(h.Item2, hit) < EPSILON))
                {
                    hits.Add(Tuple.Create(t, hit));
                }
            }
            return new ArrayList(hits.OrderBy(h => h.Item1).Select(h => h.Item2).ToList());
        }

        /// <summary>The section of the plane through the three points: a list of polygons (lists of points), empty where it misses.</summary>
        public ArrayList Intersect(Point point1, Point point2, Point point3)
        {
            Vector normal = new Vector(point2 - point1).Cross(new Vector(point3 - point1));
            normal.Normalize();
            List<Point> points = new List<Point>();
            for (int i = 0; i < m_Corners.Length; i++)
            {
                double di = normal.Dot(m_Corners[i] - point1);
                if (Math.Abs(di) < EPSILON) points.Add(m_Corners[i]);
                foreach (int j in new[] { i | 1, i | 2, i | 4 }.Where(j => j != i))
                {
                    double dj = normal.Dot(m_Corners[j] - point1);
                    if (Math.Abs(di) >= EPSILON && Math.Abs(dj) >= EPSILON && di * dj < 0)
                    {
                        points.Add(m_Corners[i] + new Vector(m_Corners[j] - m_Corners[i]) * (di / (di - dj)));
                    }
                }
            }
            points = points.Where((p, i) => !points.Take(i).Any(q => Distance.PointToPoint(p, q) < EPSILON)).ToList();
            ArrayList polygons = new ArrayList();
            if (points.Count >= 3)
            {
                Point centre = new Point(points.Average(p => p.X), points.Average(p => p.Y), points.Average(p => p.Z));
                Vector u = new Vector(point2 - point1);
                Vector w = normal.Cross(u);
                polygons.Add(new ArrayList(points.OrderBy(p => Math.Atan2(w.Dot(p - centre), u.Dot(p - centre))).ToList()));
            }
            return polygons;
        }

        private bool InsideFace(int[] face, Point point, Vector normal)
        {
            for (int i = 0; i < face.Length; i++)
            {
                Point from = m_Corners[face[i]];
                Vector edge = new Vector(m_Corners[face[(i + 1) % face.Length]] - from);
                if (edge.Cross(new Vector(point - from)).Dot(normal) < -EPSILON * edge.GetLength() * normal.GetLength())
                {
                    return false;
                }
            }
            return true;
        }
    }
}
