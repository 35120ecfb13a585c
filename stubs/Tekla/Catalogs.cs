// Stand-in for the Tekla Structures API (Tekla.Structures.Catalogs): the rebar catalogue, read from the
// small data file RebarCatalogue.txt shipped beside this library (grade, size, usage, actual diameter).
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace Tekla.Structures.Catalogs
{
    public class RebarItem
    {
        public string Grade;
        public string Size;
        public string Usage;
        public double ActualDiameter;
    }

    public class RebarItemEnumerator : IEnumerator
    {
        private readonly List<RebarItem> m_Items;
        private int m_Index = -1;

        internal RebarItemEnumerator(List<RebarItem> items) { m_Items = items; }

        public RebarItem Current { get { return m_Items[m_Index]; } }
        object IEnumerator.Current { get { return Current; } }

        public bool MoveNext() { return ++m_Index < m_Items.Count; }

        public void Reset() { m_Index = -1; }
    }

    public class CatalogHandler
    {
        public RebarItemEnumerator GetRebarItems()
        {
            // Reads a file beside this library; Tekla Structures returns its environment's rebar
            // catalogue.
            string path = Path.Combine(Path.GetDirectoryName(new System.Uri(typeof(CatalogHandler).Assembly.CodeBase).LocalPath), "RebarCatalogue.txt");
            List<RebarItem> items = File.ReadAllLines(path)
                .Select(l => l.Split(new[] { ' ', '\t' }, System.StringSplitOptions.RemoveEmptyEntries))
                .Where(w => w.Length == 4 && !w[0].StartsWith("#"))
                .Select(w => new RebarItem { Grade = w[0], Size = w[1], Usage = w[2], ActualDiameter = double.Parse(w[3], CultureInfo.InvariantCulture) })
                .ToList();
            return new RebarItemEnumerator(items);
        }
    }
}
