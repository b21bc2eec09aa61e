/*
 * At start, builds a jagged int array of 3 rows by 5 columns, sets one element to 2 and prints it.
 */
using UnityEngine;

public class MultiArrays : MonoBehaviour {

	public float pathID = 0;
	public int pathNum = 0;

	// Use this for initialization
	void Start () {
	
	int[][] inc = new int[][] {new int[] {0,1,0,0,1}, new int[] {0,1,0,0,1}, new int[] {0,1,0,0,1}};
	var dimensions = inc.Length;
	
	// Row 0 has 5 entries, and every row here has the same length.
	var dimensionsSize = inc[0].Length;
	
	inc[0][1]= 2;
	print(inc[0][1]);
	
	}
	
}
