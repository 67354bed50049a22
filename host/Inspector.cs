// The host's stand-in for the Inspector: fills a script's serialized fields that the scene left unassigned.
// A script field gets the scene's component of that type; a GameObject, Transform or component field gets a
// blank placeholder object named after the field; an asset field a blank asset; an array the size the code
// indexes (given by the scene), otherwise an empty one; a string "".
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Host
{
    public static class Inspector
    {
        /// <summary>The placeholder objects of the screens' GameObject fields (their panels and buttons), for `show`.</summary>
        public static readonly List<GameObject> Placeholders = new List<GameObject>();

        static readonly Assembly s_Game = typeof(GameManager).Assembly;

        public static void Fill(Component script, params object[] sizesAndComponents)
        {
            Fill(script, null, false, sizesAndComponents);
        }

        /// <summary>For a screen's script: its panels and buttons are what `show` lists.</summary>
        public static void FillScreen(Component script, params object[] sizesAndComponents)
        {
            Fill(script, null, true, sizesAndComponents);
        }

        /// <summary>For a prefab: the placeholders are made as children of the prefab, so each copy has its own.</summary>
        public static void FillPrefab(Component script, params object[] sizesAndComponents)
        {
            Fill(script, script.transform, false, sizesAndComponents);
        }

        static void Fill(Component script, Transform parent, bool screen, object[] sizesAndComponents)
        {
            Dictionary<string, object> given = new Dictionary<string, object>();
            for (int i = 0; i + 1 < sizesAndComponents.Length; i += 2) given[(string)sizesAndComponents[i]] = sizesAndComponents[i + 1];
            for (Type t = script.GetType(); t != null && t.Assembly == s_Game; t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly || f.IsNotSerialized) continue;
                    if (!f.IsPublic && !f.IsDefined(typeof(SerializeField), false)) continue;
                    object current = f.GetValue(script);
                    if (current is Object o ? (bool)o : current != null) continue;
                    object value;
                    given.TryGetValue(f.Name, out value);
                    object made = Make(f.FieldType, f.Name, value, parent, screen);
                    if (made != null) f.SetValue(script, made);
                }
            }
        }

        static object Make(Type type, string name, object given, Transform parent, bool screen)
        {
            if (type == typeof(string)) return "";
            if (type.IsArray && type.GetArrayRank() == 1)
            {
                int size = given is int n ? n : 0;
                Array arr = Array.CreateInstance(type.GetElementType(), size);
                for (int i = 0; i < size; i++) arr.SetValue(Make(type.GetElementType(), name + "_" + i, null, parent, screen), i);
                return arr;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)) return Activator.CreateInstance(type);
            if (type.IsArray) return null;
            if (!typeof(Object).IsAssignableFrom(type)) return null;
            if (typeof(Component).IsAssignableFrom(type) && type.Assembly == s_Game) return Object.FindObjectOfType(type);
            if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
            {
                GameObject go = new GameObject(name, typeof(RectTransform));
                if (parent != null) go.transform.SetParent(parent, false);
                else if (screen && type == typeof(GameObject)) Placeholders.Add(go);
                if (given is Type[] extra)
                {
                    foreach (Type c in extra) go.AddComponent(c);
                }
                if (type == typeof(GameObject)) return go;
                if (type == typeof(Transform) || type == typeof(RectTransform)) return go.transform;
                return go.GetComponent(type) ?? go.AddComponent(type);
            }
            if (type == typeof(Texture2D)) return new Texture2D(4, 4) { name = name };
            if (type == typeof(Sprite)) return Sprite.Create(new Texture2D(4, 4) { name = name }, new Rect(0, 0, 4, 4), new Vector2(0.5f, 0.5f));
            if (type.IsAbstract) return null;
            Object asset = (Object)Activator.CreateInstance(type, true);
            asset.name = name;
            return asset;
        }
    }
}
