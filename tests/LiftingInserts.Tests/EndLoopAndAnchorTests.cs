/*
 * Runs the plug-in on a 6000-long, 3000-high wall and checks two things. One is the end loops
 * placed at the start, with a transverse offset and the rotate weight factor. The other is how the
 * anchor's offset type picks its first point and turns its second. The second anchor case reuses
 * the inserted plug-in through PluginHost.Modify with a new attribute set.
 */
using System.Collections.Generic;
using System.Linq;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Model;
using Xunit;

namespace LiftingInserts.Tests
{
    /// <summary>End loops at the start, and the anchor's offset types.</summary>
    public class EndLoopAndAnchorTests : PluginTestBase
    {
        private static Beam AddWall() { return AddBeam(new Point(0, 0, 0), new Point(6000, 0, 0), "3000*200", "C30/37", "1"); }

        [Fact]
        public void EndLoopsAtTheStartFlipTheTransverseOffsetAndZeroTheLiftingAngle()
        {
            RunPlugin(AddWall(), "iWallLoopDimensionType 1", "eWallLiftingPartPosition 2", "dWallLoopDistanceFromCenterOfGravity 1000",
                "dWallEndLiftingLoopTransverseOffset 30", "eWallEndLiftingLoopComponenType 1", "dRotateWeightFactor 0.8");

            List<Component> endLoops = Components("LiftingLoopRoundBar").Where(l => StringAttribute(l, "LI_SUB_COMPONENT").StartsWith("END")).ToList();
            Assert.Equal(new[] { 0.0, 30, 1000 }, Rounded(InputPoints(endLoops[0])[0]));
            Assert.Equal(new[] { 0.0, 30, -1000 }, Rounded(InputPoints(endLoops[1])[0]));
            // End loops are lifted straight, so both carry a lifting angle of 0.
            Assert.Equal(new[] { 0.0, 0 }, endLoops.Select(l => DoubleAttribute(l, "AngleOfLifting")));
            // The rotate weight factor scales a half share: 0.8 × 50 = 40 per loop.
            Assert.Equal(new[] { 40.0, 40 }, endLoops.Select(l => DoubleAttribute(l, "PercentOfElemWeight")));
        }

        [Fact]
        public void AnchorOffsetTypesTakeTheCentreOfGravityOrTheCentreLineAndTurnTheSecondPoint()
        {
            Beam wall = AddWall();
            Assembly castUnit = wall.GetAssembly();
            // The extra 400*200 beam at z 1700 raises the cast unit's centre of gravity. With
            // section areas 600000 and 80000, 80000 × 1700 / 680000 = 200, which is the z that
            // offset type 0 gives the first point.
            castUnit.Add(AddBeam(new Point(0, 0, 1700), new Point(6000, 0, 1700), "400*200", "C30/37", "1"));
            castUnit.Modify();
            RunPlugin(wall, "eVerticalLiftingType 3", "iLiftingAnchorOffsetType 0");
            List<Point> points = InputPoints(Components("Anchor").Single());
            Assert.Equal(new[] { 6000.0, 0, 200, 6000, -100, 200 }, Rounded(points[0]).Concat(Rounded(points[1])));

            ModifyWith("iLiftingAnchorOffsetType 3");
            points = InputPoints(Components("Anchor").Single());
            // Offset type 3 drops the first point to the wall's centre line at z 0 and turns the
            // second point from −Y to +Z.
            Assert.Equal(new[] { 6000.0, 0, 0, 6000, 0, 100 }, Rounded(points[0]).Concat(Rounded(points[1])));
        }

        private void ModifyWith(string change)
        {
            Component plugin = All<Component>().Single(c => c.Name == "LiftingInserts");
            // Fill resets every field that the new set leaves out to its blank default. The set
            // therefore repeats eVerticalLiftingType 3, so that only the offset type changes
            // between the two runs.
            Tekla.Structures.Plugins.PluginHost.Modify(plugin, AttributeSet("second", "eVerticalLiftingType 3", change));
        }
    }
}
