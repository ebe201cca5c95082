/*
 * On Start, places one car prefab at this object's position, hides this object's mesh, and keeps
 * the new car in MyCar.
 */
using UnityEngine;

public class SpawnCar : MonoBehaviour {
    public static SpawnCar instance;

    public GameObject[] AllCars;
    public int Index;
    
   public GameObject MyCar;
	// Use this for initialization
	void Start () {
        // The instance is set in Start, so a script reading it in its own Awake finds no value
        // yet.
        instance = this;
        if (gameObject.GetComponent<MeshRenderer>())
            gameObject.GetComponent<MeshRenderer>().enabled = false;
        // An Index at or beyond the length, such as 5 with three cars, falls back to AllCars[0].
        if(Index < AllCars.Length)
            MyCar = Instantiate(AllCars[Index], transform.position, Quaternion.identity);
        else
            MyCar = Instantiate(AllCars[0], transform.position, Quaternion.identity);
	}
	
	// Update is called once per frame
	void Update () {

       }
}
