using UnityEngine;

public class choose_car : MonoBehaviour 
{
	public Save_score saves;
	
	public GameObject car1;
	public GameObject cam1;
	
	// Use this for initialization
	void Start () 
	{
		// Switches on the car and its camera when the scene opens.
		cam1.SetActive(true);
		car1.SetActive(true);
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
