using UnityEngine;

public class choose_car : MonoBehaviour 
{
	public Save_score saves;
	
	public GameObject car1;
	public GameObject car2;
	public GameObject car3;
	public GameObject car4;
	public GameObject car5;
	public GameObject car6;
	public GameObject cam1;
	public GameObject cam2;
	public GameObject cam3;
	public GameObject cam4;
	public GameObject cam5;
	public GameObject cam6;
	
	// Use this for initialization
	void Start () 
	{
		// Switches on the car chosen in car_selection and its camera when the scene opens.
		if (saves.selected_car == 1) {
			cam1.SetActive(true);
			car1.SetActive(true);
		}
		if (saves.selected_car == 2) {
			cam2.SetActive(true);
			car2.SetActive(true);
		}
		if (saves.selected_car == 3) {
			cam3.SetActive(true);
			car3.SetActive(true);
		}
		if (saves.selected_car == 4) {
			cam4.SetActive(true);
			car4.SetActive(true);
		}
		if (saves.selected_car == 5) {
			cam5.SetActive(true);
			car5.SetActive(true);
		}
		if (saves.selected_car == 6) {
			cam6.SetActive(true);
			car6.SetActive(true);
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
