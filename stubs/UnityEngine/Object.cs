// Stand-in for the Unity engine: the base of scene objects, which compares equal to null once destroyed.
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal virtual bool Gone => false;

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.Gone, bNull = b is null || b.Gone;
            return aNull || bNull ? aNull == bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => base.Equals(other);
        public override int GetHashCode() => base.GetHashCode();

        /// <summary>The object leaves the scene at the end of this frame.</summary>
        public static void Destroy(GameObject obj) => obj.destroying = true;

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation) => original.Copy(position, rotation);

        public static T[] FindObjectsOfType<T>() where T : Component => Engine.InScene<T>().ToArray();
    }
}
