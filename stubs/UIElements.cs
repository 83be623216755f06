// Stands in for Unity's UI Toolkit (UnityEngine.UIElements): a UIDocument reads its elements from a .uxml file.
using System.Xml.Linq;

namespace UnityEngine.UIElements
{
    public struct Length
    {
        public float value;
        public static Length Percent(float value) => new() { value = value };
        public override string ToString() => $"{value:0.#}%";
    }

    public class Style { public Length width; }

    public class VisualElement
    {
        public string name;
        public Style style = new();
        public List<VisualElement> children = new();
        public T Q<T>(string name) where T : VisualElement =>
            children.Select(c => c.name == name ? c as T : c.Q<T>(name)).FirstOrDefault(e => e != null);
    }

    public class UIDocument : Component
    {
        public string uxml;
        VisualElement root;
        /// <summary>
        /// Unity builds this tree from an assigned VisualTreeAsset; this stub parses a uxml path
        /// under the app's base directory.
        /// </summary>
        public VisualElement rootVisualElement => root ??= Load(XElement.Load(Path.Combine(AppContext.BaseDirectory, uxml)));
        static VisualElement Load(XElement x) => new() { name = (string)x.Attribute("name"), children = x.Elements().Select(Load).ToList() };
    }
}
