using UnityEngine;

public class ScreenMover : MonoBehaviour {
	
	public static float	speed = 4f;
	
	// Use this for initialization
	void Start () {
		speed = 4f;
		
		speedUp();
		
		print("speed :" + speed );
	}
	
	public float speedup = 0;
	private void speedUp()
	{
	}

	void OnBannerClicked()
	{
		Debug.Log("Clicked!\n");
	}
	
	void OnBannerLoaded()
	{
		Debug.Log("Loaded!\n");
	}
	
	void Awake()
	{
	}
	
	// Update is called once per frame
	void Update () {
		transform.Translate(Vector3.right * speed * Time.deltaTime);		
	}
}
