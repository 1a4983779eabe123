// Stand-in for the Unity engine: a scene object made of components; a prefab is one kept out of the scene.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class GameObject : Object
    {
        public string name, tag = "Untagged";
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();
        internal bool destroying, removed;
        internal override bool Gone => removed;

        public GameObject(string name = "GameObject", bool prefab = false)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            if (!prefab) Engine.objects.Add(this);
        }

        public T AddComponent<T>() where T : Component, new() => (T)Add(new T());

        Component Add(Component component)
        {
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name);

        public static GameObject FindWithTag(string tag) => Engine.objects.FirstOrDefault(o => o.tag == tag);

        /// <summary>
        /// A copy in the scene: each component new, with the public fields copied; a field pointing at this
        /// object or one of its components points at the copy's.
        /// </summary>
        internal GameObject Copy(Vector3 position, Quaternion rotation)
        {
            var copy = new GameObject(name + "(Clone)") { tag = tag };
            foreach (var component in components.Skip(1)) copy.Add((Component)Activator.CreateInstance(component.GetType()));
            for (int i = 0; i < components.Count; i++)
                foreach (var field in components[i].GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
                {
                    object value = field.GetValue(components[i]);
                    int own = components.IndexOf(value as Component);
                    field.SetValue(copy.components[i], ReferenceEquals(value, this) ? copy : own >= 0 ? copy.components[own] : value);
                }
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }
    }
}
