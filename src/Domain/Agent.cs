/*
 * Holds an entity's identity, transform and speeds, plus a string-keyed attribute bag where other
 * code attaches arbitrary objects. KartPlayer, for example, reads a rigidbody, the wheels and a
 * center-of-mass transform from it by name.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
namespace Karting.Domain
{
    public class Agent
    {
        private IDictionary<string, object> attrs;

        public string ID { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string Prefab { get; set; }
        public Vector3 Position { get; set; }
        public Quaternion Rotation { get; set; }
        public Vector3 Scale { get; set; }
        public float MoveVelocity { get; set; }
        public float RotateVelocity { get; set; }

        public Agent()
        {
            // Each instance gets a fresh GUID in "N" format, which is 32 hex digits without
            // hyphens.
            ID = Guid.NewGuid().ToString("N");
            Position = Vector3.zero;
            Rotation = Quaternion.identity;
            Scale = Vector3.one;
            MoveVelocity = 0f;
            RotateVelocity = 0f;
            attrs = new Dictionary<String, object>();
        }

        public void SetAttr(string name, object obj)
        {
            // Removing first turns this into an overwrite, because Add alone would throw on an
            // existing key.
            attrs.Remove(name);
            attrs.Add(name, obj);
        }

        public void RemoveAttr(string name)
        {
            attrs.Remove(name);
        }

        public object GetAttr(string name)
        {
            if(attrs.ContainsKey(name))
            {
                return attrs[name];
            }
            return null;
        }

        public void SetAttr(object obj)
        {
            // The key is the runtime type's full name, so GetAttr<T> finds the object only when T
            // is that exact type, not a base class or interface.
            Type type = obj.GetType();
            SetAttr(type.FullName, obj);
        }

        public T GetAttr<T>()
        {
            Type type = typeof(T);
            return (T)GetAttr(type.FullName);
        }
    }
}
