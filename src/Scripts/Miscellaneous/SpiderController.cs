/*
 * Moves a spider up and down through the shared Main instance. Each frame, while the game has
 * started and Main.spiderMove is false, a timer builds up. After spiderMoveDelay seconds it flips
 * direction and fires MoveUp or MoveDown on Main's animator. The private methods forward to Main
 * or to the current SpriteAnimation.
 */
using UnityEngine;

public class SpiderController : MonoBehaviour
{

	public SpriteAnimation[] animScripts;
	public SpriteAnimation currentAnimScript;

	public float spiderMoveDelay = 3.0f;
	public float tmpSpiderMoveTimer;

	Main main;

	public bool moveUp = true;

	// Use this for initialization
	void Start ()
	{
		main = Main.Instance;
	}
	
	// Update is called once per frame
	void Update ()
	{
		SpiderMove ();
	}

	public void SetCurrentAnimationScriptByIndex (int index)
	{
		currentAnimScript = animScripts [index];
	}

	void SetSpiderMoveTrue ()
	{
		main.SpiderMoveTrue ();
	}

	void SetSpiderMoveFalse ()
	{
		main.SpiderMoveFalse ();
	}

	void StopAnim ()
	{
		currentAnimScript.Stop (0);
	}

	void PlayAnim ()
	{
		currentAnimScript.Play (0);
	}

	void SpiderMove ()
	{
		if (main.gameStarted && !main.spiderMove) {
			tmpSpiderMoveTimer += Time.deltaTime;

			if (tmpSpiderMoveTimer >= spiderMoveDelay) {
				// Resetting to 0 drops any surplus; with a delay of 3, a timer at 3.02 starts the
				// next cycle from zero.
				tmpSpiderMoveTimer = 0;
				moveUp = !moveUp;

				if (moveUp) {
					main.spiderControllerAnimator.SetTrigger ("MoveUp");
				} else if (!moveUp) {
					main.spiderControllerAnimator.SetTrigger ("MoveDown");
				}
			}
		}

	}
}
