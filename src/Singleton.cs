/*
 * Provides two singleton helpers. One holds a single T in a nested class's static field; the other
 * caches the MonoBehaviour set in Awake or found in the scene.
 */
using UnityEngine;
public class Singleton<T> where T : new( ) 
{
	private class SingletonCreator
	{
		internal static readonly T instance = new T( );
	}
	
	public static T Get( )
	{
		return SingletonCreator.instance;
	}
}


public class SingletonMonoBehaviour<T> : MonoBehaviour
	where T : MonoBehaviour 
{
	private static T m_Instance;
	public static T Instance 
	{
		get 
		{
			if (m_Instance == null) 
			{
				m_Instance = FindObjectOfType<T>();
			}
			
			return m_Instance;
		}
	}



	protected virtual void Awake()
	{
		// Each Awake overwrites the cached instance with the newest object.
		m_Instance = this as T;
	}

	public static T Get()
	{
		return Instance;
	}

	public static void Destroy()
	{
		if (m_Instance != null) 
		{
			Destroy( m_Instance.gameObject );
			// Clearing the field lets Instance search the scene again.
			m_Instance = null;
		}
	}
}
