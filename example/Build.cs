// Small helpers to write the scenes and prefabs as plain data: objects with a name, tag, parent,
// position and the components the scripts look up. Art is a blank placeholder.
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
    public static class Build
    {
        public static GameObject Obj(string name, GameObject parent = null, string tag = null, float x = 0, float y = 0, float z = 0)
        {
            var go = new GameObject(name);
            if (tag != null) go.tag = tag;
            if (parent != null) go.transform.SetParent(parent.transform, false);
            go.transform.localPosition = new Vector3(x, y, z);
            return go;
        }

        public static T Add<T>(this GameObject go, Action<T> set = null) where T : Component
        {
            T c = go.AddComponent<T>();
            if (set != null) set(c);
            return c;
        }

        public static GameObject Turned(this GameObject go, float yaw)
        {
            go.transform.localRotation = Quaternion.Euler(0, yaw, 0);
            return go;
        }

        public static SphereCollider Sphere(this GameObject go, float radius, bool trigger = true)
        {
            return go.Add<SphereCollider>(c => { c.radius = radius; c.isTrigger = trigger; });
        }

        // A child carrying a blank mesh.
        public static MeshRenderer Mesh(this GameObject go, string name = "Model", bool enabled = true)
        {
            return Obj(name, go).Add<MeshRenderer>(r => r.enabled = enabled);
        }

        // A character as NPC expects it: an Animator and a Rigidbody beside a trigger sphere.
        public static GameObject Creature(string name, GameObject parent, string tag, float x, float y, float z, float radius = 2f, bool trigger = true)
        {
            GameObject go = Obj(name, parent, tag, x, y, z);
            // Off until the player comes near (NPCManager, the detection sphere).
            go.Add<Animator>(a => a.enabled = false);
            go.Add<Rigidbody>(r => r.useGravity = false);
            go.Sphere(radius, trigger);
            go.Mesh("Body");
            return go;
        }

        public static ParticleSystem Particles(this GameObject go, bool loop, float duration = 1f, float lifetime = 1f, bool playOnAwake = true)
        {
            return go.Add<ParticleSystem>(p => { p.loop = loop; p.duration = duration; p.startLifetime = lifetime; p.playOnAwake = playOnAwake; });
        }

        public static Text Label(string name, GameObject parent, string tag = null, string text = "")
        {
            return Obj(name, parent, tag).Add<Text>(t => t.text = text);
        }

        public static CanvasGroup Group(string name, GameObject parent, string tag = null, float alpha = 1f)
        {
            return Obj(name, parent, tag).Add<CanvasGroup>(g => g.alpha = alpha);
        }

        public static GameObject Button(string name, GameObject parent)
        {
            GameObject go = Obj(name, parent);
            go.Add<Image>();
            go.Add<UnityEngine.UI.Button>();
            go.Add<CanvasGroup>();
            return go;
        }

        public static T Named<T>(string name) where T : UnityEngine.Object, new()
        {
            var asset = new T();
            asset.name = name;
            return asset;
        }
    }
}
