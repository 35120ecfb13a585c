/*
 * Checks how the plug-in treats parts and sub-assemblies joined to a concrete beam's cast unit. A
 * part of unknown material raises a message, and steel of class 101 is kept out of the weight. A
 * steel sub-assembly is kept out of the geometry, while a concrete one is not. Each test builds
 * the cast unit first and then runs the plug-in once.
 */
using System.Linq;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Model;
using Xunit;

namespace LiftingInserts.Tests
{
    /// <summary>Which parts of the cast unit count for the weight and for the geometry.</summary>
    public class CastUnitTests : PluginTestBase
    {
        private static void AddToCastUnit(Beam main, ModelObject modelObject)
        {
            // The Modify after Add writes the changed cast unit to the model before the plug-in
            // reads it.
            Assembly castUnit = main.GetAssembly();
            castUnit.Add(modelObject);
            castUnit.Modify();
        }

        [Fact]
        public void PartOfUnknownMaterialShowsAMessage()
        {
            Beam beam = AddConcreteBeam();
            AddToCastUnit(beam, AddBeam(new Point(0, 0, -400), new Point(500, 0, -400), "100*100", "Wood", "1"));
            Assert.Contains("Material type unknown: Wood", Messages(() => RunPlugin(beam)));
        }

        [Fact]
        public void SteelOfClass100And101IsLeftOutOfTheWeight()
        {
            Beam beam = AddConcreteBeam();
            AddToCastUnit(beam, AddBeam(new Point(0, 0, -450), new Point(1000, 0, -450), "400*320", "Steel_Undefined", "101"));
            Assert.Empty(Messages(() => RunPlugin(beam, "eVerticalLiftingType 2")));
            // D70 is also the cut that the lone beam gets in the lifting hole job, so the 400*320
            // steel part added nothing to the weight that sizes the hole.
            Assert.Equal("D70", All<BooleanPart>().Single().OperativePart.Profile.ProfileString);
        }

        [Fact]
        public void SteelSubAssembliesAreLeftOutOfTheGeometry()
        {
            Beam beam = AddConcreteBeam();
            AddToCastUnit(beam, AddBeam(new Point(1000, 0, 300), new Point(2000, 0, 300), "100*300", "Steel_Undefined", "5").GetAssembly());
            AddToCastUnit(beam, AddBeam(new Point(4000, 0, 300), new Point(5000, 0, 300), "100*300", "C30/37", "5").GetAssembly());
            RunPlugin(beam, "iLoopDimensionType 1", "dLoopDistanceFromStartOfElement 1500");

            // 250 is the main beam's top face, as in the horizontal loop job; 350 is 300 + 100/2,
            // the top of the concrete piece. So only the concrete sub-assembly lifted a loop.
            Assert.Equal(new[] { 250.0, 350 }, Components("LiftingLoopRoundBar").Select(l => Rounded(InputPoints(l)[0])[2]));
        }
    }
}
