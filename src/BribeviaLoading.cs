using UnityEngine;

public class BribeviaLoading : MonoBehaviour {


	public GameObject timuzlogo;
	public TextMesh loadingTxt;

	// Use this for initialization
	void Awake () {
		
		loadingTxt.text="Loading.";
		iTween.FadeFrom(timuzlogo,iTween.Hash("a",0,"time",2,"delay",2));
		InvokeRepeating("loadingprogress",1.0f,0.5f);
	}
	
	// Update is called once per frame
	void Update () {
		
		// Rotation is per frame, so spin speed depends on frame rate.
		transform.Rotate(Vector3.back *3);
		
	}
	

	void loadingprogress(){
		loadingTxt.text+=".";
		// "Loading." is 8 characters, so dots reach 10 characters, then reset on the next tick.
		if(loadingTxt.text.Length>10)
		{loadingTxt.text="Loading.";}
	}
	
}
