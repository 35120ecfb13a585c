// The example does the host program's part: it builds an element in the Tekla Structures stand-in,
// runs the LiftingInserts plug-in on it (and once more with a second attribute set, as a user's
// modify) and prints every object of the model.
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Linq;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Model;
using Tekla.Structures.Plugins;

namespace LiftingInserts.Example
{
    /// <summary>
    /// Only the usage check returns a code of its own. Exceptions from parsing the element file or
    /// from the model calls are not caught here.
    /// </summary>
    public static class Program
    {
        /// <summary>Usage: element file, attribute set [, second attribute set]; the sets lie in attributes/ beside the file.</summary>
        public static int Main(string[] args)
        {
            // The element file and one attribute set are required, and a second set is optional.
            // With fewer than two arguments, the usage line is printed and the exit code is 2.
            if (args.Length < 2)
            {
                Console.Error.WriteLine("usage: LiftingInserts.Example <element file> <attribute set> [<second attribute set>]");
                return 2;
            }
            // The element file's folder becomes the model folder, and attribute sets are looked up
            // in its attributes/ folder, so this must happen before any part or component is
            // inserted.
            Model.StartNew(Path.GetDirectoryName(Path.GetFullPath(args[0])));
            Part pick = BuildElement(args[0]);

            // The main part read from the element file is handed over as the picked part, and
            // args[1] names the attribute set the plug-in is inserted with.
            Component plugin = PluginHost.Insert(typeof(LiftingInsertsPlugin), args[1], pick);
            if (args.Length > 2)
            {
                // The second set is applied to the same component, so the printout shows the model
                // after this modify, not after the first run.
                PluginHost.Modify(plugin, args[2]);
            }
            PrintModel();
            return 0;
        }

        /// <summary>
        /// One part a line: start x y z, end x y z, profile, material, class, then NAME=value user
        /// properties; the first is the main part, the others join its cast unit.
        /// </summary>
        private static Part BuildElement(string path)
        {
            Beam main = null;
            // Blank lines and lines whose first non-blank character is # are skipped, so comment
            // lines may appear anywhere in the file.
            foreach (string line in File.ReadAllLines(path).Where(l => l.Trim().Length > 0 && !l.TrimStart().StartsWith("#")))
            {
                string[] words = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                // The first six words are the two end points, read with the invariant culture so a
                // decimal point always works. For example, 0 0 0 6000 0 0 gives a beam from
                // (0,0,0) to (6000,0,0), and words 7 to 9 must follow as profile, material and
                // class.
                double[] c = words.Take(6).Select(w => double.Parse(w, CultureInfo.InvariantCulture)).ToArray();
                Beam beam = new Beam(new Point(c[0], c[1], c[2]), new Point(c[3], c[4], c[5]));
                beam.Profile.ProfileString = words[6];
                beam.Material.MaterialString = words[7];
                beam.Class = words[8];
                beam.Insert();
                // Each word after the ninth is one property split at '='. WEIGHT=1200 is stored as
                // the integer 1200, while TYPE=WALL, and also a decimal such as 1.5, stays a
                // string because only integers are tried.
                foreach (string[] property in words.Skip(9).Select(w => w.Split('=')))
                {
                    int value;
                    if (int.TryParse(property[1], out value)) beam.SetUserProperty(property[0], value);
                    else beam.SetUserProperty(property[0], property[1]);
                }
                // The first part line becomes the main part, and its own assembly is the cast unit
                // that the later parts join.
                if (main == null)
                {
                    main = beam;
                    continue;
                }
                // Each later part is added to the main part's assembly, and Modify stores the
                // changed assembly in the model.
                Assembly castUnit = main.GetAssembly();
                castUnit.Add(beam);
                castUnit.Modify();
            }
            // Null when the file holds no part lines.
            return main;
        }

        private static void PrintModel()
        {
            Model model = new Model();
            // Resetting to the global plane makes every printed point a global coordinate,
            // whatever plane was left current.
            model.GetWorkPlaneHandler().SetCurrentTransformationPlane(new TransformationPlane());
            ModelObjectEnumerator objects = model.GetModelObjectSelector().GetAllObjects();
            while (objects.MoveNext())
            {
                Console.WriteLine(Describe(objects.Current));
            }
        }

        private static string Describe(ModelObject modelObject)
        {
            // Each line starts with the object's type and ID. The branches below add details for
            // beams, components, rebar groups, cuts and assemblies, and any other object prints
            // only this much.
            string text = modelObject.GetType().Name + " " + modelObject.Identifier.ID;
            Beam beam = modelObject as Beam;
            Component component = modelObject as Component;
            RebarGroup rebars = modelObject as RebarGroup;
            Assembly assembly = modelObject as Assembly;
            if (beam != null)
            {
                text += string.Format(" name {0} class {1} profile {2} material {3} from {4} to {5} in cast unit {6}", beam.Name, beam.Class,
                    beam.Profile.ProfileString, beam.Material.MaterialString, beam.StartPoint, beam.EndPoint, beam.GetAssembly().Identifier.ID);
            }
            else if (component != null)
            {
                text += " " + component.Name + " number " + component.Number + " input";
                // Object inputs print as their IDs and point inputs as their ToString text, in
                // input order.
                foreach (InputItem item in component.GetComponentInput())
                {
                    ModelObject input = item.GetData() as ModelObject;
                    text += " " + (input != null ? "object " + input.Identifier.ID : item.GetData().ToString());
                }
                // String, double and integer attributes are gathered in one table and printed
                // sorted by name, so the line does not depend on hashtable order; numbers use the
                // invariant culture.
                Hashtable attributes = new Hashtable();
                component.GetStringUserProperties(ref attributes);
                component.GetDoubleUserProperties(ref attributes);
                component.GetIntegerUserProperties(ref attributes);
                text += " attributes " + string.Join(", ", attributes.Keys.Cast<string>().OrderBy(k => k).Select(k => k + "=" + Convert.ToString(attributes[k], CultureInfo.InvariantCulture)));
            }
            else if (rebars != null)
            {
                // Spacings are rounded to two decimals, so 149.996 prints as 150, while radius
                // values and points print with their default text. Polygons are separated by |.
                text += string.Format(" name {0} size {1} grade {2} radius {3} spacings {4} father {5} polygons {6}", rebars.Name, rebars.Size, rebars.Grade,
                    string.Join(" ", rebars.RadiusValues.Cast<double>()), string.Join(" ", rebars.Spacings.Cast<double>().Select(s => s.ToString("0.##", CultureInfo.InvariantCulture))),
                    rebars.Father.Identifier.ID, string.Join(" | ", rebars.Polygons.Cast<Tekla.Structures.Model.Polygon>().Select(p => string.Join(" ", p.Points.Cast<Point>()))));
            }
            else if (modelObject is BooleanPart)
            {
                BooleanPart cut = (BooleanPart)modelObject;
                // A cut is shown by the part it cuts and the profile of the part that cuts it.
                text += string.Format(" cuts {0} with profile {1}", cut.Father.Identifier.ID, cut.OperativePart.Profile.ProfileString);
            }
            else if (assembly != null)
            {
                text += " main part " + assembly.GetMainPart().Identifier.ID
                    + " secondaries " + string.Join(" ", assembly.GetSecondaries().Cast<ModelObject>().Select(o => o.Identifier.ID))
                    + " sub-assemblies " + string.Join(" ", assembly.GetSubAssemblies().Cast<ModelObject>().Select(o => o.Identifier.ID))
                    + " components " + string.Join(" ", assembly.GetComponents().Cast<ModelObject>().Select(o => o.Identifier.ID));
            }
            return text;
        }
    }
}
