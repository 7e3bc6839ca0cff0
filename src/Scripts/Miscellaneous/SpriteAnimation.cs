using UnityEngine;
using System.Collections.Generic;

public class SpriteAnimation : MonoBehaviour
{
	public Sprite[] sprites;

	public int framesPerSecond = 30;
	public bool loop = true;

	public bool playOnStart;

	[HideInInspector][SerializeField] protected int mFPS = 30;
	[HideInInspector][SerializeField] protected string mPrefix = "";
	[HideInInspector][SerializeField] protected bool mLoop = true;
	[HideInInspector][SerializeField] protected bool mSnap = true;
	protected bool mActive = true;
	protected List<Sprite> mSpriteNames = new List<Sprite>();
	protected SpriteRenderer mSprite;
	protected float mDelta = 0f;
	protected int mIndex = 0;
	int frames;
	bool mIsPressed;

	Sprite[] oldSpriteList;

	bool oneshotAnimation;
	bool commonAnimation;

	void Start ()
	{
		RebuildSpriteList ();
		frames = mSpriteNames.Count;

		if (playOnStart) {
			Play (0);
		}

	}

	void Update ()
	{
		PerformAction ();
	}

	public void RebuildSpriteList ()
	{
		if (mSprite == null) {
			mSprite = GetComponent<SpriteRenderer> ();
		}

		mSpriteNames.Clear ();

		if (mSprite != null && sprites.Length > 0) {
			foreach (var sprite in sprites) {
				mSpriteNames.Add (sprite);
			}
		}

	}

	public void Reset ()
	{
		mIndex = 0;
		if (mSprite != null && mSpriteNames.Count > 0) {
			mSprite.sprite = mSpriteNames [mIndex];
		}
	}

	public void Play (int common = 0)
	{
		if (common == 1) {
			commonAnimation = true;
		}
		Reset ();
		gameObject.SetActive (true);

		if (!mIsPressed) {
			mIsPressed = true;
		}
	}

	public void Stop (int common = 0)
	{
		if (common == 1) {
			commonAnimation = false;
		}

		if (mIsPressed) {
			mIsPressed = false;
			Reset ();
		}
	}

	public void PerformAction ()
	{
		if (mIsPressed && mSpriteNames.Count > 1 && framesPerSecond > 0f) {
			mDelta += RealTime.deltaTime;

			float rate = 1f / framesPerSecond;
			if (rate < mDelta) {
				mDelta = (rate > 0f) ? (mDelta - rate) : 0f;

				if (++mIndex >= mSpriteNames.Count) {
					if (loop) {
						if (oneshotAnimation) {
							ResetAnimationList ();
						}
						Reset ();
					} else {
						mIndex = mSpriteNames.Count - 1;
					}
				}

				mSprite.sprite = mSpriteNames [mIndex];
			}
		}

		if (!mIsPressed && oneshotAnimation) {
			ResetAnimationList ();
		}
	}

	public void SetSpriteList (Sprite[] newSpriteList)
	{
		sprites = newSpriteList;
		RebuildSpriteList ();
		mSprite.sprite = mSpriteNames [0];
	}

	public void SetOneshotSpriteList (Sprite[] newSpriteList)
	{
		if (!oneshotAnimation) {
			oneshotAnimation = true;
			oldSpriteList = sprites;
			SetSpriteList (newSpriteList);
			Play (0);
		}
	}

	void ResetAnimationList ()
	{
		if (!commonAnimation) {
			Stop (0);
		} else {
			Reset ();
		}
		oneshotAnimation = false;
		SetSpriteList (oldSpriteList);
		oldSpriteList = null;
	}

	public bool IsAnimationEnd ()
	{
		if (mIndex == mSpriteNames.Count - 1) {
			return true;
		} else {
			return false;
		}
	}

}
