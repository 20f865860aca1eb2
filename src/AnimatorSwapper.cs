/*
 * Swaps the Animator controller on myanim to one of the controllers in abc, with one method for
 * each fixed index from 0 to 3, and lets anyFunction rename the CharacterPanel found on character.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class AnimatorSwapper : MonoBehaviour {
    public Animator myanim;
    public Animator anim1;
    /// <summary>
    /// This needs at least four entries, because ChangeAnimatorThreePistol reads index 3.
    /// </summary>
    public RuntimeAnimatorController[] abc;
    /** 
* This is a reference to the Actions script.
*/
    private Actions actions;
    /**
* This is a reference to the PlayerController script.
*/
    private PlayerController controller;

    public GameObject character;
    private CharacterPanel character_panel;

    public void ChangeAnimatorFree()
    {
        myanim.runtimeAnimatorController = abc[0];
    }
    public void ChangeAnimatorOnePistol()
    {
        myanim.runtimeAnimatorController = abc[1];
    }
    public void ChangeAnimatorTwoPistol()
    {
        myanim.runtimeAnimatorController = abc[2];
    }

    public void ChangeAnimatorThreePistol()
    {
        myanim.runtimeAnimatorController = abc[3];
    }

    public void anyFunction()
    {
        // The panel is looked up once and cached, and the lookup repeats on each call until one is
        // found.
        if (character_panel == null)
            character_panel = character.GetComponent<CharacterPanel>();
        character_panel.name = "FreeHandController";
    }
}
