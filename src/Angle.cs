using UnityEngine;

public class Angle : MonoBehaviour {
	public Transform Car;
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	}
}
