/*
 * Covers sandwich panels, modify runs and the check on blank attributes. Sandwich tests build
 * shells, with or without insulation, in one cast unit and check which parts the created loop
 * component received as input, by ID and in order. Modify tests edit a created loop, rerun the
 * plug-in through PluginHost.Modify and compare IDs and attributes before and after.
 */
using System.Collections.Generic;
using System.Linq;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Model;
using Tekla.Structures.Plugins;
using Xunit;

namespace LiftingInserts.Tests
{
    /// <summary>
    /// Sandwich shells and insulation, modify runs, and the plug-in's refusal of incomplete attributes.
    /// Panels without insulation have touching shells, so that the centre of gravity lies in concrete.
    /// </summary>
    public class SandwichAndModifyTests : PluginTestBase
    {
        private static List<int> InputParts(Component component)
        {
            // Only model-object inputs are kept and turned into IDs, so input order can be
            // compared with the expected parts.
            return component.GetComponentInput().Cast<InputItem>().Select(i => i.GetData()).OfType<ModelObject>().Select(o => o == null ? 0 : o.Identifier.ID).ToList();
        }

        [Fact]
        public void WithoutAClassMatchTheLargerShellIsTakenWithAMessage()
        {
            Beam inner = AddSandwichPanel(out Beam insulation, out Beam outer);
            // Class 99 matches neither shell class, 11 or 12, so the shells cannot be told apart
            // by class; loop type 6 creates AnstarAN components.
            List<string> messages = Messages(() => RunPlugin(inner, "eHorizontalLiftingLoopComponenType 6", "iInnerShellClass 99"));

            Assert.Contains(messages, m => m.StartsWith("Could not reliably determine inner and outer panels"));
            // Expected input order is the 150-thick outer shell first, then the picked shell, then
            // the insulation.
            Assert.Equal(new[] { outer.Identifier.ID, inner.Identifier.ID, insulation.Identifier.ID }, InputParts(Components("AnstarAN")[0]));
        }

        [Fact]
        public void MissingInsulationShowsAMessage()
        {
            Beam inner = AddBeam(new Point(0, 0, 0), new Point(6000, 0, 0), "3000*100", "C30/37", "11");
            Assembly castUnit = inner.GetAssembly();
            // Centred at y −125 with width 150, this shell spans −50 to −200, touching the inner
            // shell's −50 face with no insulation between.
            castUnit.Add(AddBeam(new Point(0, -125, 0), new Point(6000, -125, 0), "3000*150", "C30/37", "12"));
            castUnit.Modify();

            Assert.Contains("Could not identify sandwich insulation!", Messages(() => RunPlugin(inner, "eHorizontalLiftingLoopComponenType 6")));
        }

        [Fact]
        public void PnlfLoopsTakeBothShellsAndTheLowerTop()
        {
            Beam inner = AddBeam(new Point(0, 0, 0), new Point(6000, 0, 0), "3000*100", "C30/37", "11");
            // The outer shell is 2800 high against the inner 3000, so its top at z 1400 = 2800 / 2
            // is the lower one that the PNLF point must use.
            Beam outer = AddBeam(new Point(0, -125, 0), new Point(6000, -125, 0), "2800*150", "C30/37", "12");
            Assembly castUnit = inner.GetAssembly();
            castUnit.Add(outer);
            castUnit.Modify();
            // Loop type 4 creates PNLF components, which are expected to take both shells and no
            // insulation.
            RunPlugin(inner, "eHorizontalLiftingLoopComponenType 4");

            Component loop = Components("PNLF")[0];
            Assert.Equal(new[] { outer.Identifier.ID, inner.Identifier.ID }, InputParts(loop));
            Assert.Equal(1400, InputPoints(loop)[0].Z, 6);
        }

        [Fact]
        public void MaintainAttributesKeepsTheLoopAndItsChangedAttributes()
        {
            Component plugin = RunPlugin(AddConcreteBeam());
            Component loop = Components("LiftingLoopRoundBar")[0];
            // BarSize goes from the standard 16 to 20, so a kept loop can be told apart from a
            // re-created one.
            loop.SetAttribute("BarSize", 20);
            loop.Modify();

            // With the base set's creation type 1, the same loop ID and its BarSize of 20 are
            // expected to survive the modify.
            PluginHost.Modify(plugin, null);

            Component again = Components("LiftingLoopRoundBar")[0];
            Assert.Equal(loop.Identifier.ID, again.Identifier.ID);
            int barSize = 0;
            again.GetAttribute("BarSize", ref barSize);
            Assert.Equal(20, barSize);
        }

        [Fact]
        public void ReCreatingReadsTheAttributeFileAndRemovesTheOldLoop()
        {
            // Creation type 2 is expected to make a modify delete the loops and create new ones.
            Component plugin = RunPlugin(AddConcreteBeam(), "eLiftingLoopCreationType 2");
            Component loop = Components("LiftingLoopRoundBar")[0];
            loop.SetAttribute("BarSize", 20);
            loop.Modify();

            PluginHost.Modify(plugin, null);

            List<Component> loops = Components("LiftingLoopRoundBar");
            Assert.Equal(2, loops.Count);
            Assert.DoesNotContain(loop.Identifier.ID, loops.Select(l => l.Identifier.ID));
            int barSize = 0;
            loops[0].GetAttribute("BarSize", ref barSize);
            // 16 is the BarSize from standard.LiftingLoopRoundBar, so the new loop read the file
            // rather than keeping the edited value.
            Assert.Equal(16, barSize);
        }

        [Fact]
        public void PluginRefusesToRunWhenARequiredAttributeIsBlank()
        {
            // A blank standard-file attribute should stop the run before any loop is made.
            RunPlugin(AddConcreteBeam(), "sHorizontalLiftingLoopStandardFile");
            Assert.Empty(Components("LiftingLoopRoundBar"));
        }
    }
}
