/*
 * Runs jobs 9 to 13 directly against the library, without inserting the plug-in. The jobs are the
 * lifting hole capacity check and the listing of attribute files over several folders. They also
 * cover axis, auxiliary and fitting creation, the rebar catalogue lookup, and vector, line and
 * coordinate-system helpers. File tests write into the Folder that ModelTestBase supplies, and
 * model tests read results back through All.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Common;
using LiftingInserts_BL_Namespace;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Model;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace LiftingInserts.Tests
{
    /// <summary>Jobs 9 to 13: the library calls that need no plug-in.</summary>
    public class LibraryTests : ModelTestBase
    {
        [Fact]
        public void CapacityCheckOfA3600KgCastUnitFailsAt70AndPassesAt80()
        {
            // Builds fresh data for one hole size. The data must report itself initialized and
            // Initialize must accept it before RunCapacityCheck is given the weight 3600.
            Func<eLiftingHoleSizes, bool> check = size =>
            {
                LiftingHoleCapacityCheckData data = new LiftingHoleCapacityCheckData();
                data.oGeometry.LiftingHoleDiameter = (int)size;
                data.oMaterial.iLiftingPartMaterial = (int)eLiftingPartMaterials.S355J2;
                data.oMaterial.iLiftingHolePipeMaterial = (int)eLiftingHolePipeMaterials.PLASTIC_3_MM;
                LiftingHoleCapacityCheck capacityCheck = new LiftingHoleCapacityCheck();
                Assert.True(data.IsInitialized() && capacityCheck.Initialize(data));
                return capacityCheck.RunCapacityCheck(3600);
            };

            Assert.False(check(eLiftingHoleSizes.DIAMETER_70));
            Assert.True(check(eLiftingHoleSizes.DIAMETER_80));
        }

        [Fact]
        public void AttributeFilesAreListedOverTwoFolders()
        {
            string first = Directory.CreateDirectory(Path.Combine(Folder, "first")).FullName;
            string second = Directory.CreateDirectory(Path.Combine(Folder, "second")).FullName;
            // b is written before a, and c.other has a different extension.
            File.WriteAllText(Path.Combine(first, "b.LiftingInserts"), "");
            File.WriteAllText(Path.Combine(first, "a.LiftingInserts"), "");
            File.WriteAllText(Path.Combine(first, "c.other"), "");
            File.WriteAllText(Path.Combine(second, "d.LiftingInserts"), "");

            List<string> names = TeklaReplacementFunctions.GetMultiDirectoryFileList(new List<string> { first, second }, "LiftingInserts");

            // Names come back without their extension, sorted within a folder and limited to the
            // given extension; the first folder's names come before the second's.
            Assert.Equal(new[] { "a", "b", "d" }, names);
        }

        [Fact]
        public void AMissingFolderIsSkippedAndANameInTwoFoldersListedOnceFromTheFirst()
        {
            string first = Directory.CreateDirectory(Path.Combine(Folder, "first")).FullName;
            string second = Directory.CreateDirectory(Path.Combine(Folder, "second")).FullName;
            File.WriteAllText(Path.Combine(first, "b.LiftingInserts"), "");
            File.WriteAllText(Path.Combine(second, "a.LiftingInserts"), "");
            File.WriteAllText(Path.Combine(second, "b.LiftingInserts"), "");

            List<string> names = TeklaReplacementFunctions.GetMultiDirectoryFileList(new List<string> { Path.Combine(Folder, "missing"), first, second }, "LiftingInserts");

            // The missing folder is skipped and folder order is kept, so b from the first folder
            // comes before a from the second. The second folder's b is not added again.
            Assert.Equal(new[] { "b", "a" }, names);
        }

        [Fact]
        public void AxisAndAuxiliaryBeamsAreInsertedAndAFittingMadeSmaller()
        {
            CommonFunctions.CreateCoordinatesWithBeams(new Model(), "AXIS");
            // The direction vector (0, 0, 5) still gives an end point at z 1000.
            Assert.True(CommonFunctions.CreateAuxiliarBeam(new Point(0, 0, 0), new Vector(0, 0, 5), "7"));
            Beam father = AddBeam(new Point(0, 0, 0), new Point(3000, 0, 0), "500*300", "Concrete_Undefined", "1");
            Assert.True(CommonFunctions.CreateVisualFitting(new Vector(0, 2000, 500), new Vector(0, 0, 4000), new Point(100, 0, 0), father));

            List<Beam> beams = All<Beam>().ToList();
            // Three AXIS beams are created, with classes 2, 3 and 4.
            Assert.Equal(new[] { "2", "3", "4" }, beams.Where(b => b.Name == "AXIS").Select(b => b.Class));
            Beam auxiliary = beams.Single(b => b.Class == "7");
            Assert.Equal(1000, auxiliary.EndPoint.Z, 6);
            Assert.Equal("D50", auxiliary.Profile.ProfileString);

            Fitting fitting = All<Fitting>().Single();
            Assert.True(CommonFunctions.MakeFittingsSmaller(fitting, 100));
            Fitting stored = All<Fitting>().Single();
            // Reading the fitting back shows the change was stored. The X axis (0, 2000, 500) is
            // scaled by 1/20 to (0, 100, 25), so it keeps its direction.
            Assert.Equal(new[] { 0.0, 100, 25 }, new[] { stored.Plane.AxisX.X, stored.Plane.AxisX.Y, stored.Plane.AxisX.Z });
            // The Y axis (0, 0, 4000) is scaled by 1/40 to 100.
            Assert.Equal(100, stored.Plane.AxisY.Z, 6);
        }

        [Fact]
        public void RebarActualDiameterComesFromTheCatalogue()
        {
            Assert.Equal(11.5, CommonFunctions.GetRebarActualDiameter("A500HW", "10", CommonFunctions.eRebarUsages.STIRRUP));
            Assert.Equal(29.0, CommonFunctions.GetRebarActualDiameter("A500HW", "25", CommonFunctions.eRebarUsages.MAIN_BAR));
            // Size 25 has no stirrup entry, so the lookup returns 0.
            Assert.Equal(0.0, CommonFunctions.GetRebarActualDiameter("A500HW", "25", CommonFunctions.eRebarUsages.STIRRUP));
        }

        [Fact]
        public void GeometryHelpers()
        {
            Vector vector = new Vector(1, 0, 0);
            // Turning (1, 0, 0) by 90° about Y gives (0, 0, 1).
            Assert.True(CommonFunctions.RotateVectorAroundYAxis(ref vector, CommonFunctions.Convert2Radians(90)));
            Assert.Equal(0, vector.X, 9);
            Assert.Equal(1, vector.Z, 9);
            Assert.Equal(5, CommonFunctions.GetVectorLenght(new Vector(3, 4, 0)), 9);

            Line line = null;
            CommonFunctions.CreateLineOutOfVector(new Vector(0, 2, 0), ref line);
            // The direction keeps its given length of 2.
            Assert.Equal(2, line.Direction.Y);

            LineSegment segment = null;
            CommonFunctions.GetVerticalLineSegmentAtGivenPositionInPluginCoordinateSystem(ref segment, new Point(10, 20, 30));
            // The segment reaches 10000 either way along Y from the point: 20 + 10000 = 10020 and
            // 20 − 10000 = −9980.
            Assert.Equal(new[] { 10.0, 10020, 30, 10, -9980, 30 }, new[] { segment.Point1.X, segment.Point1.Y, segment.Point1.Z, segment.Point2.X, segment.Point2.Y, segment.Point2.Z });

            Model model = new Model();
            Beam beam = AddBeam(new Point(1000, 0, 0), new Point(1000, 4000, 0), "400*200", "Concrete_Undefined", "1");
            TransformationPlane rotated = new TransformationPlane(new CoordinateSystem(new Point(1000, 0, 0), new Vector(0, 1, 0), new Vector(-1, 0, 0)));
            model.GetWorkPlaneHandler().SetCurrentTransformationPlane(rotated);
            Point cog = new Point();
            // The result is in the current plane. The global centre (1000, 2000, 0) minus the
            // origin (1000, 0, 0) is (0, 2000, 0), which gives 2000 on the X axis (0, 1, 0) and 0
            // on the Y axis (−1, 0, 0).
            CommonFunctions.GetCenterOfGravity(beam, ref cog);
            Assert.Equal(new[] { 2000.0, 0, 0 }, new[] { Math.Round(cog.X, 6), Math.Round(cog.Y, 6), Math.Round(cog.Z, 6) });

            Point point = new Point(2000, 0, 0);
            // Converting from the rotated plane to a default TransformationPlane brings the point
            // back to the global (1000, 2000, 0).
            CommonFunctions.ConvertFromTo(ref point, model, rotated, new TransformationPlane());
            Assert.Equal(new[] { 1000.0, 2000, 0 }, new[] { Math.Round(point.X, 6), Math.Round(point.Y, 6), Math.Round(point.Z, 6) });
        }
    }
}
