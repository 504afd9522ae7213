/*
 * Stores two team indices as public fields, with no behaviour.
 */
using UnityEngine;

public class Renc : MonoBehaviour
{
	public int team1;
	public int team2;

}
