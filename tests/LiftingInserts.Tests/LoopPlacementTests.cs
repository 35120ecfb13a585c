/*
 * Checks where the two horizontal lifting loops land by running the plug-in with dimension-type
 * and offset changes and reading the first input point of each LiftingLoopRoundBar component.
 * Expected points are global coordinates on a 6000-long beam along X whose centre of gravity is at
 * x 3000, or on a 4000-high column along Z, and message lists are captured alongside.
 */
using System.Collections.Generic;
using System.Linq;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Model;
using Xunit;

namespace LiftingInserts.Tests
{
    /// <summary>Where the horizontal loops go: dimension types, defaults, offsets and lifting positions.</summary>
    public class LoopPlacementTests : PluginTestBase
    {
        private const string TOP_IN_FORM_NOT_SET = "Top in Form Face has not been set! Using top face instead.";

        private static List<double[]> LoopPoints()
        {
            // Components come ordered by ID, so entry 0 is the loop created first; points are
            // rounded to 3 decimals so exact comparisons hold.
            return Components("LiftingLoopRoundBar").Select(l => Rounded(InputPoints(l)[0])).ToList();
        }

        [Fact]
        public void DimensionFromTheStartMirrorsTheStartDistance()
        {
            // Type 1 measures from the start; the second loop mirrors it at 6000 − 1000 = 5000.
            RunPlugin(AddConcreteBeam(), "iLoopDimensionType 1", "dLoopDistanceFromStartOfElement 1000");
            Assert.Equal(new[] { 1000.0, 5000 }, LoopPoints().Select(p => p[0]));
        }

        [Fact]
        public void BlankDistancesAreCalculatedFromTheLength()
        {
            // Naming the attribute alone drops it from the file, so the distance is blank; the
            // expected 1200 and 4800 sit one fifth of 6000 in from each end.
            RunPlugin(AddConcreteBeam(), "dLoopDistanceFromCenterOfGravity");
            Assert.Equal(new[] { 1200.0, 4800 }, LoopPoints().Select(p => p[0]));

            Model.StartNew(Folder);
            // The blank start distance again gives 1200, while the end distance of 500 puts the
            // second loop at 6000 − 500 = 5500.
            RunPlugin(AddConcreteBeam(), "iLoopDimensionType 2", "dLoopDistanceFromStartOfElement", "dLoopDistanceFromEndOfElement 500");
            Assert.Equal(new[] { 1200.0, 5500 }, LoopPoints().Select(p => p[0]));
        }

        [Fact]
        public void TransverseOffsetMovesTheLoopsAcrossTheFace()
        {
            RunPlugin(AddConcreteBeam(), "dHorizontalLiftingLoopTransverseOffset 50");
            // Y moves by the offset of 50; z 250 is half of the 500 profile height, and x 1500 =
            // 3000 − 1500.
            Assert.Equal(new[] { 1500.0, 50, 250 }, LoopPoints()[0]);
        }

        [Fact]
        public void ExplicitFaceIsUsed()
        {
            RunPlugin(AddConcreteBeam(), "eLiftingPartPosition 3");
            // Face 3 puts the loop at y −150, half of the 300 width, at mid-height z 0.
            Assert.Equal(new[] { 1500.0, -150, 0 }, LoopPoints()[0]);
        }

        [Fact]
        public void ColumnUsesItsTopInFormFaceOrWarnsWhenItIsNotSet()
        {
            Beam column = AddBeam(new Point(0, 0, 0), new Point(0, 0, 4000), "400*400", "C30/37", "1");
            // FixedMainView 5 is the property whose absence triggers the warning checked below;
            // with it set, the loop lands at y 200, half the 400 width.
            column.SetUserProperty("FixedMainView", 5);
            Assert.Empty(Messages(() => RunPlugin(column)));
            Assert.Equal(new[] { 0.0, 200, 500 }, LoopPoints()[0]);

            Model.StartNew(Folder);
            column = AddBeam(new Point(0, 0, 0), new Point(0, 0, 4000), "400*400", "C30/37", "1");
            // Without that property the warning is expected exactly twice, and the loop moves to x
            // 200 instead.
            Assert.Equal(new[] { TOP_IN_FORM_NOT_SET, TOP_IN_FORM_NOT_SET }, Messages(() => RunPlugin(column)));
            Assert.Equal(new[] { 200.0, 0, 500 }, LoopPoints()[0]);
        }

        [Fact]
        public void BothLoopsOnOneHalfShowAMessage()
        {
            // Loops at x 4000 and 6000 − 500 = 5500 both lie past the midpoint at 3000.
            List<string> messages = Messages(() => RunPlugin(AddConcreteBeam(), "iLoopDimensionType 2", "dLoopDistanceFromStartOfElement 4000", "dLoopDistanceFromEndOfElement 500"));
            Assert.Single(messages, m => m.StartsWith("Both lifting parts have been inserted on the same half"));
        }
    }
}
