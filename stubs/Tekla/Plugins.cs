// Stand-in for the Tekla Structures API (Tekla.Structures.Plugins and Tekla.Structures.Model.UI): the
// plug-in base and attributes, the user's pick, and PluginHost, which does the host program's part of
// running a plug-in (for the example and the tests).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Tekla.Structures.Model;
using Tekla.Structures.Model.UI;

namespace Tekla.Structures.Plugins
{
    [AttributeUsage(AttributeTargets.Class)]
    public class PluginAttribute : Attribute
    {
        public string Name { get; private set; }

        public PluginAttribute(string name) { Name = name; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class StructuresFieldAttribute : Attribute
    {
        public string AttributeName { get; private set; }

        public StructuresFieldAttribute(string attributeName) { AttributeName = attributeName; }
    }

    public abstract class PluginBase
    {
        internal const int DEFAULT_INT = int.MinValue;
        internal const double DEFAULT_DOUBLE = int.MinValue;
        internal const string DEFAULT_STRING = "";

        public class InputDefinition
        {
            private readonly object m_Input;

            public InputDefinition(Identifier id) { m_Input = id; }

            public object GetInput() { return m_Input; }
        }

        /// <summary>The plug-in's own component in the model.</summary>
        public Identifier Identifier { get; internal set; }

        public abstract List<InputDefinition> DefineInput();

        public abstract bool Run(List<InputDefinition> Input);

        /// <summary>True for a field that the attribute set left blank.</summary>
        protected static bool IsDefaultValue(int value) { return value == DEFAULT_INT; }
        protected static bool IsDefaultValue(double value) { return value == DEFAULT_DOUBLE; }
        protected static bool IsDefaultValue(string value) { return value == DEFAULT_STRING; }
    }

    /// <summary>
    /// The host program's part: inserts the plug-in's component, fills its data from an attribute set
    /// (attributes/&lt;set&gt;.&lt;plug-in name&gt;), hands over the pick and runs it; objects inserted during a
    /// run are its children, and a run deletes the previous run's children that it did not insert again.
    /// </summary>
    public static class PluginHost
    {
        private class RunningPlugin
        {
            public PluginBase Plugin;
            public object Data;
            public List<PluginBase.InputDefinition> Input;
        }

        private static readonly Dictionary<int, RunningPlugin> PLUGINS = new Dictionary<int, RunningPlugin>();

        public static Component Insert(Type pluginType, string attributeSet, ModelObject pick)
        {
            Component component = new Component { Name = pluginType.GetCustomAttribute<PluginAttribute>().Name, Number = BaseComponent.PLUGIN_OBJECT_NUMBER };
            ComponentInput input = new ComponentInput();
            input.AddInputObject(pick);
            component.SetComponentInput(input);
            component.Insert();

            ConstructorInfo constructor = pluginType.GetConstructors().Single();
            RunningPlugin running = new RunningPlugin { Data = Activator.CreateInstance(constructor.GetParameters()[0].ParameterType) };
            Fill(running.Data, component, attributeSet);
            running.Plugin = (PluginBase)constructor.Invoke(new[] { running.Data });
            running.Plugin.Identifier = new Identifier(component.Identifier.ID);
            Picker.Picked = pick;
            running.Input = running.Plugin.DefineInput();
            PLUGINS[component.Identifier.ID] = running;
            Run(component);
            return component;
        }

        /// <summary>The user's modify: the same plug-in object and input, with the data of another attribute set when given.</summary>
        public static bool Modify(Component component, string attributeSet)
        {
            if (attributeSet != null)
            {
                Fill(PLUGINS[component.Identifier.ID].Data, component, attributeSet);
            }
            return Run(component);
        }

        private static bool Run(Component component)
        {
            int id = component.Identifier.ID;
            List<int> children = new List<int>();
            bool bResult;
            Model.Model.Store.RunningPluginChildren = children;
            try
            {
                bResult = PLUGINS[id].Plugin.Run(PLUGINS[id].Input);
            }
            finally
            {
                Model.Model.Store.RunningPluginChildren = null;
            }
            List<int> previous;
            if (Model.Model.Store.Children.TryGetValue(id, out previous))
            {
                previous.Except(children).ToList().ForEach(Model.Model.Store.Delete);
            }
            Model.Model.Store.Children[id] = children.Distinct().Where(c => Model.Model.Store.GetGlobal(c) != null).ToList();
            return bResult;
        }

        /// <summary>Fields that the set does not give are left blank for IsDefaultValue.</summary>
        private static void Fill(object data, Component component, string attributeSet)
        {
            Dictionary<string, object> values = BaseComponent.ReadAttributeFile(attributeSet, component.Name) ?? new Dictionary<string, object>();
            foreach (FieldInfo field in data.GetType().GetFields())
            {
                StructuresFieldAttribute attribute = field.GetCustomAttribute<StructuresFieldAttribute>();
                if (attribute == null)
                {
                    continue;
                }
                object value;
                bool bGiven = values.TryGetValue(attribute.AttributeName, out value);
                if (field.FieldType == typeof(string))
                {
                    field.SetValue(data, bGiven ? Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture) : PluginBase.DEFAULT_STRING);
                    if (bGiven) component.SetAttribute(attribute.AttributeName, (string)field.GetValue(data));
                }
                else if (field.FieldType == typeof(double))
                {
                    field.SetValue(data, bGiven ? Convert.ToDouble(value) : PluginBase.DEFAULT_DOUBLE);
                    if (bGiven) component.SetAttribute(attribute.AttributeName, (double)field.GetValue(data));
                }
                else
                {
                    field.SetValue(data, bGiven ? Convert.ToInt32(value) : PluginBase.DEFAULT_INT);
                    if (bGiven) component.SetAttribute(attribute.AttributeName, (int)field.GetValue(data));
                }
            }
            component.Modify();
        }
    }
}

namespace Tekla.Structures.Model.UI
{
    /// <summary>The user's click: hands back the object that the host part set.</summary>
    public class Picker
    {
        public enum PickObjectEnum { PICK_ONE_PART }

        internal static ModelObject Picked;

        public ModelObject PickObject(PickObjectEnum type, string prompt) { return Picked; }
    }
}
