/*
 * Holds inspector-set data for one selectable vehicle: its object, four stats that the selection
 * screen draws as value/10 fills, a lock flag, a price and an unlock threshold.
 */
using UnityEngine;

[System.Serializable]
public class PlayerAttributes 
{
	public GameObject player;

	public float torqueValue; 
	public float accelerationValue;
	public float handlingValue;
	public float speedValue;

	public bool locked;
	public int requiredCurrency;
	public int vehicleUnlockedValue;
}
