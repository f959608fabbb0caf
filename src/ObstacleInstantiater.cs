/*
 * Spawns a random prefab from Obstacles at the position and rotation of InstPos, first 1 s after
 * Start and then repeatedly.
 */
using UnityEngine;

public class ObstacleInstantiater : MonoBehaviour {
	public GameObject[] Obstacles;
	public int RandomNumber;
	public GameObject InstPos;
	public float ObsInstTime;
	// Use this for initialization
	void Start () {
		ObsInstTime = 1.8f;
		RandomNumber = Random.Range(0,Obstacles.Length);
		// The interval is read once here, so later changes to ObsInstTime leave the spawn rate at
		// 1.8 s.
		InvokeRepeating("InstantiateObstacle",1f,ObsInstTime);
	}
	void InstantiateObstacle(){
		RandomNumber = Random.Range(0,Obstacles.Length);
		Instantiate(Obstacles[RandomNumber],InstPos.transform.position,InstPos.transform.rotation);

	}

	// Update is called once per frame
	void Update () {
	
	}
}
