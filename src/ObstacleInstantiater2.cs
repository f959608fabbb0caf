/*
 * Spawns a random Obstacles prefab at InstPos every 1.8 s, first 1 s after Start; the int overload
 * of Random.Range never returns Obstacles.Length.
 */
using UnityEngine;

public class ObstacleInstantiater2 : MonoBehaviour {
	public GameObject[] Obstacles;
	public int RandomNumber;
	public GameObject InstPos;
	// Use this for initialization
	void Start () {
		RandomNumber = Random.Range(0,Obstacles.Length);
		InvokeRepeating("InstantiateObstacle",1f,1.8f);
	}
	void InstantiateObstacle(){
		RandomNumber = Random.Range(0,Obstacles.Length);
		Instantiate(Obstacles[RandomNumber],InstPos.transform.position,InstPos.transform.rotation);
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
