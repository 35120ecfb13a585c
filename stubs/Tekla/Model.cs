// Stand-in for the Tekla Structures API (Tekla.Structures.Model: the model and its work plane): one
// in-memory model a process, objects kept in global coordinates, handed back in the current work plane.
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Tekla.Structures.Geometry3d;

namespace Tekla.Structures.Model
{
    /// <summary>
    /// Creating a Model here only reaches the in-memory store, and it works without any host
    /// program. In Tekla Structures, a Model connects to a model that is open in a running Tekla
    /// Structures.
    /// </summary>
    public class Model
    {
        internal static ModelStore Store = new ModelStore(Directory.GetCurrentDirectory());

        /// <summary>For the host part: starts a new empty model whose files (attributes/) lie in the folder.</summary>
        public static void StartNew(string modelFolder) { Store = new ModelStore(modelFolder); }

        public WorkPlaneHandler GetWorkPlaneHandler() { return new WorkPlaneHandler(); }

        public ModelObjectSelector GetModelObjectSelector() { return new ModelObjectSelector(); }

        public ModelObject SelectModelObject(Identifier id) { return Store.GetLocal(id.ID); }
    }

    public class WorkPlaneHandler
    {
        public TransformationPlane GetCurrentTransformationPlane() { return Model.Store.WorkPlane; }

        public bool SetCurrentTransformationPlane(TransformationPlane plane)
        {
            Model.Store.WorkPlane = plane;
            return true;
        }
    }

    /// <summary>A work plane given by a coordinate system in global coordinates.</summary>
    public class TransformationPlane
    {
        public Matrix TransformationMatrixToGlobal { get; private set; }
        public Matrix TransformationMatrixToLocal { get; private set; }

        public TransformationPlane() : this(new CoordinateSystem()) { }

        public TransformationPlane(CoordinateSystem cs)
        {
            Vector x = new Vector(cs.AxisX);
            x.Normalize();
            Vector z = x.Cross(cs.AxisY);
            z.Normalize();
            Vector y = z.Cross(x);
            TransformationMatrixToGlobal = Matrix.FromAxes(cs.Origin, x, y, z);
            Vector origin = new Vector(cs.Origin);
            TransformationMatrixToLocal = Matrix.FromAxes(new Point(-origin.Dot(x), -origin.Dot(y), -origin.Dot(z)),
                new Vector(x.X, y.X, z.X), new Vector(x.Y, y.Y, z.Y), new Vector(x.Z, y.Z, z.Z));
        }
    }

    public class ModelObjectSelector
    {
        public ModelObjectEnumerator GetAllObjects() { return new ModelObjectEnumerator(Model.Store.Objects.Keys.ToList()); }
    }

    /// <summary>Hands back fresh objects in the work plane current when each is reached.</summary>
    public class ModelObjectEnumerator : IEnumerator
    {
        private readonly List<int> m_Ids;
        private int m_Index = -1;

        internal ModelObjectEnumerator(List<int> ids) { m_Ids = ids; }

        public ModelObject Current { get { return Model.Store.GetLocal(m_Ids[m_Index]); } }
        object IEnumerator.Current { get { return Current; } }

        public bool MoveNext()
        {
            do { m_Index++; } while (m_Index < m_Ids.Count && !Model.Store.Objects.ContainsKey(m_Ids[m_Index]));
            return m_Index < m_Ids.Count;
        }

        public void Reset() { m_Index = -1; }
    }

    /// <summary>The one model's objects in global coordinates, the current work plane and the plug-in children.</summary>
    internal class ModelStore
    {
        public readonly string Folder;
        public readonly SortedDictionary<int, ModelObject> Objects = new SortedDictionary<int, ModelObject>();
        public readonly Dictionary<int, List<int>> Children = new Dictionary<int, List<int>>();
        public TransformationPlane WorkPlane = new TransformationPlane();
        public List<int> RunningPluginChildren;
        private int m_NextId = 1000;

        public ModelStore(string folder) { Folder = folder; }

        public ModelObject GetGlobal(int id)
        {
            ModelObject stored;
            return Objects.TryGetValue(id, out stored) ? stored : null;
        }

        public ModelObject GetLocal(int id)
        {
            ModelObject stored = GetGlobal(id);
            return stored == null ? null : stored.CopyTransformed(WorkPlane.TransformationMatrixToLocal);
        }

        public int Store(ModelObject modelObject, bool bInsert)
        {
            ModelObject old = GetGlobal(modelObject.Identifier.ID);
            if (old == null && !bInsert)
            {
                return 0;
            }
            if (old == null)
            {
                modelObject.Identifier.ID = NewId();
            }
            ModelObject stored = modelObject.CopyTransformed(WorkPlane.TransformationMatrixToGlobal);
            Objects[modelObject.Identifier.ID] = stored;
            stored.Stored(old);
            if (bInsert && RunningPluginChildren != null)
            {
                RunningPluginChildren.Add(modelObject.Identifier.ID);
            }
            return modelObject.Identifier.ID;
        }

        public int NewId() { return m_NextId++; }

        public void Delete(int id)
        {
            ModelObject stored = GetGlobal(id);
            if (stored == null)
            {
                return;
            }
            Objects.Remove(id);
            stored.Deleted();
            foreach (Assembly assembly in Objects.Values.OfType<Assembly>())
            {
                assembly.Forget(id);
            }
            foreach (List<int> children in Children.Values)
            {
                children.Remove(id);
            }
        }
    }
}
