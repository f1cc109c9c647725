/*
 * Gives each subclass one lazily found instance: the first access searches the scene, keeps a
 * single match, removes extras, or creates a new object holding T.
 */
using UnityEngine;
namespace dalreno
{	
	public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
	{
		protected static T instance;
		
		public static T Instance
		{
			get
			{
				if(instance==null)
				{
					T[] instances = FindObjectsOfType(typeof(T)) as T[];
					
					if(instances.Length != 0)
					{
						if(instances.Length==1)
						{
							instance = instances[0];
							return instance;

						}
						else
						{
							// The first instance is kept and every other one is destroyed.
							Debug.LogError("You have more than one " + typeof(T).Name + " in the scene. You only need 1, it's a singleton!");
							instance = instances[0];
							foreach(T t in instances)
							{
								// Destroying the whole GameObject also removes any other
								// components on it.
								if(t != instance) Destroy(t.gameObject);
							}
							return instance;
						}
					}
					// Reached only when no T exists in the scene.
					GameObject go = new GameObject("*Manager: " + typeof(T).Name, typeof(T));
					instance = go.GetComponent<T>();
				}	
				return instance;
			}
		}
	}
}
