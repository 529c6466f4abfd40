// Stand-in for the Unity engine (UnityEngine.Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform): Unity can't run here and is not rebuilt. Only the members that the
// game and its host (example/) call are written; the host runs the frames and sends the messages.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        private string ObjectName;
        internal bool Destroyed;

        public virtual string name
        {
            get { return ObjectName; }
            set { ObjectName = value; }
        }

        // As in Unity, a destroyed object compares equal to null and is false.
        public static bool operator ==(Object A, Object B)
        {
            bool ANull = A is null || A.Destroyed;
            bool BNull = B is null || B.Destroyed;
            return ANull || BNull ? ANull && BNull : ReferenceEquals(A, B);
        }

        public static bool operator !=(Object A, Object B)
        {
            return !(A == B);
        }

        public static implicit operator bool(Object Exists)
        {
            return Exists != null;
        }

        /// <summary>
        /// Only references are compared, so a destroyed object is not Equals to null here. Unity's
        /// Equals treats a destroyed object as null, the same way its == does.
        /// </summary>
        public override bool Equals(object Other)
        {
            return ReferenceEquals(this, Other);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return Instantiate(original, ObjectOf(original).transform.position, Quaternion.identity);
        }

        /// <summary>
        /// Copies the original's GameObject with its components and children to the scene root,
        /// named "name(Clone)", and returns the copy of the original.
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject Source = ObjectOf(original);
            GameObject Copy = Source.Copy(null);
            Copy.name = Source.name + "(Clone)";
            // The rotation argument is ignored, and the copy keeps the source's angles, which the
            // member-wise Transform clone carries over. Unity gives the copy the rotation that is
            // passed in.
            Copy.transform.localPosition = position;
            SceneManager.Roots.Add(Copy);
            if (original is GameObject)
            {
                return (T)(Object)Copy;
            }
            return (T)(Object)Copy.Components[Source.Components.IndexOf((Component)(Object)original)];
        }

        private static GameObject ObjectOf(Object Original)
        {
            return Original as GameObject ?? ((Component)Original).gameObject;
        }

        /// <summary>
        /// Destruction happens at once: the object leaves the scene and compares equal to null as
        /// soon as this returns. Unity defers it to the end of the current frame.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj is GameObject Target)
            {
                Target.transform.Detach();
                Target.MarkDestroyed();
            }
            else if (obj is Component Part)
            {
                Part.gameObject.Components.Remove(Part);
                Part.Destroyed = true;
            }
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> Components = new List<Component>();
        private bool Active = true;

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            SceneManager.Roots.Add(this);
        }

        private GameObject()
        {
        }

        public Transform transform
        {
            get { return (Transform)Components[0]; }
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        public bool activeSelf
        {
            get { return Active; }
        }

        public bool activeInHierarchy
        {
            get { return Active && !Destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            Active = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T Added = new T();
            Added.Owner = this;
            Components.Add(Added);
            return Added;
        }

        public T GetComponent<T>()
        {
            return Components.OfType<T>().FirstOrDefault();
        }

        public T[] GetComponents<T>()
        {
            return Components.OfType<T>().ToArray();
        }

        /// <summary>
        /// The active object of that name anywhere in the scene, or null.
        /// </summary>
        public static GameObject Find(string name)
        {
            // The whole name must match. In Unity, a name that contains slashes is read as a path
            // down the hierarchy.
            return SceneManager.Roots.ToList().SelectMany(Root => Root.transform.Hierarchy())
                .Select(Part => Part.gameObject)
                .FirstOrDefault(Found => Found.name == name && Found.activeInHierarchy);
        }

        internal GameObject Copy(Transform Parent)
        {
            GameObject Copied = new GameObject { name = name, Active = Active };
            foreach (Component Part in Components)
            {
                Component CopiedPart = Part.Clone();
                CopiedPart.Owner = Copied;
                Copied.Components.Add(CopiedPart);
            }
            Copied.transform.ParentTransform = Parent;
            foreach (Transform Child in transform.Children)
            {
                Copied.transform.Children.Add(Child.gameObject.Copy(Copied.transform).transform);
            }
            return Copied;
        }

        internal void MarkDestroyed()
        {
            Destroyed = true;
            foreach (Component Part in Components)
            {
                Part.Destroyed = true;
            }
            foreach (Transform Child in transform.Children)
            {
                Child.gameObject.MarkDestroyed();
            }
        }
    }

    public class Component : Object
    {
        internal GameObject Owner;

        public GameObject gameObject
        {
            get { return Owner; }
        }

        public Transform transform
        {
            get { return Owner.transform; }
        }

        public override string name
        {
            get { return Owner.name; }
            set { Owner.name = value; }
        }

        public T GetComponent<T>()
        {
            return Owner.GetComponent<T>();
        }

        public T[] GetComponents<T>()
        {
            return Owner.GetComponents<T>();
        }

        /// <summary>
        /// A copy with the same field values, for Instantiate.
        /// </summary>
        internal virtual Component Clone()
        {
            return (Component)MemberwiseClone();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        private List<IEnumerator> Coroutines = new List<IEnumerator>();
        private List<float> ResumeTimes = new List<float>();

        /// <summary>
        /// Runs the routine up to its first yield; ResumeCoroutines carries it on.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            // Nothing is returned, unlike Unity, which hands back a Coroutine handle.
            Coroutines.Add(routine);
            ResumeTimes.Add(0);
            Step(Coroutines.Count - 1);
        }

        /// <summary>
        /// Called by the host once a frame: resumes each routine whose WaitForSeconds, counted in
        /// scaled game time, is over.
        /// </summary>
        public void ResumeCoroutines()
        {
            for (int i = Coroutines.Count - 1; i >= 0; i--)
            {
                if (Time.time >= ResumeTimes[i])
                {
                    Step(i);
                }
            }
        }

        private void Step(int Index)
        {
            IEnumerator Routine = Coroutines[Index];
            if (Routine.MoveNext())
            {
                // Any yielded value other than WaitForSeconds, a nested routine included, resumes
                // at the next call. Unity waits for a yielded coroutine to finish.
                ResumeTimes[Index] = Time.time + ((Routine.Current as WaitForSeconds)?.Seconds ?? 0);
            }
            else
            {
                Coroutines.RemoveAt(Index);
                ResumeTimes.RemoveAt(Index);
            }
        }

        internal override Component Clone()
        {
            MonoBehaviour Copied = (MonoBehaviour)base.Clone();
            Copied.Coroutines = new List<IEnumerator>();
            Copied.ResumeTimes = new List<float>();
            return Copied;
        }
    }

    public class WaitForSeconds
    {
        internal readonly float Seconds;

        public WaitForSeconds(float seconds)
        {
            Seconds = seconds;
        }
    }

    /// <summary>
    /// Position only: world position is the parent's position plus localPosition; rotation and
    /// scale are not applied to children.
    /// </summary>
    public class Transform : Component
    {
        internal List<Transform> Children = new List<Transform>();
        internal Transform ParentTransform;
        private Vector3 Euler;

        public Vector3 localPosition { get; set; }

        public Vector3 position
        {
            get { return parent == null ? localPosition : parent.position + localPosition; }
            set { localPosition = parent == null ? value : value - parent.position; }
        }

        // Angles read back in 0..360, as Unity reports them.
        public Vector3 localEulerAngles
        {
            get { return Euler; }
            set { Euler = new Vector3(Wrap(value.x), Wrap(value.y), Wrap(value.z)); }
        }

        public Vector3 eulerAngles
        {
            get { return localEulerAngles; }
            set { localEulerAngles = value; }
        }

        public Transform parent
        {
            get { return ParentTransform; }
        }

        public int childCount
        {
            get { return Children.Count; }
        }

        public Transform GetChild(int index)
        {
            return Children[index];
        }

        /// <summary>
        /// Moves under the new parent (null: the scene root), keeping the world position.
        /// </summary>
        public void SetParent(Transform p)
        {
            Vector3 World = position;
            Detach();
            ParentTransform = p;
            if (p == null)
            {
                SceneManager.Roots.Add(gameObject);
            }
            else
            {
                p.Children.Add(this);
            }
            position = World;
        }

        /// <summary>
        /// This and everything below it, parents first.
        /// </summary>
        public IEnumerable<Transform> Hierarchy()
        {
            return new[] { this }.Concat(Children.ToList().SelectMany(Child => Child.Hierarchy()));
        }

        internal void Detach()
        {
            if (ParentTransform == null)
            {
                SceneManager.Roots.Remove(gameObject);
            }
            else
            {
                ParentTransform.Children.Remove(this);
            }
            ParentTransform = null;
        }

        internal override Component Clone()
        {
            Transform Copied = (Transform)base.Clone();
            Copied.Children = new List<Transform>();
            return Copied;
        }

        private static float Wrap(float Angle)
        {
            return (Angle % 360 + 360) % 360;
        }
    }
}
