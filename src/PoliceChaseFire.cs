using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Fires by raycast from this object: a press sets isFire, and the next Update tests one ray.
/// Enemies hit go limp and are hidden, and police cars are hidden after enough hits. Both count
/// toward the objectives.
/// </summary>
public class PoliceChaseFire : MonoBehaviour {
	
	/* Declaring a variable called isFire. */
	private bool isFire; 
	/* This stores information about what the raycast hit. */
	private RaycastHit hit;  
	/* This is a variable that stores the GameObject that is the spark. */
	public GameObject spark; 
	/* This is a variable that stores the GameObject that is the bullet. */
	private GameObject instantiatedBullet;
	/* This is a variable that stores the GameObject that is the muzzle of the gun. */
	public GameObject muzzleTransform;
	/* This is a variable that stores the GameObject that is the fire button. */
	public GameObject fireBtn;
	/* This is a variable that stores the image that is used when the fire button is not pressed. */
	public Sprite fireSprite; 
	/* This is a variable that stores the image that is used when the fire button is pressed. */
	public Sprite firePressed; 
	/* This is a variable that stores the sound that is played when the gun is fired. */
	public AudioClip fireSound; 
	/* This is a variable that stores the GameObject that is the bullet. */
	private GameObject bullet;
	/* The rotation of the bullet. */
	private Quaternion bulletRotation = new Quaternion(0.7f,0,0,0.7f);
	/* This is a variable that stores the hit position of the raycast. */
	private Vector3 HitPosition;
	/* This is just to count number of hits on each police car till it stops chasing the player */
	private Dictionary<GameObject, int> bulletCollide = new Dictionary<GameObject, int> ();
	/* This is a variable that stores the sound that is played when the bullet hits the police car. */
	public AudioClip CrashSound;

	void Start(){
		// The path is relative to a Resources folder. If nothing loads, bullet is null and the
		// Instantiate call in DelayedShot throws.
		bullet = (GameObject)Resources.Load ("Prefabs/Bullet");
		fireBtn = GameObject.FindWithTag("Fire");
		
	}

	void Update(){
		CrashSound = (AudioClip)Resources.Load ("Sounds/Crash");
		// The lookup runs every frame, so a muzzle swapped in with a new pose is picked up. An
		// object tagged "muzzle" must exist before a shot spawns.
		muzzleTransform = GameObject.FindWithTag ("muzzle");
		if (isFire) {
			// The ray points along -transform.forward, so this object's back faces the aim. Only
			// the first collider within 90 units counts.
			if (Physics.Raycast (transform.position, -transform.forward, out hit, 90)) {
				Debug.Log ("Hit is raycasting at :" +hit.collider.name);
				Debug.DrawRay(transform.position, -transform.forward * 90, Color.red);
				/* This checks if the bullet hits an enemy that has not been hit yet. */
				if (hit.collider.tag == "enemy" && hit.collider.transform.GetComponent<Animator> ().enabled) {
					HitPosition = hit.point;
					/* This lets physics act on the enemy. */
					hit.collider.transform.GetComponent<Rigidbody> ().isKinematic = false;
					/* This stops the enemy's animation. */
					hit.collider.transform.GetComponent<Animator> ().enabled = false;
					/* This hides the enemy after a delay. */
					StartCoroutine (EnemyFalse (hit.collider.transform,1f));

				}
				if (hit.collider.tag == "policechase") {
					Debug.Log ("Police chase " + hit.collider.tag);
					/* Counting number of hits on this police car */
					bulletCollide [hit.collider.gameObject] = bulletCollide.GetValueOrDefault (hit.collider.gameObject) + 1;
					checkBulletCollideCount (hit.collider.gameObject);
					
				}

			}
			// Cleared whether or not anything was hit, so one press tests exactly one frame.
			isFire = false;
		}
	}

	public void FireBtnClick(){
		isFire = true;
		StartCoroutine (DisableSpark ());
		// The hit itself is decided by the raycast in Update. This only spawns the visible bullet
		// 0.05 s after the press.
		StartCoroutine (DelayedShot (0.05f));
	}

	IEnumerator DisableSpark(){
		yield return new WaitForSeconds (0.09f);
	}

	/* This is a coroutine that is called when the fire button is pressed. The first parameter is the delay
	for the bullet to be fired. */
	IEnumerator DelayedShot(float delay){
		
		yield return new WaitForSeconds (delay);
		instantiatedBullet = Instantiate (bullet, muzzleTransform.transform.position, muzzleTransform.transform.rotation) as GameObject;
		// The muzzle's forward direction scaled to 100 units per second.
		instantiatedBullet.GetComponent<Rigidbody>().velocity = muzzleTransform.transform.TransformDirection(Vector3.forward * 100);
		StopCoroutine ("DelayedShot");
	}

	/* This is a coroutine that shows the pressed image of the fire button for a short time and then
	restores the normal image. */
	IEnumerator ChangeSprite(){
		fireBtn.GetComponent<Image> ().sprite = firePressed;
		yield return new WaitForSeconds (0.1f);
		fireBtn.GetComponent<Image> ().sprite = fireSprite;
	}

	/* This is a coroutine that is called when the bullet hits an enemy. It is used to set the enemy
	to false after a certain amount of time. */
	IEnumerator EnemyFalse(Transform tObj, float time){
		yield return new WaitForSeconds (time);
		tObj.gameObject.SetActive (false);
		callGameOver ();
	}
	/* This is just count number of bullets hit on the police car to add crash effect */
	private void checkBulletCollideCount(GameObject policecar){
		// True on the fifth hit on this police car and on every later one.
		if (bulletCollide [policecar] > 4) {
			/* This shows the crashed model of the police car once it has taken more than 4 hits */ 
			policecar.transform.GetChild(0).gameObject.SetActive(true);
			/* This adds an audio source, once, to play the crash sound. */
			AudioSource audioSource = transform.gameObject.GetComponent<AudioSource>();
			if (!audioSource) {
				audioSource = transform.gameObject.AddComponent<AudioSource>();
			}
			audioSource.PlayOneShot (CrashSound);
			/* Only the fifth hit counts the car; later ones find it counted. */
			bool GameOverValue = bulletCollide [policecar] > 5;
			StartCoroutine (DestroyPoliceCar (policecar, 2));
			if (!GameOverValue) {
				// The objective is counted 2 s later, the same delay as hiding the car.
				Invoke ("callGameOver",2f);
				GameOverValue = true;
			}
			
		}
	}
	/* This is used to update the objective count */
	private void callGameOver(){
		// Both hidden enemies and crashed police cars report here.
		TargetObjectives.updateCount ();
	}

	/* This is used to destroy the police car after the hit */
	IEnumerator DestroyPoliceCar(GameObject policeCar, float time){
		yield return new WaitForSeconds (time);
		policeCar.gameObject.SetActive (false);
	}

}
