using UnityEngine;

public class CheckPoint : MonoBehaviour {

	public CheckPoint()
	{
	}

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}

	public void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.tag == "Player")
		{
			Singleton<GameManager>.Instance.TaskComplete();
		}
	}
}
