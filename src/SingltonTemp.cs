/*
 * Keeps one component of type T alive across scene loads. The getter finds an instance in the
 * scene on first use. Awake registers the first instance and destroys the game object of any later
 * duplicate.
 */
using UnityEngine;

public class SingltonTemp<T> : MonoBehaviour where T : MonoBehaviour
{
	private static T m_instance;

	public static T Instance
	{
		get
		{
			if (m_instance == null)
			{				
				m_instance = FindObjectOfType<T>();
				DontDestroyOnLoad(m_instance.gameObject);
			}
			return m_instance;
		}
	}
	public virtual void Awake()
	{
		if (m_instance == null)
		{
			m_instance = this as T;
			DontDestroyOnLoad(this);
			Debug.Log("Singelton Created...");
		}
		else if (this != m_instance)
		{
			Destroy (this.gameObject);
		}
	}	
}
