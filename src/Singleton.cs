using System;
using UnityEngine;

/// <summary>
/// Lazily created plain-object singleton. T needs a public parameterless constructor.
/// </summary>
public class Singleton<T> where T : class,new()
{
	private static T m_instance;

	public static T Instance
	{
		get
		{
			if (Singleton<T>.m_instance == null)
			{
				// For GameManager the constructor has already stored itself here, so this
				// assignment stores the same object.
				Singleton<T>.m_instance = Activator.CreateInstance<T>();
			}
			return Singleton<T>.m_instance;
		}
	}

	protected virtual void CreateSignleton()
	{
		if (Singleton<T>.m_instance == null)
		{
			Singleton<T>.m_instance = (this as T);
			Debug.Log("Singelton Created...");
		}
		else if (this != Singleton<T>.m_instance)
		{
			Singleton<T>.m_instance = (T)((object)null);
		}
	}	
}
