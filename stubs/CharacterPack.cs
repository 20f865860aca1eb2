// Stand-in for the character pack's scripts: Actions sets the float "Speed" of the Animator on
// its object for each action; PlayerController and CharacterPanel are plain behaviours.
using UnityEngine;

public class Actions : MonoBehaviour
{
	public void Walk ()
	{
		GetComponent<Animator> ().SetFloat ("Speed", 0.5f);
	}

	public void Run ()
	{
		GetComponent<Animator> ().SetFloat ("Speed", 1f);
	}

	public void OnlyStay ()
	{
		GetComponent<Animator> ().SetFloat ("Speed", 0f);
	}
}

public class PlayerController : MonoBehaviour
{
}

public class CharacterPanel : MonoBehaviour
{
}
