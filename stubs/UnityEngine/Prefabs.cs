// The stand-in's prefabs. A prefab file is plain text, one object a line, root first:
//   <path from the root>\t<Component>[,<Component>...][\t<field>=<value> ...]
// (the root's line holds its name). The third cell, pairs split by spaces, sets fields of the
// line's components as the editor saves them: a number, true/false, a name of an enum, a text
// (no spaces) or a vector ("x,y,z": a collider's size, an object's localPosition); a reference
// field takes the name of an object in the prefab (an array or a list, names split by commas);
// "active=false" saves the object inactive. A script's serialized reference field
// (public or [SerializeField], of a UnityEngine.Object type) left unset is bound to the object of
// its name in the prefab, the nearest one under the script's own object first, or that object's
// component of the field's type (else a component of that type on the script's own object); a
// line "@<field>\t<resource path>" binds it to another prefab; a field left unbound gets a blank
// placeholder child of its own, named after it, with that component. Instantiate clones a tree,
// copying the serialized fields as the engine does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute { }

    /// <summary>Lets a script run in the editor too; the player loop runs every script alike.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ExecuteInEditMode : Attribute { }

    /// <summary>Marks an assembly of stand-ins: its own fields are not bound by the prefab loader.</summary>
    [AttributeUsage(AttributeTargets.Assembly)]
    public sealed class StandInAttribute : Attribute { }

    internal static class Prefabs
    {
        internal static GameObject Load(string file, Dictionary<string, Object> cache, string key)
        {
            GameObject root = null;
            Dictionary<string, string> links = new Dictionary<string, string>();
            List<KeyValuePair<GameObject, string>> values = new List<KeyValuePair<GameObject, string>>();
            foreach (string raw in File.ReadAllLines(file))
            {
                string line = raw.TrimEnd('\r');
                if (line.Trim().Length == 0)
                    continue;
                string[] cells = line.Split('\t');
                if (cells[0].StartsWith("@"))
                {
                    links[cells[0].Substring(1)] = cells[1].Trim();
                    continue;
                }
                GameObject go;
                if (root == null)
                    go = root = new GameObject(cells[0], true);
                else
                    go = At(root, cells[0]);
                if (cells.Length > 1)
                {
                    foreach (string name in cells[1].Split(','))
                    {
                        if (name.Trim().Length == 0)
                            continue;
                        Type type = GameObject.FindType(name.Trim());
                        if (type == null)
                            throw new InvalidDataException(file + ": no component named " + name);
                        // A component type that is named twice on a line, or is already on the
                        // object, is added only once. Unity lets an object carry several
                        // components of one type.
                        if (go.GetComponent(type) == null)
                            go.AddComponentRaw(type);
                    }
                }
                if (cells.Length > 2)
                    values.Add(new KeyValuePair<GameObject, string>(go, cells[2]));
            }
            root.name = Path.GetFileNameWithoutExtension(file);
            cache[key] = root;
            Queue<Component> pending = new Queue<Component>();
            HashSet<GameObject> placeholders = new HashSet<GameObject>();
            foreach (Component c in root.GetComponentsInChildren<Component>(true))
                pending.Enqueue(c);
            foreach (KeyValuePair<GameObject, string> line in values)
                foreach (string pair in line.Value.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
                    SetValue(file, line.Key, pair.Substring(0, pair.IndexOf('=')), pair.Substring(pair.IndexOf('=') + 1), root, pending);
            while (pending.Count > 0)
                Bind(pending.Dequeue(), root, links, pending, placeholders);
            return root;
        }

        /// <summary>Sets the field of that name of the object's components (or the object's active state) from its text.</summary>
        private static void SetValue(string file, GameObject go, string name, string text, GameObject root, Queue<Component> pending)
        {
            if (name == "active")
            {
                go.m_ActiveSelf = bool.Parse(text);
                return;
            }
            foreach (Component c in go.m_Components)
            {
                FieldInfo field = SerializedFields(c.GetType()).Find(f => f.Name == name);
                if (field == null)
                    continue;
                Type type = field.FieldType;
                object value;
                if (type.IsArray && typeof(Object).IsAssignableFrom(type.GetElementType()))
                {
                    string[] names = text.Split(',');
                    Array array = Array.CreateInstance(type.GetElementType(), names.Length);
                    for (int i = 0; i < names.Length; i++)
                        array.SetValue(ValueOn(NamedOrFail(file, root, names[i]), type.GetElementType(), pending), i);
                    value = array;
                }
                else if (ObjectList(type) != null)
                {
                    IList list = (IList)Activator.CreateInstance(type);
                    foreach (string named in text.Split(','))
                        list.Add(ValueOn(NamedOrFail(file, root, named), ObjectList(type), pending));
                    value = list;
                }
                else if (typeof(Object).IsAssignableFrom(type))
                    value = ValueOn(NamedOrFail(file, root, text), type, pending);
                else if (type.IsEnum)
                    value = Enum.Parse(type, text);
                else if (type == typeof(Vector3))
                {
                    string[] v = text.Split(',');
                    value = new Vector3(float.Parse(v[0], CultureInfo.InvariantCulture), float.Parse(v[1], CultureInfo.InvariantCulture), float.Parse(v[2], CultureInfo.InvariantCulture));
                }
                else
                    value = Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
                field.SetValue(c, value);
                return;
            }
            throw new InvalidDataException(file + ": no field " + name + " on " + go.name);
        }

        /// <summary>The element type of a list of engine objects (which the engine saves as it does an array), else null.</summary>
        private static Type ObjectList(Type type)
        {
            if (!type.IsGenericType || type.GetGenericTypeDefinition() != typeof(List<>))
                return null;
            Type element = type.GetGenericArguments()[0];
            return typeof(Object).IsAssignableFrom(element) ? element : null;
        }

        private static GameObject NamedOrFail(string file, GameObject root, string name)
        {
            GameObject named = Named(root, name);
            if (named == null)
                throw new InvalidDataException(file + ": no object named " + name);
            return named;
        }

        private static GameObject At(GameObject root, string path)
        {
            Transform current = root.transform;
            foreach (string part in path.Split('/'))
            {
                Transform next = current.Find(part);
                if (next == null)
                {
                    next = new GameObject(part, true).transform;
                    next.SetParent(current);
                }
                current = next;
            }
            return current.gameObject;
        }

        private static void Bind(Component component, GameObject root, Dictionary<string, string> links, Queue<Component> pending, HashSet<GameObject> placeholders)
        {
            foreach (FieldInfo field in SerializedFields(component.GetType()))
            {
                Type type = field.FieldType;
                // Unity leaves an unassigned reference field null. Here each serialized field
                // still null after the file's values are set is filled by the steps below.
                if (field.DeclaringType.Assembly.IsDefined(typeof(StandInAttribute), false) || field.GetValue(component) != null)
                    continue;
                if (type.IsArray && typeof(Object).IsAssignableFrom(type.GetElementType()))
                {
                    field.SetValue(component, Array.CreateInstance(type.GetElementType(), 0));
                    continue;
                }
                if (ObjectList(type) != null)
                {
                    field.SetValue(component, Activator.CreateInstance(type));
                    continue;
                }
                if (!typeof(Object).IsAssignableFrom(type))
                    continue;
                object value;
                string link;
                if (links.TryGetValue(field.Name, out link))
                {
                    Object linked = Resources.Load(link);
                    value = linked is GameObject ? ValueOn((GameObject)linked, type, pending) : linked;
                }
                else if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
                {
                    GameObject named = Named(component.gameObject, field.Name);
                    if (named == null)
                    {
                        named = Named(root, field.Name);
                        if (named != null && placeholders.Contains(named))
                            named = null;
                    }
                    if (named == null && type != typeof(GameObject) && type != typeof(Transform) && component.gameObject.GetComponent(type) != null)
                        named = component.gameObject;
                    if (named == null)
                    {
                        named = new GameObject(field.Name, true);
                        named.transform.SetParent(component.transform);
                        placeholders.Add(named);
                    }
                    value = ValueOn(named, type, pending);
                }
                else
                {
                    // An engine object that is neither a GameObject nor a Component, such as a
                    // Texture or an AudioClip, gets a blank new instance named after the field,
                    // where Unity would leave it null. A field of an abstract type stays null.
                    value = type.IsAbstract ? null : Activator.CreateInstance(type, true);
                    if (value != null)
                        ((Object)value).name = field.Name;
                }
                field.SetValue(component, value);
            }
        }

        private static object ValueOn(GameObject go, Type type, Queue<Component> pending)
        {
            if (type == typeof(GameObject) || type == typeof(Object))
                return go;
            if (type == typeof(Transform))
                return go.transform;
            Component found = go.GetComponent(type);
            if (found == null && !type.IsAbstract)
            {
                found = go.AddComponentRaw(type);
                pending.Enqueue(found);
            }
            return found;
        }

        private static GameObject Named(GameObject go, string name)
        {
            Queue<Transform> queue = new Queue<Transform>();
            queue.Enqueue(go.transform);
            while (queue.Count > 0)
            {
                Transform t = queue.Dequeue();
                if (t.name == name)
                    return t.gameObject;
                foreach (Transform child in t.m_Children)
                    queue.Enqueue(child);
            }
            return null;
        }

        /// <summary>The fields the engine saves with a script: public, or marked [SerializeField].</summary>
        internal static List<FieldInfo> SerializedFields(Type type)
        {
            List<FieldInfo> fields = new List<FieldInfo>();
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false) || typeof(Delegate).IsAssignableFrom(f.FieldType))
                        continue;
                    // The field's type is not checked. A public field of a type Unity does not
                    // save, such as a Dictionary, is counted here too.
                    if (f.IsPublic || f.IsDefined(typeof(SerializeField), false))
                        fields.Add(f);
                }
            }
            return fields;
        }

        /// <summary>A copy of the object's tree (or of the tree of the component's object), put in the scene.</summary>
        internal static Object Clone(Object original, Transform parent)
        {
            GameObject source = original is GameObject ? (GameObject)original : ((Component)original).gameObject;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject copy = CloneTree(source, map);
            foreach (KeyValuePair<Object, Object> pair in new List<KeyValuePair<Object, Object>>(map))
            {
                if (!(pair.Key is Component) || pair.Key is Transform)
                    continue;
                foreach (FieldInfo field in SerializedFields(pair.Key.GetType()))
                {
                    object value;
                    if (CopyValue(field.GetValue(pair.Key), map, out value))
                        field.SetValue(pair.Value, value);
                }
            }
            copy.name = source.name + "(Clone)";
            List<GameObject> tree = new List<GameObject>();
            PlayerLoop.CollectAll(copy, tree);
            foreach (GameObject go in tree)
                go.m_IsAsset = false;
            copy.transform.m_Parent = null;
            PlayerLoop.AddRoot(copy);
            if (parent != null)
                copy.transform.SetParent(parent);
            foreach (GameObject go in tree)
                if (go.activeInHierarchy)
                    foreach (Component c in go.m_Components.ToArray())
                        if (go.activeInHierarchy && !c.m_Destroyed)
                            PlayerLoop.Awaken(c);
            return original is GameObject ? (Object)copy : map[original];
        }

        private static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
        {
            GameObject go = new GameObject(source.name, true);
            go.m_ActiveSelf = source.m_ActiveSelf;
            go.transform.localPosition = source.transform.localPosition;
            go.transform.localRotation = source.transform.localRotation;
            go.transform.localScale = source.transform.localScale;
            map[source] = go;
            map[source.transform] = go.transform;
            foreach (Component c in source.m_Components)
            {
                if (c is Transform || c.m_Destroyed)
                    continue;
                Component copy = go.AddComponentRaw(c.GetType());
                if (c is Behaviour)
                    ((Behaviour)copy).m_Enabled = ((Behaviour)c).m_Enabled;
                map[c] = copy;
            }
            foreach (Transform child in source.transform.m_Children)
            {
                GameObject childCopy = CloneTree(child.gameObject, map);
                childCopy.transform.m_Parent = go.transform;
                go.transform.m_Children.Add(childCopy.transform);
            }
            return go;
        }

        private static bool CopyValue(object value, Dictionary<Object, Object> map, out object copy)
        {
            copy = value;
            if (value == null || value is string || value.GetType().IsValueType)
                return true;
            if (value is Object)
            {
                Object mapped;
                if (map.TryGetValue((Object)value, out mapped))
                    copy = mapped;
                return true;
            }
            if (value is Array)
            {
                Array source = (Array)value;
                Array array = Array.CreateInstance(source.GetType().GetElementType(), source.Length);
                for (int i = 0; i < source.Length; i++)
                {
                    object item;
                    if (!CopyValue(source.GetValue(i), map, out item))
                        return false;
                    array.SetValue(item, i);
                }
                copy = array;
                return true;
            }
            if (value.GetType().IsGenericType && value.GetType().GetGenericTypeDefinition() == typeof(List<>))
            {
                IList list = (IList)Activator.CreateInstance(value.GetType());
                foreach (object element in (IList)value)
                {
                    object item;
                    if (!CopyValue(element, map, out item))
                        return false;
                    list.Add(item);
                }
                copy = list;
                return true;
            }
            // A value of any other reference type is not copied, and the clone keeps what its own
            // initializers set. This covers an instance of a [Serializable] class, or an array or
            // list holding one. Unity's Instantiate copies such values field by field.
            return false;
        }
    }
}
