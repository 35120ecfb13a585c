/*
 * Runs jobs 1 to 8 by inserting the plug-in on beams and walls through PluginTestBase. The tests
 * then read back the components, parts, cuts and bars that the run created. Placement is checked
 * through input points, and weight shares, sub-component names and sizes through component
 * attributes. Cast-unit membership is checked through assembly identifiers. The last test also
 * calls PluginHost.Modify on the inserted plug-in to check which children survive a second run.
 */
using System.Collections.Generic;
using System.Linq;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Model;
using Tekla.Structures.Plugins;
using Xunit;

namespace LiftingInserts.Tests
{
    /// <summary>Jobs 1 to 8, each through the plug-in as the host runs it.</summary>
    public class JobTests : PluginTestBase
    {
        private static int IntAttribute(Component component, string name)
        {
            // Starts at int.MinValue, the value PluginBase uses for a blank int field, so an
            // attribute that is not read back shows as that value rather than as 0.
            int value = int.MinValue;
            component.GetAttribute(name, ref value);
            return value;
        }

        private static List<int> Ids(System.Collections.ArrayList modelObjects)
        {
            // The ArrayList holds plain objects. Each is cast to ModelObject so that the
            // identifiers can be compared as ints.
            return modelObjects.Cast<ModelObject>().Select(o => o.Identifier.ID).ToList();
        }

        [Fact]
        public void HorizontalLoopsSitOnTheTopFaceWithTheirShareOfTheWeight()
        {
            Beam beam = AddConcreteBeam();
            Assert.Empty(Messages(() => RunPlugin(beam)));

            List<Component> loops = Components("LiftingLoopRoundBar");
            Assert.Equal(2, loops.Count);
            // The loops at x 1500 and 4500 lie 1500 to each side of the centre of gravity at x
            // 3000, which the centre-of-gravity job shows for this beam.
            Assert.Equal(new[] { 1500.0, 0, 250 }, Rounded(InputPoints(loops[0])[0]));
            Assert.Equal(new[] { 4500.0, 0, 250 }, Rounded(InputPoints(loops[1])[0]));
            // Equal distances from the centre of gravity give equal shares of 50 and 50.
            Assert.Equal(new[] { 50.0, 50 }, loops.Select(l => DoubleAttribute(l, "PercentOfElemWeight")));
            Assert.Equal(new[] { "LEFT_HORIZONTAL_LOOP", "RIGHT_HORIZONTAL_LOOP" }, loops.Select(l => StringAttribute(l, "LI_SUB_COMPONENT")));
            Assert.Equal(45, IntAttribute(loops[0], "AngleOfLifting"));
        }

        [Fact]
        public void LoopsAt2000And3000FromTheCentreOfGravityCarry60And40Percent()
        {
            Beam beam = AddBeam(new Point(0, 0, 0), new Point(7000, 0, 0), "500*300", "C30/37", "1");
            RunPlugin(beam, "iLoopDimensionType 2", "dLoopDistanceFromStartOfElement 1500", "dLoopDistanceFromEndOfElement 500");

            List<Component> loops = Components("LiftingLoopRoundBar");
            // The 7000-long beam has its centre at 3500, so the loops at 1500 and 6500 are 2000
            // and 3000 away from it.
            Assert.Equal(new[] { 1500.0, 6500 }, loops.Select(l => Rounded(InputPoints(l)[0])[0]));
            // Each loop takes the other loop's distance over the sum: 3000/5000 = 60 and 2000/5000
            // = 40.
            Assert.Equal(new[] { 60.0, 40 }, loops.Select(l => DoubleAttribute(l, "PercentOfElemWeight")));
        }

        [Fact]
        public void LiftingHoleGetsItsPipeCutAndReinforcingBars()
        {
            Beam beam = AddConcreteBeam();
            Assert.Empty(Messages(() => RunPlugin(beam, "eVerticalLiftingType 2", "iCreateLiftingHoleReinforcing 0")));

            Beam pipe = All<Beam>().Single(b => b.Name == "MUOVIPUTKI");
            Assert.Equal("PD76*3", pipe.Profile.ProfileString);
            // The pipe crosses the beam in Y at x 3900, from y 150 to y −150.
            Assert.Equal(new[] { 3900.0, 150, 0, 3900, -150, 0 }, Rounded(pipe.StartPoint).Concat(Rounded(pipe.EndPoint)));
            Assert.Contains(pipe.GetAssembly().Identifier.ID, Ids(beam.GetAssembly().GetSubAssemblies()));

            BooleanPart cut = All<BooleanPart>().Single();
            Assert.Equal(beam.Identifier.ID, cut.Father.Identifier.ID);
            Assert.Equal("D70", cut.OperativePart.Profile.ProfileString);
            // The cut's operative body does not remain in the model as a beam of class BlOpCl.
            Assert.DoesNotContain(All<Beam>(), b => b.Class == "BlOpCl");

            RebarGroup bars = All<RebarGroup>().Single();
            Assert.Equal(new object[] { "8", 16.0, "A500HW", "REBAR" }, new object[] { bars.Size, bars.RadiusValues[0], bars.Grade, bars.Name });
            Assert.Equal(beam.Identifier.ID, bars.Father.Identifier.ID);
        }

        [Fact]
        public void WallEndLoopsComeOutOfTheEndWithTheRotateWeightFactor()
        {
            Beam wall = AddBeam(new Point(0, 0, 0), new Point(6000, 0, 0), "3000*200", "C30/37", "1");
            RunPlugin(wall, "iWallLoopDimensionType 1", "dWallLoopDistanceFromCenterOfGravity 1000", "dRotateWeightFactor 1.2");

            List<Component> loops = Components("PintosPBLoop");
            // The loops come out of the far end at x 6000, at z ±1000, which is the set distance
            // from the centre of gravity.
            Assert.Equal(new[] { 6000.0, 0, 1000 }, Rounded(InputPoints(loops[0])[0]));
            Assert.Equal(new[] { 6000.0, 0, -1000 }, Rounded(InputPoints(loops[1])[0]));
            Assert.Equal(new[] { "END_LOOP_HIGHER", "END_LOOP_LOWER" }, loops.Select(l => StringAttribute(l, "LI_SUB_COMPONENT")));
            Assert.Equal(new[] { 0, 0 }, loops.Select(l => IntAttribute(l, "LiftingAngle")));
            // 1.2 × 50 = 60, so the two loops together carry 120 percent of the weight.
            Assert.Equal(new[] { 60.0, 60 }, loops.Select(l => DoubleAttribute(l, "PercentOfElemWeight")));
        }

        [Fact]
        public void LiftingAnchorIsPlacedAtTheEndAndAddedToTheCastUnit()
        {
            Beam wall = AddBeam(new Point(0, 0, 0), new Point(6000, 0, 0), "3000*200", "C30/37", "1");
            RunPlugin(wall, "eVerticalLiftingType 3", "dLiftingAnchorVerticalOffset 200");

            Component anchor = Components("Anchor").Single();
            Assert.Equal(-1, anchor.Number);
            Assert.Equal(new[] { 6000.0, 0, 200 }, Rounded(InputPoints(anchor)[0]));
            Assert.Equal(2, IntAttribute(anchor, "AnchorSize"));
            // The anchor belongs to the wall's cast unit and not only to the plug-in.
            Assert.Contains(anchor.Identifier.ID, Ids(wall.GetAssembly().GetComponents()));
        }

        [Fact]
        public void CustomComponentLoopsAreOffsetOutsideAndAddedToTheCastUnit()
        {
            Beam beam = AddConcreteBeam();
            RunPlugin(beam, "eHorizontalLiftingLoopComponenType 5", "dHorizontalLoopAsCustomComponentOffsetOutsideOfElement 20");

            List<Component> sockets = Components("Socket");
            Assert.Equal(new[] { -1, -1 }, sockets.Select(s => s.Number));
            // The 20 offset raises the sockets from the top face at z 250 to z 270.
            Assert.Equal(new[] { 1500.0, 0, 270 }, Rounded(InputPoints(sockets[0])[0]));
            Assert.Equal(new[] { 4500.0, 0, 270 }, Rounded(InputPoints(sockets[1])[0]));
            Assert.Equal(24, IntAttribute(sockets[0], "SocketSize"));
            // The cast unit's components are exactly the two sockets, in the same order.
            Assert.Equal(sockets.Select(s => s.Identifier.ID), Ids(beam.GetAssembly().GetComponents()));
        }

        [Fact]
        public void SandwichAnchorsTakeTheInnerShellByClassAndTheInsulation()
        {
            Beam inner = AddSandwichPanel(out Beam insulation, out Beam outer);
            Assert.Empty(Messages(() => RunPlugin(inner, "eHorizontalLiftingLoopComponenType 6")));

            List<Component> anchors = Components("AnstarAN");
            Assert.Equal(2, anchors.Count);
            List<int> inputs = anchors[0].GetComponentInput().Cast<InputItem>().Select(i => i.GetData()).OfType<ModelObject>().Select(o => o.Identifier.ID).ToList();
            // The input order is the inner shell, then the outer shell, then the insulation.
            Assert.Equal(new[] { inner.Identifier.ID, outer.Identifier.ID, insulation.Identifier.ID }, inputs);
            Assert.Equal(1500, InputPoints(anchors[0])[0].Z, 6);
        }

        [Fact]
        public void CentreOfGravityIsMarkedInTheCastUnit()
        {
            Beam beam = AddConcreteBeam();
            RunPlugin(beam, "iMarkCenterOfGravity 0");

            Beam box = All<Beam>().Single(b => b.Profile.ProfileString == "6*6");
            // The midpoint of the 6*6 box is compared, and it falls on the centre of gravity at
            // 3000, 0, 0.
            Assert.Equal(new[] { 3000.0, 0, 0 }, Rounded(new Point((box.StartPoint.X + box.EndPoint.X) / 2, (box.StartPoint.Y + box.EndPoint.Y) / 2, (box.StartPoint.Z + box.EndPoint.Z) / 2)));
            Assert.Equal("COG", box.Name);
            Assert.Contains(box.GetAssembly().Identifier.ID, Ids(beam.GetAssembly().GetSubAssemblies()));
        }

        [Fact]
        public void ModifyKeepsTheNestedLoopsAndTheAnchor()
        {
            Beam wall = AddBeam(new Point(0, 0, 0), new Point(6000, 0, 0), "3000*200", "C30/37", "1");
            Component plugin = RunPlugin(wall, "eVerticalLiftingType 3");
            List<int> loopIds = Components("LiftingLoopRoundBar").Select(l => l.Identifier.ID).ToList();
            int anchorId = Components("Anchor").Single().Identifier.ID;

            // Modify keeps the plug-in object and its input. The new set repeats
            // eVerticalLiftingType 3 because Fill blanks every field that the set leaves out.
            PluginHost.Modify(plugin, AttributeSet("second", "eVerticalLiftingType 3", "dLoopDistanceFromCenterOfGravity 2000"));

            List<Component> loops = Components("LiftingLoopRoundBar");
            // PluginHost.Run deletes earlier children that a run did not insert again. Equal IDs
            // therefore show that the loops were kept and changed, not replaced.
            Assert.Equal(loopIds, loops.Select(l => l.Identifier.ID));
            Assert.Equal("LEFT_HORIZONTAL_LOOP", StringAttribute(loops[0], "LI_SUB_COMPONENT"));
            // 3000 − 2000 = 1000: the left loop moved to the new distance from the wall's centre
            // of gravity.
            Assert.Equal(1000, InputPoints(loops[0])[0].X, 6);
            Assert.Equal(anchorId, Components("Anchor").Single().Identifier.ID);
        }
    }
}
