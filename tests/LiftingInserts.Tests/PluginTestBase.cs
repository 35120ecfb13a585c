/*
 * Runs the plug-in the way the host would: each call writes an attribute file named
 * test.LiftingInserts, built from a fixed base set plus per-test changes, into the model's
 * attributes folder and inserts the plug-in on a picked part. The constructor first writes the
 * standard attribute files of the components the base set names, so loops, anchors and sockets
 * find their settings. The remaining helpers build standard test elements and read back component
 * inputs and attributes for assertions.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using LiftingInserts;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Model;
using Tekla.Structures.Plugins;

namespace LiftingInserts.Tests
{
    /// <summary>Runs the plug-in as the host does, from an attribute set that gives every required value.</summary>
    public abstract class PluginTestBase : ModelTestBase
    {
        /// <summary>
        /// One "name value" pair per line with no spaces inside values, since AttributeSet splits
        /// each line on spaces and keeps only the first two words.
        /// </summary>
        private const string BASE_ATTRIBUTES = @"eLiftingPartPosition 1
iLoopDimensionType 0
dLoopDistanceFromCenterOfGravity 1500
iHorizontalLiftingLoopOffsetType 1
dHorizontalLiftingLoopTransverseOffset 0
eVerticalLiftingType 1
eHorizontalLiftingLoopComponenType 1
sHorizontalLiftingLoopStandardFile standard
eLiftingLoopCreationType 1
dHorizontalLoopAsCustomComponentOffsetOutsideOfElement 0
sHorizontalLiftingLoopCustomComponentName Socket
iInnerShellClass 11
eWallLiftingPartPosition 1
iWallLoopDimensionType 0
iWallEndLiftingLoopOffsetType 1
dWallEndLiftingLoopTransverseOffset 0
eWallEndLiftingLoopComponenType 6
sWallEndLiftingLoopStandardFile standard
eWallEndLiftingLoopCreationType 1
sWallEndLiftingLoopCustomComponentName Socket
dWallEndLiftingLoopAsCustomComponentOffsetOutsideOfElement 0
dRotateWeightFactor 1
iCreateLiftingHoleReinforcing 1
dLiftingHoleOffsetFromCoGOrCenterLineVerticalDirection 0
eLiftingHoleOffsetType 1
eLiftingHoleDiameter 1
eLiftingStudMaterial 1
eLiftingHoleReinforcingPipeMaterial 1
iLiftingHolePipeClass 101
iLiftingAnchorOffsetType 0
sLiftingAnchorCustomComponentName Anchor
sLiftingAnchorAttributeFile standard
eLiftingAnchorCreationType 1
dLiftingAnchorAsCustomComponentOffsetOutOfElement 0
dLiftingAnchorDepthWiseOffset 0
dLiftingAnchorVerticalOffset 0
iMarkCenterOfGravity 1
dCenteOfGravitySymbolSize 50
sCenterOfGravityPartPrefx COG
iCenterOfGravityPartStartNumber 1
sCenterOfGravityPartName COG";

        protected PluginTestBase()
        {
            // The bar size of 16 written here is the value a re-created loop reads back in the
            // modify tests.
            WriteAttributes("standard.LiftingLoopRoundBar", "AngleOfLifting 45", "BarSize 16");
            WriteAttributes("standard.PintosPBLoop", "LiftingAngle 1");
            WriteAttributes("standard.Anchor", "AnchorSize 2");
            WriteAttributes("standard.Socket", "SocketSize 24");
        }

        protected void WriteAttributes(string fileName, params string[] lines)
        {
            File.WriteAllLines(Path.Combine(Folder, "attributes", fileName), lines);
        }

        /// <summary>Each change is "name value", or a name alone to leave that attribute blank.</summary>
        protected string AttributeSet(string setName, params string[] changes)
        {
            // Trim strips a trailing carriage return from CRLF line ends; ToDictionary throws if a
            // name appears twice.
            Dictionary<string, string> values = BASE_ATTRIBUTES.Split('\n').Select(l => l.Trim().Split(' ')).ToDictionary(w => w[0], w => w[1]);
            foreach (string[] change in changes.Select(c => c.Split(' ')))
            {
                // A change with a value overwrites or adds an entry; a lone name removes it, so
                // the plug-in finds that attribute blank.
                if (change.Length > 1) values[change[0]] = change[1];
                else values.Remove(change[0]);
            }
            WriteAttributes(setName + ".LiftingInserts", values.Select(v => v.Key + " " + v.Value).ToArray());
            return setName;
        }

        protected Component RunPlugin(Part pick, params string[] changes)
        {
            // Every run uses the set name test, so each call overwrites the file left by the
            // previous one.
            return PluginHost.Insert(typeof(LiftingInsertsPlugin), AttributeSet("test", changes), pick);
        }

        /// <summary>A 6000 x 500 x 300 concrete beam along global X; its centre of gravity is at x 3000.</summary>
        protected static Beam AddConcreteBeam()
        {
            // The tests expect 500*300 to give a beam 500 high along Z and 300 wide along Y, as
            // the face coordinates z 250 and y −150 show.
            return AddBeam(new Point(0, 0, 0), new Point(6000, 0, 0), "500*300", "C30/37", "1");
        }

        /// <summary>Inner shell (class 11, the pick) thinner than the outer shell (class 12), with insulation between.</summary>
        protected static Beam AddSandwichPanel(out Beam insulation, out Beam outer)
        {
            // With shells centred on their lines, the inner spans y 50 to −50, the insulation −50
            // to −150 and the outer −150 to −300, so the layers touch without overlapping.
            Beam inner = AddBeam(new Point(0, 0, 0), new Point(6000, 0, 0), "3000*100", "C30/37", "11");
            insulation = AddBeam(new Point(0, -100, 0), new Point(6000, -100, 0), "3000*100", "EPS", "50");
            outer = AddBeam(new Point(0, -225, 0), new Point(6000, -225, 0), "3000*150", "C30/37", "12");
            // Insulation and outer shell join the inner shell's assembly so all three form one
            // cast unit; Modify saves that change to the model.
            Assembly castUnit = inner.GetAssembly();
            castUnit.Add(insulation);
            castUnit.Add(outer);
            castUnit.Modify();
            return inner;
        }

        protected static List<Component> Components(string name)
        {
            // Ordering by ID makes the list follow creation order, so an index picks the same
            // component between calls.
            return All<Component>().Where(c => c.Name == name).OrderBy(c => c.Identifier.ID).ToList();
        }

        protected static List<Point> InputPoints(Component component)
        {
            // Only point inputs are kept; part inputs are dropped by OfType.
            return component.GetComponentInput().Cast<InputItem>().Select(i => i.GetData()).OfType<Point>().ToList();
        }

        protected static double DoubleAttribute(Component component, string name)
        {
            double value = double.NaN;
            component.GetAttribute(name, ref value);
            return value;
        }

        protected static string StringAttribute(Component component, string name)
        {
            string value = null;
            component.GetAttribute(name, ref value);
            return value;
        }

        protected static double[] Rounded(Point point)
        {
            // Rounding to 3 decimals hides floating-point noise so expected arrays compare
            // exactly.
            return new[] { System.Math.Round(point.X, 3), System.Math.Round(point.Y, 3), System.Math.Round(point.Z, 3) };
        }
    }
}
