/*
 * Static helpers for a Tekla Structures model: they rotate, scale and measure vectors, insert
 * marker beams, fittings and auxiliary beams, look up rebar diameters in the catalog, and move
 * points between transformation planes. Most methods wrap their work in a catch-all try, so a
 * failure shows up as a false return, a default value or an untouched ref argument rather than an
 * exception. Methods that create or change objects act on the model at once through Insert or
 * Modify. The class keeps no state of its own, so its methods can be called in any order.
 */
using System;

using Tekla.Structures.Catalogs;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Model;
using Point = Tekla.Structures.Geometry3d.Point;
using Line = Tekla.Structures.Geometry3d.Line;

namespace Common
{
    public class CommonFunctions
    {
        /// <summary>
        /// Usage strings compared with RebarItem.Usage when GetRebarActualDiameter scans the
        /// catalog; MapUsageToUsageString chooses between them.
        /// </summary>
        private const string STRING_REBAR_STIRRUP = "tie/stirrup";
        private const string STRING_REBAR_MAIN_BAR = "main";
        /// <summary>
        /// Length of each marker beam and of the direction-based auxiliary beam;
        /// GetVerticalLineSegment also uses it as a starting Y component before rescaling.
        /// </summary>
        private const double LENGHT_1_METER = 1000d;
        /// <summary>
        /// Report property names that GetCenterOfGravity reads, one per axis.
        /// </summary>
        private const string GET_REPORT_PROPERTY_COG_X = "COG_X";
        private const string GET_REPORT_PROPERTY_COG_Y = "COG_Y";
        private const string GET_REPORT_PROPERTY_COG_Z = "COG_Z";

        public enum YesNoEnum
        {
            /// <summary>
            /// Yes is 0 and No is 1, so an integer value of 0 maps to Yes.
            /// </summary>
            Yes = 0,
            No = 1,
        }

        /// <summary>
        /// Any other integer cast into this enum maps to an empty usage string in
        /// MapUsageToUsageString.
        /// </summary>
        public enum eRebarUsages
        {
            STIRRUP = 0,
            MAIN_BAR = 1,
        }

        public CommonFunctions()
        {
        }

        /// <summary>
        /// Rotates the vector in place within the XZ plane, leaving Y alone, and returns false only
        /// if something throws, such as a null vector. Example: (1, 0, 0) turned by π/2 gives X =
        /// 0·1 − 1·0 = 0 and Z = 1·1 + 0·0 = 1, so about (0, 0, 1).
        /// </summary>
        public static bool RotateVectorAroundYAxis(ref Vector Vector, double AngleInRadians)
        {
            bool bResult = true;

            try
            {
                double dNewX = 0d;
                double dNewZ = 0d;

                dNewX = Math.Cos(AngleInRadians) * Vector.X - Math.Sin(AngleInRadians) * Vector.Z;
                dNewZ = Math.Sin(AngleInRadians) * Vector.X + Math.Cos(AngleInRadians) * Vector.Z;

                // Both results are computed before either is written back, because dNewZ needs the
                // original X; assigning X first would feed the rotated value into Z.
                Vector.X = dNewX;
                Vector.Z = dNewZ;
            }
            catch
            {
                bResult = false;
            }
            return bResult;
        }

        /// <summary>
        /// Multiplies by π/180, so 180 gives π and 90 gives about 1.5708.
        /// </summary>
        public static double Convert2Radians(double dAngleInDegree)
        {
            double dAngleInRadians = 0d;

            try
            {
                dAngleInRadians = dAngleInDegree * Math.PI / 180d;
            }
            catch
            {
            }
            return dAngleInRadians;
        }

        /// <summary>
        /// Rescales both fitting axes so that the largest absolute component of each equals
        /// iMaxFittingSize, keeping direction and signs, then saves the fitting. A false return
        /// means something threw and the fitting was not changed.
        /// </summary>
        public static bool MakeFittingsSmaller(Fitting oFitting, int iMaxFittingSize)
        {
            bool bResult = true;

            try
            {
                Fitting oSmallerFitting = new Fitting();
                oSmallerFitting.Plane = new Plane();
                oSmallerFitting.Plane.AxisX = new Vector(oFitting.Plane.AxisX);
                oSmallerFitting.Plane.AxisY = new Vector(oFitting.Plane.AxisY);
                oSmallerFitting.Plane.Origin = new Point(oFitting.Plane.Origin);

                // Example: AxisX (200, −50, 0) with a maximum of 100 gives a biggest component of
                // 200 and a scale of 0.5, so (100, −25, 0). A zero axis gives a division by zero,
                // which for doubles yields an infinite scale rather than an exception.
                double dBiggestComponentX = FindBiggestComponent(oSmallerFitting.Plane.AxisX);
                double dScaleX = iMaxFittingSize / dBiggestComponentX;
                double dBiggestComponentY = FindBiggestComponent(oSmallerFitting.Plane.AxisY);
                double dScaleY = iMaxFittingSize / dBiggestComponentY;

                oSmallerFitting.Plane.AxisX.X *= dScaleX;
                oSmallerFitting.Plane.AxisX.Y *= dScaleX;
                oSmallerFitting.Plane.AxisX.Z *= dScaleX;

                oSmallerFitting.Plane.AxisY.X *= dScaleY;
                oSmallerFitting.Plane.AxisY.Y *= dScaleY;
                oSmallerFitting.Plane.AxisY.Z *= dScaleY;

                // The scaled copy replaces the fitting's plane and Modify writes the change to the
                // model.
                oFitting.Plane = oSmallerFitting.Plane;
                oFitting.Modify();
            }
            catch
            {
                bResult = false;
            }
            return bResult;
        }

        /// <summary>
        /// Returns the largest absolute value among X, Y and Z.
        /// </summary>
        private static double FindBiggestComponent(Vector vector)
        {
            // Starting at double.MinValue lets the first comparison succeed for any finite
            // component; for (3, −7, 2) the result is 7.
            double dBiggest = double.MinValue;

            try
            {
                if (Math.Abs(vector.X) > dBiggest)
                {
                    dBiggest = Math.Abs(vector.X);
                }
                if (Math.Abs(vector.Y) > dBiggest)
                {
                    dBiggest = Math.Abs(vector.Y);
                }
                if (Math.Abs(vector.Z) > dBiggest)
                {
                    dBiggest = Math.Abs(vector.Z);
                }
            }
            catch
            {
            }
            return dBiggest;
        }

        /// <summary>
        /// Inserts three beams from the origin, each LENGHT_1_METER long, along X, Y and Z. Each
        /// gets its own class (2, 3, 4) and round profile (D10, D20, D30), with depth and plane
        /// centred on the axis line.
        /// </summary>
        public static void CreateCoordinatesWithBeams(Model oModel)
        {
            Point oStartPoint = new Point(0d, 0d, 0d);
            Point oEndPoint = new Point(LENGHT_1_METER, 0d, 0d);
            Beam oBeamX = new Beam();
            oBeamX.StartPoint = oStartPoint;
            oBeamX.EndPoint = oEndPoint;
            oBeamX.Class = "2";
            oBeamX.Profile.ProfileString = "D10";
            oBeamX.Position.Depth = Position.DepthEnum.MIDDLE;
            oBeamX.Position.Plane = Position.PlaneEnum.MIDDLE;
            oBeamX.Insert();

            oStartPoint = new Point(0d, 0d, 0d);
            oEndPoint = new Point(0d, LENGHT_1_METER, 0d);
            Beam oBeamY = new Beam();
            oBeamY.StartPoint = oStartPoint;
            oBeamY.EndPoint = oEndPoint;
            oBeamY.Class = "3";
            oBeamY.Profile.ProfileString = "D20";
            oBeamY.Position.Depth = Position.DepthEnum.MIDDLE;
            oBeamY.Position.Plane = Position.PlaneEnum.MIDDLE;
            oBeamY.Insert();

            oStartPoint = new Point(0d, 0d, 0d);
            oEndPoint = new Point(0d, 0d, LENGHT_1_METER);
            Beam oBeamZ = new Beam();
            oBeamZ.StartPoint = oStartPoint;
            oBeamZ.EndPoint = oEndPoint;
            oBeamZ.Class = "4";
            oBeamZ.Profile.ProfileString = "D30";
            oBeamZ.Position.Depth = Position.DepthEnum.MIDDLE;
            oBeamZ.Position.Plane = Position.PlaneEnum.MIDDLE;
            oBeamZ.Insert();
        }

        /// <summary>
        /// Same three axis beams as the overload above, with each beam also given sName as its
        /// name.
        /// </summary>
        internal static void CreateCoordinatesWithBeams(Model m_oModel, string sName)
        {
            Point oStartPoint = new Point(0d, 0d, 0d);
            Point oEndPoint = new Point(LENGHT_1_METER, 0d, 0d);
            Beam oBeamX = new Beam();
            oBeamX.StartPoint = oStartPoint;
            oBeamX.EndPoint = oEndPoint;
            oBeamX.Name = sName;
            oBeamX.Class = "2";
            oBeamX.Profile.ProfileString = "D10";
            oBeamX.Position.Depth = Position.DepthEnum.MIDDLE;
            oBeamX.Position.Plane = Position.PlaneEnum.MIDDLE;
            oBeamX.Insert();

            oStartPoint = new Point(0d, 0d, 0d);
            oEndPoint = new Point(0d, LENGHT_1_METER, 0d);
            Beam oBeamY = new Beam();
            oBeamY.StartPoint = oStartPoint;
            oBeamY.EndPoint = oEndPoint;
            oBeamY.Name = sName;
            oBeamY.Class = "3";
            oBeamY.Profile.ProfileString = "D20";
            oBeamY.Position.Depth = Position.DepthEnum.MIDDLE;
            oBeamY.Position.Plane = Position.PlaneEnum.MIDDLE;
            oBeamY.Insert();

            oStartPoint = new Point(0d, 0d, 0d);
            oEndPoint = new Point(0d, 0d, LENGHT_1_METER);
            Beam oBeamZ = new Beam();
            oBeamZ.StartPoint = oStartPoint;
            oBeamZ.EndPoint = oEndPoint;
            oBeamZ.Name = sName;
            oBeamZ.Class = "4";
            oBeamZ.Profile.ProfileString = "D30";
            oBeamZ.Position.Depth = Position.DepthEnum.MIDDLE;
            oBeamZ.Position.Plane = Position.PlaneEnum.MIDDLE;
            oBeamZ.Insert();
        }

        /// <summary>
        /// Inserts a fitting with the given axes and origin attached to oFather; returns false if
        /// construction or Insert throws.
        /// </summary>
        public static bool CreateVisualFitting(Vector oVectorX, Vector oVectorY, Point oOrigin, ModelObject oFather)
        {
            bool bResult = true;

            try
            {
                Fitting oFitting = new Fitting();
                oFitting.Plane = new Plane();
                oFitting.Plane.AxisX = oVectorX;
                oFitting.Plane.AxisY = oVectorY;
                oFitting.Plane.Origin = oOrigin;
                oFitting.Father = oFather;
                oFitting.Insert();
            }
            catch
            {
                bResult = false;
            }
            return bResult;
        }

        /// <summary>
        /// Inserts a D50 beam between the two points with undefined steel material and the given
        /// class, centred in depth; returns false if anything throws.
        /// </summary>
        public static bool CreateAuxiliarBeam(Point oBeamStartPoint, Point oBeamEndPoint, string sBeamClass)
        {
            bool bResult = true;

            try
            {
                Beam oBeam = new Beam(oBeamStartPoint, oBeamEndPoint);
                oBeam.Profile.ProfileString = "D50";
                oBeam.Position.Depth = Position.DepthEnum.MIDDLE;
                oBeam.Material.MaterialString = "Steel_Undefined";
                oBeam.Class = sBeamClass;
                oBeam.Insert();
            }
            catch
            {
                bResult = false;
            }
            return bResult;
        }

        /// <summary>
        /// Like the point-to-point overload, but the beam runs LENGHT_1_METER from the start point
        /// along oDirection.
        /// </summary>
        public static bool CreateAuxiliarBeam(Point oBeamStartPoint, Vector oDirection, string sBeamClass)
        {
            bool bResult = true;

            try
            {
                // Normalizing a copy leaves the caller's vector unchanged. Example: direction (0,
                // 0, 5) becomes (0, 0, 1000), so the end point is the start point plus 1000 in Z.
                Vector oNormalizedDirection = new Vector(oDirection);
                oNormalizedDirection.Normalize(LENGHT_1_METER);

                Beam oBeam = new Beam(oBeamStartPoint, oBeamStartPoint + oNormalizedDirection);
                oBeam.Profile.ProfileString = "D50";
                oBeam.Position.Depth = Position.DepthEnum.MIDDLE;
                oBeam.Material.MaterialString = "Steel_Undefined";
                oBeam.Class = sBeamClass;
                oBeam.Insert();
            }
            catch
            {
                bResult = false;
            }
            return bResult;
        }

        /// <summary>
        /// Returns an empty string for any value other than STIRRUP or MAIN_BAR.
        /// </summary>
        private static string MapUsageToUsageString(eRebarUsages eUsage)
        {
            string sUsage = "";

            if (eUsage == eRebarUsages.STIRRUP)
            {
                sUsage = STRING_REBAR_STIRRUP;
            }
            else if (eUsage == eRebarUsages.MAIN_BAR)
            {
                sUsage = STRING_REBAR_MAIN_BAR;
            }
            return sUsage;
        }

        /// <summary>
        /// Scans the whole rebar catalog in order and returns the ActualDiameter of the first item
        /// whose grade, size and usage all match exactly; returns 0 if none match. Unlike most
        /// helpers here, catalog exceptions are not caught.
        /// </summary>
        public static double GetRebarActualDiameter(string sGrade, string sSize, eRebarUsages eUsage)
        {
            double dActualDiameter = 0d;
            string sUsage = MapUsageToUsageString(eUsage);

            CatalogHandler oCatalogHandler = new CatalogHandler();
            RebarItemEnumerator oRebarItems = oCatalogHandler.GetRebarItems();

            while (oRebarItems.MoveNext())
            {
                RebarItem oRebarItem = oRebarItems.Current;

                // String comparison is ordinal and case-sensitive, so the grade and size must
                // match the catalog spelling exactly.
                if (oRebarItem.Grade == sGrade && oRebarItem.Size == sSize && oRebarItem.Usage == sUsage)
                {
                    dActualDiameter = oRebarItem.ActualDiameter;
                    break;
                }
            }
            return dActualDiameter;
        }

        /// <summary>
        /// Convert.ToString formats with the current culture, so 1.5 may come back as "1,5".
        /// </summary>
        internal static string ConvertDoubleToString(double dDouble)
        {
            string sResult = string.Empty;

            try
            {
                sResult = Convert.ToString(dDouble);
            }
            catch
            {
            }
            return sResult;
        }

        internal static string ConvertIntToString(int iInteger)
        {
            string sResult = string.Empty;

            try
            {
                sResult = Convert.ToString(iInteger);
            }
            catch
            {
            }
            return sResult;
        }

        /// <summary>
        /// Maps a point given in oFromWorkPlane's local coordinates into oToWorkPlane's local
        /// coordinates by going through global coordinates.
        /// </summary>
        internal static void ConvertFromTo(ref Point oPointToBeConverted, Model oModel, TransformationPlane oFromWorkPlane, TransformationPlane oToWorkPlane)
        {
            try
            {
                oPointToBeConverted = oFromWorkPlane.TransformationMatrixToGlobal.Transform(oPointToBeConverted);
                // If this second transform throws, the ref point has already been replaced by its
                // global coordinates.
                oPointToBeConverted = oToWorkPlane.TransformationMatrixToLocal.Transform(oPointToBeConverted);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Builds a transformation plane from the coordinate system by making it current and
        /// reading it back, then restores the work plane that was current before. If setting it
        /// fails, the ref argument keeps its previous value.
        /// </summary>
        internal static void GetTransformationPlaneFromCoordinateSystem(ref TransformationPlane oHorizontalLoopCustomComponentInsertionTransformationPlane, Model oModel, CoordinateSystem oHorizontalLoopCustomComponentInsertionCSys)
        {
            TransformationPlane oOriginalTransformationPlane = oModel.GetWorkPlaneHandler().GetCurrentTransformationPlane();

            try
            {
                oModel.GetWorkPlaneHandler().SetCurrentTransformationPlane(new TransformationPlane(oHorizontalLoopCustomComponentInsertionCSys));
                oHorizontalLoopCustomComponentInsertionTransformationPlane = oModel.GetWorkPlaneHandler().GetCurrentTransformationPlane();
            }
            catch
            {
            }
            // Kept outside the try so the original work plane is restored even after a failure.
            oModel.GetWorkPlaneHandler().SetCurrentTransformationPlane(oOriginalTransformationPlane);
        }

        /// <summary>
        /// Length is the distance from the origin to the vector's tip, for example 5 for (3, 4, 0);
        /// returns 0 if the call throws.
        /// </summary>
        public static double GetVectorLenght(Vector oVector)
        {
            double dLength = 0d;

            try
            {
                dLength = Distance.PointToPoint(new Point(0d, 0d, 0d), oVector);
            }
            catch
            {
            }
            return dLength;
        }

        /// <summary>
        /// Reads the part's COG report properties and converts them into the current work plane. If
        /// anything throws, the ref point keeps whatever value it had before.
        /// </summary>
        public static void GetCenterOfGravity(Part oPart, ref Point oCenterOfGravity)
        {
            try
            {
                Model oModel = new Model();
                double dCogX = 0d;
                double dCogY = 0d;
                double dCogZ = 0d;

                oPart.GetReportProperty(GET_REPORT_PROPERTY_COG_X, ref dCogX);
                oPart.GetReportProperty(GET_REPORT_PROPERTY_COG_Y, ref dCogY);
                oPart.GetReportProperty(GET_REPORT_PROPERTY_COG_Z, ref dCogZ);

                oCenterOfGravity = new Point(dCogX, dCogY, dCogZ);
                // The report values are treated as global coordinates, and the current plane's
                // ToLocal matrix turns them into local ones.
                oCenterOfGravity = oModel.GetWorkPlaneHandler().GetCurrentTransformationPlane().TransformationMatrixToLocal.Transform(oCenterOfGravity);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Builds a line through the origin in the vector's direction; on failure oLine is left
        /// unchanged.
        /// </summary>
        public static void CreateLineOutOfVector(Vector oVector, ref Line oLine)
        {
            try
            {
                oLine = new Line(new Point(0d, 0d, 0d), new Point(oVector.X, oVector.Y, oVector.Z));
            }
            catch
            {
            }
        }

        /// <summary>
        /// Makes a segment along the local Y axis centred on point, reaching 10000 above and 10000
        /// below it, so 20000 long in total.
        /// </summary>
        public static void GetVerticalLineSegmentAtGivenPositionInPluginCoordinateSystem(ref LineSegment verticalLineSegment, Point point)
        {
            try
            {
                Vector oVerticalVector = new Vector(0d, LENGHT_1_METER, 0d);
                // Rescales (0, 1000, 0) to (0, 10000, 0), the half-length added to Point1 and
                // subtracted from Point2.
                oVerticalVector.Normalize(10000d);

                // Each end starts from its own copy of point, so moving one end does not move the
                // other or the caller's point.
                verticalLineSegment = new LineSegment(new Point(point), new Point(point));
                verticalLineSegment.Point1 += oVerticalVector;
                verticalLineSegment.Point2 -= oVerticalVector;
            }
            catch
            {
            }
        }
    }
}
