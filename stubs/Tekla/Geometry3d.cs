// Stand-in for the Tekla Structures API (Tekla.Structures and Tekla.Structures.Geometry3d): the host
// program isn't available here, so this is plain 3D math with only the members that the project calls.
using System;

namespace Tekla.Structures
{
    public class Identifier
    {
        public int ID;

        public Identifier() { }
        public Identifier(int id) { ID = id; }
    }
}

namespace Tekla.Structures.Geometry3d
{
    public class Point
    {
        public double X;
        public double Y;
        public double Z;

        public Point() { }
        public Point(double x, double y, double z) { X = x; Y = y; Z = z; }
        public Point(Point p) : this(p.X, p.Y, p.Z) { }

        public static Point operator +(Point a, Point b) { return new Point(a.X + b.X, a.Y + b.Y, a.Z + b.Z); }
        public static Point operator -(Point a, Point b) { return new Point(a.X - b.X, a.Y - b.Y, a.Z - b.Z); }

        public override string ToString() { return string.Format(System.Globalization.CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##})", X, Y, Z); }
    }

    public class Vector : Point
    {
        public Vector() { }
        public Vector(double x, double y, double z) : base(x, y, z) { }
        public Vector(Point p) : base(p) { }

        public static Vector operator *(Vector v, double d) { return new Vector(v.X * d, v.Y * d, v.Z * d); }

        internal double Dot(Point v) { return X * v.X + Y * v.Y + Z * v.Z; }

        internal double GetLength() { return Math.Sqrt(Dot(this)); }

        public double Normalize(double length)
        {
            double current = GetLength();
            if (current > 0) { X *= length / current; Y *= length / current; Z *= length / current; }
            return current > 0 ? length : 0;
        }

        internal double Normalize() { return Normalize(1.0); }

        public Vector Cross(Vector v) { return new Vector(Y * v.Z - Z * v.Y, Z * v.X - X * v.Z, X * v.Y - Y * v.X); }

        public double GetAngleBetween(Vector v)
        {
            double cos = Dot(v) / (GetLength() * v.GetLength());
            return Math.Acos(Math.Max(-1.0, Math.Min(1.0, cos)));
        }
    }

    public class CoordinateSystem
    {
        public Point Origin;
        public Vector AxisX;
        public Vector AxisY;

        public CoordinateSystem() : this(new Point(), new Vector(1, 0, 0), new Vector(0, 1, 0)) { }
        public CoordinateSystem(Point origin, Vector axisX, Vector axisY) { Origin = origin; AxisX = axisX; AxisY = axisY; }
    }

    /// <summary>An affine transformation: the rows are the images of the unit axes, then the translation.</summary>
    public class Matrix
    {
        private readonly double[,] m_Values = new double[4, 3];

        internal static Matrix FromAxes(Point origin, Vector x, Vector y, Vector z)
        {
            Matrix matrix = new Matrix();
            Point[] rows = { x, y, z, origin };
            for (int i = 0; i < 4; i++) { matrix.m_Values[i, 0] = rows[i].X; matrix.m_Values[i, 1] = rows[i].Y; matrix.m_Values[i, 2] = rows[i].Z; }
            return matrix;
        }

        public Point Transform(Point p)
        {
            double[] result = new double[3];
            for (int c = 0; c < 3; c++)
            {
                result[c] = p.X * m_Values[0, c] + p.Y * m_Values[1, c] + p.Z * m_Values[2, c] + m_Values[3, c];
            }
            return new Point(result[0], result[1], result[2]);
        }

        internal Vector TransformVector(Vector v) { return new Vector(Transform(v) - Transform(new Point())); }
    }

    public class Line
    {
        public Point Origin;
        public Vector Direction;

        public Line() : this(new Point(), new Point(1, 0, 0)) { }
        public Line(Point p1, Point p2) { Origin = new Point(p1); Direction = new Vector(p2 - p1); }
    }

    public class LineSegment
    {
        public Point Point1 { get; set; }
        public Point Point2 { get; set; }

        public LineSegment() : this(new Point(), new Point()) { }
        public LineSegment(Point p1, Point p2) { Point1 = p1; Point2 = p2; }
    }

    public class GeometricPlane
    {
        public Point Origin;
        public Vector Normal;

        public GeometricPlane(Point origin, Vector axisX, Vector axisY) { Origin = new Point(origin); Normal = axisX.Cross(axisY); }
    }

    public class Polygon
    {
    }

    public static class Distance
    {
        public static double PointToPoint(Point p1, Point p2) { return new Vector(p2 - p1).GetLength(); }
    }

    public static class Intersection
    {
        private const double EPSILON = 1e-9;

        /// <summary>Null for a line parallel to the plane, one lying in it included.</summary>
        public static Point LineToPlane(Line line, GeometricPlane plane)
        {
            double denominator = plane.Normal.Dot(line.Direction);
            if (Math.Abs(denominator) < EPSILON * plane.Normal.GetLength() * line.Direction.GetLength())
            {
                return null;
            }
            double t = plane.Normal.Dot(plane.Origin - line.Origin) / denominator;
            return line.Origin + line.Direction * t;
        }
    }
}
