/*
 * Runs a step-by-step tutorial that marks parts of the UI with animated finger markers and keeps
 * the current step index in PlayerPrefs. TryShow shows a step only when it is the current step. If
 * the main window is not active, the step waits, and the window-change event shows it once Main
 * opens. CompleteStep hides the fingers, then advances and saves the index, and for some steps it
 * asks for the next step at once. A step marked broken is completed as soon as it comes up, and no
 * fingers are shown.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class TutorialController : MonoSingleton<TutorialController>
{
	/// <summary>
	/// Key prefix joined with a step type: "Tutor break" + Mission gives "Tutor breakMission". A
	/// stored value of 1 makes that step complete without being shown.
	/// </summary>
	private static string TUTOR_BROKE = "Tutor break";

	/// <summary>
	/// Stores the step index that was waiting or showing when the object was destroyed, or -1, so
	/// Initialize can schedule that step again.
	/// </summary>
	private static string SAVE_FOR_SHOW = "Tutor save";

	public Button targetButton;

	public List<TutorStep> tutorStep;

	/// <summary>
	/// Index into tutorStep of the next step to show. It is saved after each completion.
	/// </summary>
	public int currentStep;

	private bool showingNow;

	/// <summary>
	/// Set when the current step was requested outside the main window. MenuShow shows the step,
	/// and Paused clears the flag.
	/// </summary>
	private bool waitMenuForShow;

	private const string TUTOR_STEP = "TutorStep";

	public GameObject coverAll;

	public void Start()
	{
		Initialize();
	}

	public void Initialize()
	{
		tutorStep.SelectMany(p => p.fingers).ToList().ForEach(x => x.gameObject.SetActive(false));
		currentStep = PlayerPrefs.GetInt(TUTOR_STEP, 0);
		if (currentStep == 0)
		{
			StartCoroutine(ShowStepCoroutine(2f, currentStep));
		}
		Windows.OnChangeActiveWindows += ChangeWindows;
		// With step 0 this can queue a second show, and TryShow drops it if the first show already
		// set showingNow.
		if (PlayerPrefs.GetInt(SAVE_FOR_SHOW, -1) != -1)
		{
			StartCoroutine(ShowStepCoroutine(2f, currentStep));
		}
	}

	private void OnDestroy()
	{
		Windows.OnChangeActiveWindows -= ChangeWindows;
		PlayerPrefs.SetInt(SAVE_FOR_SHOW, waitMenuForShow || showingNow ? currentStep : -1);
	}

	private void ChangeWindows(CommonEnums.NavigationButtonType type)
	{
		if (type == CommonEnums.NavigationButtonType.Main)
		{
			MenuShow();
		}
	}

	private IEnumerator ShowStepCoroutine(float time, int step)
	{
		yield return new WaitForSeconds(time);
		TryShow(tutorStep[step].type);
	}

	/// <summary>
	/// Cancels a waiting request for the current step, so opening Main will not show it. Fingers
	/// that are already shown stay visible.
	/// </summary>
	public void Paused(TutorStepType type)
	{
		TutorStep step = tutorStep.FirstOrDefault(p => p.type == type);
		if (step != null)
		{
			int num = tutorStep.IndexOf(step);
			if (num == currentStep)
			{
				Debug.Log($"<color =yellow>  TUTOR paused current step + {type} </color>");
				waitMenuForShow = false;
			}
		}
	}

	public void BrokeTutorStep(TutorStepType type)
	{
		if (PlayerPrefs.GetInt(TUTOR_BROKE + type, 0) == 0)
		{
			PlayerPrefs.SetInt(TUTOR_BROKE + type, 1);
			Debug.Log($"<color =yellow>  TUTOR broke step + {type} </color>");
		}
	}

	public void StartBrokeTutorStep(TutorStepType type)
	{
		BrokeTutorStep(type);
	}

	public void TryShow(TutorStepType type)
	{
		Debug.Log($"TryShow {type}");
		if (showingNow)
		{
			return;
		}
		// FirstOrDefault picks the first step of this type, so if types repeat, only the first
		// step's index is ever matched.
		TutorStep step = tutorStep.FirstOrDefault(p => p.type == type);
		if (step != null)
		{
			int num = tutorStep.IndexOf(step);
			if (num != currentStep)
			{
				return;
			}
			if (Windows.curr.Name == CommonEnums.NavigationButtonType.Main)
			{
				ShowTutorStep();
			}
			else
			{
				waitMenuForShow = true;
				Debug.Log($"WaitMain windows for  {type}");
			}
		}
	}

	public void MenuShow()
	{
		if (waitMenuForShow)
		{
			ShowTutorStep();
		}
	}

	private void ShowTutorStep()
	{
		TutorStep step = tutorStep[currentStep];
		showingNow = true;
		waitMenuForShow = false;
		// A broken step completes through CompleteStep, which clears showingNow again and may go
		// on to the next step.
		if (PlayerPrefs.GetInt(TUTOR_BROKE + step.type, 0) == 1)
		{
			Debug.Log($"<color =yellow>  TUTOR complete step by BROKE + {step.type} </color>");
			CompleteStep(step.type);
			return;
		}
		foreach (RectTransform finger in step.fingers)
		{
			finger.gameObject.SetActive(true);
			// Fingers tagged "move" slide 500 units down and back. All other fingers pulse in
			// scale.
			if (finger.tag == "move")
			{
				MoveLoop(finger);
			}
			else
			{
				ClickLoop(finger);
			}
		}
	}

	private void HideTutorStep()
	{
		TutorStep step = tutorStep[currentStep];
		showingNow = false;
		foreach (RectTransform finger in step.fingers)
		{
			finger.gameObject.SetActive(false);
			finger.DOKill();
		}
	}

	public void CompleteStep(TutorStepType type)
	{
		TutorStep step = tutorStep.FirstOrDefault(p => p.type == type);
		if (step != null)
		{
			int num = tutorStep.IndexOf(step);
			if (num == currentStep)
			{
				HideTutorStep();
				currentStep++;
				PlayerPrefs.SetInt(TUTOR_STEP, currentStep);
				// Example: completing PiratClick at index 0 moves the index to 1, and AchivClick
				// is then shown only if tutorStep[1] has that type. TimerClick waits 1 second and
				// needs a level above 0.
				if (type == TutorStepType.PiratClick)
				{
					TryShow(TutorStepType.AchivClick);
				}
				if (type == TutorStepType.AchivClick)
				{
					TryShow(TutorStepType.TimerClick);
				}
				if (type == TutorStepType.TimerClick && LevelController.Instance.CurrentLevelInternal > 0)
				{
					StartCoroutine(ShowStepCoroutine(1f, currentStep));
				}
				if (type == TutorStepType.Mission)
				{
					TryShow(TutorStepType.BuyTeam);
				}
			}
		}
	}

	public void ReadyForShow()
	{
	}

	private Tween ClickLoop(RectTransform tr)
	{
		// Scales to 1.2 over 0.5 seconds and back, looping forever (-1).
		return tr.DOScale(1.2f, 0.5f).SetLoops(-1, LoopType.Yoyo);
	}

	private Tween MoveLoop(RectTransform tr)
	{
		// Moves by (0, -500) relative to the current position over one second and back, looping
		// forever.
		return tr.DOAnchorPos(new Vector2(0f, -500f), 1f).SetRelative().SetLoops(-1, LoopType.Yoyo);
	}

	[Serializable]
	public class TutorStep
	{
		public TutorStepType type;

		public List<RectTransform> fingers;

		private bool loopClick;
	}

	public enum TutorStepType
	{
		PiratClick,
		AchivClick,
		TimerClick,
		LevelClick,
		StarPomClick,
		BuyUpgrade,
		Mission,
		BuyTeam,
		SelecetType,
		BuyIsland
	}
}
