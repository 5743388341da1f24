// Stand-in for the Unity engine: the few members that the plug-in and its host call.
using System.Collections;

namespace UnityEngine
{
    public class Object
    {
        public string name;
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject, new() => new T();
    }

    public class MonoBehaviour : Object
    {
        /// <summary>
        /// Runs the whole routine at once; Unity resumes it frame by frame.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            while (routine.MoveNext())
            {
                if (routine.Current is IEnumerator inner)
                {
                    StartCoroutine(inner);
                }
            }
        }
    }

    public class WaitForSeconds
    {
        public WaitForSeconds(float seconds) { }
    }
}
