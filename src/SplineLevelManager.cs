/*
 * Half a second after Start, destroys every spline object except the one at index currentLevel -
 * 1; for level 3, element 2 is kept.
 */
using UnityEngine;

public class SplineLevelManager : MonoBehaviour {

    [SerializeField]
    private GameObject[] splineArray;
	// Use this for initialization
	void Start () {
        Invoke("EnableSplineOnLevel", .5f);
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    void EnableSplineOnLevel()
    {
        for (int i = 0; i < splineArray.Length; i++)
        {
            // The comparison is by reference, so any repeated entry of the kept object is also
            // kept.
            if (splineArray[i] != splineArray[Singleton<GameManager>.Instance.currentLevel - 1])
            {
                Object.Destroy(splineArray[i]);
            }
        }
    }
}
