// Stand-in for the Tekla Structures API (Tekla.Structures.Model: components, their attributes and input):
// plain in-memory records; attribute sets are read from the model folder's attributes/ folder.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Tekla.Structures.Geometry3d;

namespace Tekla.Structures.Model
{
    public abstract class BaseComponent : ModelObject
    {
        public const int PLUGIN_OBJECT_NUMBER = -100000;

        private Dictionary<string, object> m_Attributes = new Dictionary<string, object>();

        public string Name { get; set; }
        public int Number { get; set; }
        internal string Label { get; private set; }

        public bool SetAttribute(string name, string value) { m_Attributes[name] = value; return true; }
        public bool SetAttribute(string name, double value) { m_Attributes[name] = value; return true; }
        public bool SetAttribute(string name, int value) { m_Attributes[name] = value; return true; }

        public bool GetAttribute(string name, ref string value)
        {
            object result;
            if (!m_Attributes.TryGetValue(name, out result) || !(result is string)) return false;
            value = (string)result;
            return true;
        }

        public bool GetAttribute(string name, ref double value)
        {
            object result;
            if (!m_Attributes.TryGetValue(name, out result) || !(result is double || result is int)) return false;
            value = Convert.ToDouble(result);
            return true;
        }

        public bool GetAttribute(string name, ref int value)
        {
            object result;
            if (!m_Attributes.TryGetValue(name, out result) || !(result is int)) return false;
            value = (int)result;
            return true;
        }

        /// <summary>
        /// These return the component's own attributes from SetAttribute and
        /// LoadAttributesFromFile. In Tekla Structures, the user-property getters return the
        /// object's user-defined attributes, which are kept apart from component attributes.
        /// </summary>
        public bool GetStringUserProperties(ref Hashtable values) { return FillTable(ref values, typeof(string)); }
        public bool GetDoubleUserProperties(ref Hashtable values) { return FillTable(ref values, typeof(double)); }
        public bool GetIntegerUserProperties(ref Hashtable values) { return FillTable(ref values, typeof(int)); }

        /// <summary>Reads "name value" lines from attributes/&lt;set&gt;.&lt;Name&gt; in the model folder.</summary>
        public bool LoadAttributesFromFile(string attributeSet)
        {
            // Only the attributes folder of the model is searched here, whereas Tekla Structures
            // also looks in the project, firm and system folders.
            Dictionary<string, object> values = ReadAttributeFile(attributeSet, Name);
            if (values == null)
            {
                return false;
            }
            foreach (KeyValuePair<string, object> value in values)
            {
                m_Attributes[value.Key] = value.Value;
            }
            return true;
        }

        public bool SetLabel(string label)
        {
            Label = label;
            return true;
        }

        /// <summary>Null where there is no such file; a value is an int, else a double, else a string.</summary>
        internal static Dictionary<string, object> ReadAttributeFile(string attributeSet, string name)
        {
            string path = Path.Combine(Model.Store.Folder, "attributes", attributeSet + "." + name);
            if (attributeSet == null || !File.Exists(path))
            {
                return null;
            }
            Dictionary<string, object> values = new Dictionary<string, object>();
            foreach (string line in File.ReadAllLines(path).Select(l => l.Trim()).Where(l => l.Length > 0))
            {
                string[] words = line.Split(new[] { ' ', '\t' }, 2, StringSplitOptions.RemoveEmptyEntries);
                string text = words.Length > 1 ? words[1].Trim() : "";
                int i;
                double d;
                values[words[0]] = int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out i) ? i
                    : double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out d) ? (object)d : text;
            }
            return values;
        }

        internal IEnumerable<KeyValuePair<string, object>> Attributes { get { return m_Attributes; } }

        private bool FillTable(ref Hashtable values, Type type)
        {
            foreach (KeyValuePair<string, object> attribute in m_Attributes.Where(a => a.Value.GetType() == type))
            {
                values[attribute.Key] = attribute.Value;
            }
            return true;
        }

        protected override void CopyParts(Matrix matrix) { m_Attributes = new Dictionary<string, object>(m_Attributes); }
    }

    public class Component : BaseComponent
    {
        private ComponentInput m_Input;

        public Component() { Name = ""; }

        public bool SetComponentInput(ComponentInput input)
        {
            m_Input = input;
            return true;
        }

        public ComponentInput GetComponentInput() { return m_Input; }

        /// <summary>A component without input is not inserted.</summary>
        public override bool Insert() { return m_Input != null && m_Input.Items.Count > 0 && base.Insert(); }

        protected override void CopyParts(Matrix matrix)
        {
            base.CopyParts(matrix);
            m_Input = m_Input == null ? null : m_Input.Transformed(matrix);
        }
    }

    public class InputItem
    {
        public enum InputTypeEnum { INPUT_1_OBJECT, INPUT_1_POINT }

        private readonly InputTypeEnum m_Type;
        private readonly object m_Data;

        internal InputItem(InputTypeEnum type, object data) { m_Type = type; m_Data = data; }

        public InputTypeEnum GetInputType() { return m_Type; }

        public object GetData() { return m_Data; }
    }

    public class ComponentInput : IEnumerable
    {
        internal readonly List<InputItem> Items = new List<InputItem>();

        public bool AddInputObject(ModelObject modelObject)
        {
            Items.Add(new InputItem(InputItem.InputTypeEnum.INPUT_1_OBJECT, modelObject));
            return true;
        }

        public bool AddOneInputPosition(Point point)
        {
            Items.Add(new InputItem(InputItem.InputTypeEnum.INPUT_1_POINT, new Point(point)));
            return true;
        }

        public IEnumerator GetEnumerator() { return Items.GetEnumerator(); }

        internal ComponentInput Transformed(Matrix matrix)
        {
            ComponentInput input = new ComponentInput();
            foreach (InputItem item in Items)
            {
                Point point = item.GetData() as Point;
                input.Items.Add(point == null ? item : new InputItem(item.GetInputType(), matrix.Transform(point)));
            }
            return input;
        }
    }
}
