/*
 * Exercises the lifting-hole path of the plug-in on single concrete beams and reads back what the
 * run created: the cut's profile, the pipe beam, the rebar group and any message boxes. Each model
 * test builds a beam, runs the plug-in through RunPlugin with attribute changes, then queries the
 * model with All<T>, so every check assumes exactly the objects that one run makes. The last test
 * calls the specification's tables directly, without a model run, and checks chosen entries, the
 * automatic size and an out-of-range size.
 */
using System.Collections.Generic;
using System.Linq;
using LiftingInserts_BL_Namespace;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Model;
using Xunit;

namespace LiftingInserts.Tests
{
    /// <summary>The lifting hole's rules: diameter choice, pipe, bars, placement and the specification's tables.</summary>
    public class LiftingHoleTests : PluginTestBase
    {
        /// <summary>
        /// Tests compare whole lists of message texts against this exact string, so any change to
        /// its wording breaks them.
        /// </summary>
        private const string CAPACITY_FAILED = "Capacity check for lifting hole failed";

        /// <summary>6000 x 600 x 400 concrete: 3600 kg, too heavy for a 70 hole in S355J2 with a plastic pipe.</summary>
        private static Beam Add3600KgBeam() { return AddBeam(new Point(0, 0, 0), new Point(6000, 0, 0), "600*400", "C30/37", "1"); }

        /// <summary>
        /// Single() throws unless the run made exactly one boolean cut, so this also checks that
        /// one hole was cut; the operative part's profile string carries the hole size, such as
        /// D80.
        /// </summary>
        private static string HoleProfile() { return All<BooleanPart>().Single().OperativePart.Profile.ProfileString; }

        [Fact]
        public void AutomaticDiameterTakesTheSmallestSizeThatPassesElse70WithAMessage()
        {
            // 6.0 × 0.6 × 0.4 m = 1.44 m³, which gives the 3600 kg of the summary at 2500 kg/m³.
            Add3600KgBeam();
            // eVerticalLiftingType 2 selects the lifting hole; with the diameter left automatic,
            // no message is expected for this weight.
            Assert.Empty(Messages(() => RunPlugin(All<Beam>().Single(), "eVerticalLiftingType 2")));
            // D80 is expected, so the 70 size is skipped; the pipe beam's profile PD86*3 matches
            // 80 + 2 × 3 = 86.
            Assert.Equal("D80", HoleProfile());
            Assert.Equal("PD86*3", All<Beam>().Single(b => b.Name == "MUOVIPUTKI").Profile.ProfileString);

            // StartNew switches to a fresh empty model in the same folder, so All<T> below sees
            // only the heavy beam and what the plug-in adds to it.
            Model.StartNew(Folder);
            // 10 × 1.2 × 1.0 m = 12 m³, over eight times the first beam; the test expects no
            // automatic size to pass, so the run shows the message and falls back to D70.
            Beam heavy = AddBeam(new Point(0, 0, 0), new Point(10000, 0, 0), "1200*1000", "C30/37", "1");
            Assert.Equal(new[] { CAPACITY_FAILED }, Messages(() => RunPlugin(heavy, "eVerticalLiftingType 2")));
            Assert.Equal("D70", HoleProfile());
        }

        [Fact]
        public void ManualDiameterThatFailsShowsTheMessageAndStillMakesTheHole()
        {
            Beam beam = Add3600KgBeam();
            // eLiftingHoleDiameter 2 forces the 70 size, which fails for 3600 kg, yet the hole is
            // still expected to be cut as D70.
            Assert.Equal(new[] { CAPACITY_FAILED }, Messages(() => RunPlugin(beam, "eVerticalLiftingType 2", "eLiftingHoleDiameter 2")));
            Assert.Equal("D70", HoleProfile());
        }

        [Fact]
        public void SteelPipeTakesItsProfileMaterialAndName()
        {
            Beam beam = AddConcreteBeam();
            // eLiftingHoleReinforcingPipeMaterial 2 selects the steel pipe instead of the base
            // set's plastic one.
            RunPlugin(beam, "eVerticalLiftingType 2", "eLiftingHoleReinforcingPipeMaterial 2");

            // The pipe is found as the only beam other than the picked one.
            Beam pipe = All<Beam>().Single(b => b.Identifier.ID != beam.Identifier.ID);
            // Class 101 comes from iLiftingHolePipeClass in the base attribute set.
            Assert.Equal(new[] { "PD80*5", "Steel_Undefined", "TERÄSPUTKIVAHVISTE", "101" }, new[] { pipe.Profile.ProfileString, pipe.Material.MaterialString, pipe.Name, pipe.Class });
        }

        [Fact]
        public void ReinforcingBarsFollowTheSpecificationAndTheGivenStirrupValues()
        {
            Beam beam = AddConcreteBeam();
            RunPlugin(beam, "eVerticalLiftingType 2", "eLiftingHoleDiameter 4", "iCreateLiftingHoleReinforcing 0", "dLiftingHoleOffsetFromLoopCenterLongitudinalDimension -1000",
                "sStirrupGrade B500B", "sStirrupName HOLE", "iStirrupClass 7");

            RebarGroup bars = All<RebarGroup>().Single();
            Assert.Equal(new object[] { "10", 20.0, "B500B", "HOLE", 7 }, new object[] { bars.Size, bars.RadiusValues[0], bars.Grade, bars.Name, bars.Class });
            // Spacings are rounded to 6 places before the exact comparison; the middle gap is 300
            // − 2 × (50 + 10 + 50) = 80, so the three gaps total 180.
            Assert.Equal(new[] { 50.0, 300 - 2 * (50 + 10 + 50), 50 }, bars.Spacings.Cast<double>().Select(s => System.Math.Round(s, 6)));
            // The test checks the first bar polygon's extent in X and Z instead of its exact
            // corners.
            List<Point> corners = (bars.Polygons[0] as Tekla.Structures.Model.Polygon).Points.Cast<Point>().ToList();
            Assert.Equal(600, corners.Max(p => p.X) - corners.Min(p => p.X), 6);
            Assert.Equal(160, corners.Max(p => p.Z) - corners.Min(p => p.Z), 6);
            Assert.Equal(3500, All<Beam>().Single(b => b.Name == "MUOVIPUTKI").StartPoint.X, 6);
        }

        [Fact]
        public void HoleOutsideTheElementShowsTheMessageAndCutsNothing()
        {
            Beam beam = AddConcreteBeam();
            // A vertical offset of 1000 from the centre puts the hole far past the beam's top at z
            // 250.
            List<string> messages = Messages(() => RunPlugin(beam, "eVerticalLiftingType 2", "dLiftingHoleOffsetFromCoGOrCenterLineVerticalDirection 1000"));

            // StartsWith lets the message carry further text after its fixed start.
            Assert.Contains(messages, m => m.StartsWith("Lifting hole is outside column!"));
            Assert.Empty(All<BooleanPart>());
            // Neither the cut nor any part of class BlOpCl is expected to remain.
            Assert.DoesNotContain(All<Beam>(), b => b.Class == "BlOpCl");
        }

        [Fact]
        public void CapacityAndRebarTablesForBothSteelsAndBothPipes()
        {
            LiftingHoleSpecification specification = new LiftingHoleSpecification();
            // The specification takes plain ints, so the enum members are cast.
            int plastic = (int)eLiftingHolePipeMaterials.PLASTIC_3_MM, steel = (int)eLiftingHolePipeMaterials.STEEL_5_MM;
            int s355 = (int)eLiftingPartMaterials.S355J2, imacro = (int)eLiftingPartMaterials.IMACRO;
            Assert.Equal(23000.0, specification.GetCapacity(s355, plastic, (int)eLiftingHoleSizes.DIAMETER_140));
            Assert.Equal(17600.0, specification.GetCapacity(imacro, plastic, (int)eLiftingHoleSizes.DIAMETER_100));
            Assert.Equal(22250.0, specification.GetCapacity(s355, steel, (int)eLiftingHoleSizes.DIAMETER_120));
            Assert.Equal(75250.0, specification.GetCapacity(imacro, steel, (int)eLiftingHoleSizes.DIAMETER_140));
            // The automatic entry has no capacity of its own and yields 0.
            Assert.Equal(0.0, specification.GetCapacity(s355, plastic, (int)eLiftingHoleSizes.AUTOMATIC));

            // Start values of -1 and "unchanged" show which outputs each method writes.
            double a = -1, b = -1, radius = -1;
            string size = "unchanged";
            specification.GetRebarDimensionsBasedOnLiftingHoleDiameter(ref a, ref b, (int)eLiftingHoleSizes.DIAMETER_120);
            specification.GetRebarsizeAndBendingRadiusBasedOnLiftingHoleDiameter(ref size, ref radius, (int)eLiftingHoleSizes.DIAMETER_80);
            // 600 and 180 come from the 120 lookup, while "8" and 16 come from the 80 lookup.
            Assert.Equal(new object[] { 600.0, 180.0, "8", 16.0 }, new object[] { a, b, size, radius });
            // An index of -1 matches no size, and the test expects size to keep its previous "8".
            specification.GetRebarsizeAndBendingRadiusBasedOnLiftingHoleDiameter(ref size, ref radius, -1);
            Assert.Equal("8", size);
        }
    }
}
