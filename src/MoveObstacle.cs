using UnityEngine;

public class MoveObstacle : MonoBehaviour {
	public  bool Right;
	public bool Left;
	public float ValueToMove;
	// Use this for initialization
	void Start () {
		// Overwrites any value set in the inspector, so every obstacle moves at 2.5 units per
		// second.
		ValueToMove = 2.5f;
	}
	
	// Update is called once per frame
	void Update () {
		// Both flags may be set at once; the two moves then cancel out and the obstacle stays
		// still.
		if(Left){
			transform.Translate(-Vector3.right*ValueToMove*Time.deltaTime);
		}
		if(Right){
			transform.Translate(Vector3.right*ValueToMove*Time.deltaTime);
		}
	}
}
