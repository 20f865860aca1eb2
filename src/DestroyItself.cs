using UnityEngine;

public class DestroyItself : MonoBehaviour {

		/*Car Alarm Script Attached On Child of Point from which player cauing Alarm*/
	// Use this for initialization
	void Start () {
			// The object is removed four seconds after it starts.
			Invoke ("DestroyMe", 4f);
	}
	
	// Update is called once per frame
	void Update () {
	
	}


	void DestroyMe(){
		Destroy (this.gameObject);
	}

}
