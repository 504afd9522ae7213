/*
 * Unity component holding an index, a count and a list of integers.
 */
using UnityEngine;
using System.Collections.Generic;

public class Team : MonoBehaviour {

	public int index;
	public int nplayed;
	public List<int> matches;
}
