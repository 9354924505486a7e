/*
 * Animates a level-result panel in when it starts. iTween MoveFrom and ScaleFrom snap each object
 * to the given value and then tween it back to its scene placement.
 */
using UnityEngine;

public class LevelStatAnim : MonoBehaviour {
    public GameObject buttonPanel;

	void Start () 
	{
        PlayAnim();
    }
	
	void Update () {
	
	}

    public void PlayAnim()
    {
        // Buttons 1 and 0 slide in from x = -100 and buttons 2 and 3 from x = 600, with delays
        // staggered from 1.1 s to 1.7 s; buttonPanel needs at least four children.
        iTween.MoveFrom(buttonPanel.transform.GetChild(1).gameObject, iTween.Hash("x", -100, "time", 1.5f, "delay", 1.1f));
        iTween.MoveFrom(buttonPanel.transform.GetChild(0).gameObject, iTween.Hash("x", -100, "time", 1.8f, "delay", 1.3f));

        iTween.MoveFrom(buttonPanel.transform.GetChild(2).gameObject, iTween.Hash("x", 600, "time", 1.5f, "delay", 1.5f));
        iTween.MoveFrom(buttonPanel.transform.GetChild(3).gameObject, iTween.Hash("x", 600, "time", 1.8f, "delay", 1.7f));

        // Child 0 of this object grows from half scale, and child 1 drops in from y = 480 after
        // 0.8 s.
        iTween.ScaleFrom(transform.GetChild(0).gameObject, iTween.Hash("scale", new Vector3(0.5f, 0.5f, 0f), "time", 1.6));
        iTween.MoveFrom(transform.GetChild(1).gameObject, iTween.Hash("y", 480, "delay", 0.8));

        Debug.Log("LevelStatAnim : ");

    }
}
