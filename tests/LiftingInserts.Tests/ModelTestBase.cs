/*
 * Gives each test a new empty model in a temporary folder, plus helpers to add beams, collect
 * message boxes and query the model. xUnit builds one instance per test and disposes it
 * afterwards, so the folder made in the constructor lasts for one test and is then deleted with
 * its contents. Messages and All<T> are static and act on whatever model is open, which lets tests
 * call Model.StartNew mid-test.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Model;

namespace LiftingInserts.Tests
{
    /// <summary>Each test starts a new empty model in a folder of its own.</summary>
    public abstract class ModelTestBase : IDisposable
    {
        /// <summary>
        /// A new GUID per instance keeps separate tests from sharing a model folder.
        /// </summary>
        protected readonly string Folder = Path.Combine(Path.GetTempPath(), "LiftingInsertsTests", Guid.NewGuid().ToString("N"));

        protected ModelTestBase()
        {
            // The attributes subfolder must exist before attribute files are written into it.
            Directory.CreateDirectory(Path.Combine(Folder, "attributes"));
            Model.StartNew(Folder);
        }

        public void Dispose() { Directory.Delete(Folder, true); }

        protected static Beam AddBeam(Point start, Point end, string profile, string material, string partClass)
        {
            Beam beam = new Beam(start, end);
            beam.Profile.ProfileString = profile;
            beam.Material.MaterialString = material;
            beam.Class = partClass;
            beam.Insert();
            return beam;
        }

        /// <summary>Closes every message box that the action shows and hands back their texts.</summary>
        protected static List<string> Messages(Action action)
        {
            List<string> texts = new List<string>();
            // A WinForms timer ticks on the UI thread only while messages are pumped, which a
            // modal message box does; every 20 ms it closes each open form and records its text.
            using (Timer timer = new Timer { Interval = 20 })
            {
                timer.Tick += (sender, e) =>
                {
                    // ToList copies OpenForms first, because closing a form changes that
                    // collection during the loop.
                    foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                    {
                        // Message boxes keep their body text in the non-public field msgbox_text;
                        // forms without that field contribute their title instead.
                        FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                        texts.Add(text == null ? form.Text : (string)text.GetValue(form));
                        form.Close();
                    }
                };
                timer.Start();
                action();
            }
            return texts;
        }

        protected static IEnumerable<T> All<T>() where T : ModelObject
        {
            // The iterator is lazy: the selector runs on first enumeration, against the model open
            // at that moment.
            ModelObjectEnumerator objects = new Model().GetModelObjectSelector().GetAllObjects();
            while (objects.MoveNext())
            {
                T current = objects.Current as T;
                if (current != null) yield return current;
            }
        }
    }
}
