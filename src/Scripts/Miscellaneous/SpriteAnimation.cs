/*
 * Frame-by-frame sprite animator for the SpriteRenderer on the same object. Start copies sprites
 * into mSpriteList and optionally plays. On each Update, PerformAction shows the next frame once
 * more than 1/framesPerSecond of real time has built up, then loops or holds the last frame.
 * SetOneshotSpriteList swaps in a temporary list, and ResetAnimationList restores the saved one
 * when it wraps or playback stops.
 */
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
	protected List<Sprite> mSpriteList = new List<Sprite>();
	protected SpriteRenderer mSpriteRenderer;
	protected float mDelta = 0f;
	protected int mIndex = 0;
	int frames;
	bool mIsPlaying;

	Sprite[] oldSpriteList;

	bool oneshotAnimation;
	bool commonAnimation;

	void Start ()
	{
		RebuildSpriteList ();
		frames = mSpriteList.Count;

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
		if (mSpriteRenderer == null) {
			mSpriteRenderer = GetComponent<SpriteRenderer> ();
		}

		mSpriteList.Clear ();

		if (mSpriteRenderer != null && sprites.Length > 0) {
			foreach (var sprite in sprites) {
				mSpriteList.Add (sprite);
			}
		}

	}

	public void Reset ()
	{
		mIndex = 0;
		if (mSpriteRenderer != null && mSpriteList.Count > 0) {
			mSpriteRenderer.sprite = mSpriteList [mIndex];
		}
	}

	/// <summary>
	/// Passing 1 sets the common flag, so a finished one-shot list only rewinds instead of
	/// stopping. Play always rewinds to frame 0.
	/// </summary>
	public void Play (int common = 0)
	{
		if (common == 1) {
			commonAnimation = true;
		}
		Reset ();
		gameObject.SetActive (true);

		if (!mIsPlaying) {
			mIsPlaying = true;
		}
	}

	public void Stop (int common = 0)
	{
		if (common == 1) {
			commonAnimation = false;
		}

		if (mIsPlaying) {
			mIsPlaying = false;
			Reset ();
		}
	}

	public void PerformAction ()
	{
		// Needs two or more frames. At 30 fps the rate is about 0.033 s, and subtracting it keeps
		// the surplus, so timing does not drift.
		if (mIsPlaying && mSpriteList.Count > 1 && framesPerSecond > 0f) {
			mDelta += RealTime.deltaTime;

			float rate = 1f / framesPerSecond;
			if (rate < mDelta) {
				mDelta = (rate > 0f) ? (mDelta - rate) : 0f;

				// Past the last frame, looping rewinds to 0, first restoring the saved list for a
				// one-shot. Otherwise the index stays on the last frame.
				if (++mIndex >= mSpriteList.Count) {
					if (loop) {
						if (oneshotAnimation) {
							ResetAnimationList ();
						}
						Reset ();
					} else {
						mIndex = mSpriteList.Count - 1;
					}
				}

				mSpriteRenderer.sprite = mSpriteList [mIndex];
			}
		}

		if (!mIsPlaying && oneshotAnimation) {
			ResetAnimationList ();
		}
	}

	public void SetSpriteList (Sprite[] newSpriteList)
	{
		sprites = newSpriteList;
		RebuildSpriteList ();
		mSpriteRenderer.sprite = mSpriteList [0];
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

	/// <summary>
	/// True on the last frame, which is where a non-looping animation stays.
	/// </summary>
	public bool IsAnimationEnd ()
	{
		if (mIndex == mSpriteList.Count - 1) {
			return true;
		} else {
			return false;
		}
	}

}
