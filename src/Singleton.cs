/*
 * Gives each type argument one lazily created shared instance, built through its public
 * parameterless constructor. CreateSignleton registers the first caller and clears the stored
 * instance when another instance calls it.
 */
using System;
using UnityEngine;

public class Singleton<T> where T : class,new()
{
	private static T m_instance;

	public static T Instance
	{
		get
		{
			if (m_instance == null)
			{
				m_instance = Activator.CreateInstance<T>();
			}
			return m_instance;
		}
	}

	protected virtual void CreateSignleton()
	{
		if (m_instance == null)
		{
			m_instance = this as T;
			Debug.Log("Singelton Created...");
		}
		else if (this != m_instance)
		{
			m_instance = null;
		}
	}	
}
