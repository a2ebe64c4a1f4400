/*
 * Shows and hides UI panels that each carry a CanvasGroup, animating them with DOTween fades and
 * optional scale and move effects. Static state shared by all instances (the cached All list, curr
 * and isAnimated) tracks which window is in front. ShowWindows looks up a window by the string
 * form of its winName. A popup opens over the current window, while a full window first hides the
 * chain beneath it. The method records the previous window in prev and raises
 * OnChangeActiveWindows. CloseWindows reverses this by hiding the front window and showing its
 * prev again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
[RequireComponent(typeof(CanvasGroup))]
public class Windows : MonoBehaviour {
    [Header("FadeParam")] public float fadeIn = .5f;
    public float fadeOut = .5f;
    public Vector3 scaleVector = new Vector3(.7f, .7f, .7f);
    private static Windows animatedWindows;
    public CommonEnums.WindowsTypePopup type;
    public RectTransform item;
    /// <summary>
    /// Its enum member name, compared as a string, is the key ShowWindows searches for.
    /// </summary>
    [SerializeField] private CommonEnums.NavigationButtonType winName;

    public CommonEnums.NavigationButtonType Name => winName;

    /// <summary>
    /// Receives the new front window's name, or Default when no window remains or a scene loads.
    /// </summary>
    public static Action<CommonEnums.NavigationButtonType> OnChangeActiveWindows;
    public bool scaling;
    public Vector2 moveVector = new Vector3(50, 50);
    public bool moveing;
    public UnityEvent onShow;
    public UnityEvent onHide;
    /// <summary>
    /// Shared by every window: set when any Show starts and cleared only in the animated Show's
    /// final callback, so CloseWindows is refused while it is set.
    /// </summary>
    private static bool isAnimated;
    private CanvasGroup _canvasG;
    /// <summary>
    /// Captured once in Initialize as the resting anchored position that the move animations offset
    /// from and return to.
    /// </summary>
    private Vector2 _startPos;
    private bool _inited = false;

    /// <summary>
    /// Window to restore when this one closes; set by ShowWindows and cleared by CloseWindows.
    /// </summary>
    public Windows prev;
    public static Windows curr;
    static List<Windows> _all;

    public static List<Windows> All {
        get {
            if (_all == null) {
                // FindObjectsOfTypeAll also returns inactive objects, so hidden windows are found.
                // The list is cached until the next scene load.
                _all = Resources.FindObjectsOfTypeAll<Windows>().ToList();

                // Clear unsubscribes itself, so each rebuild of the cache adds exactly one
                // handler.
                SceneManager.sceneLoaded += Clear;
            }

            return _all;
        }
    }

    /// <summary>
    /// Runs after a scene load so the next All access rescans the new scene rather than holding
    /// windows from the old one.
    /// </summary>
    static void Clear(Scene scene, LoadSceneMode __) {
        _all = null;
        curr = null;
        OnChangeActiveWindows(CommonEnums.NavigationButtonType.Default);
        SceneManager.sceneLoaded -= Clear;
    }

    private void Awake() {
        Initialize();
    }

    public static void CloseCurrentWindows() {
        if (curr) curr.CloseWindows();
    }

    public void CloseWindows() {
        if (isAnimated) {
            Debug.Log("Animated right Now");
            return;
        }

        if (gameObject.activeInHierarchy == false) {
            Debug.LogError("Trying close not active windows");
            return;
        }
        // Only popups or windows with a recorded prev can close; a full window opened when nothing
        // was current stays open.
        if (type == CommonEnums.WindowsTypePopup.popup || prev) {
            Hide();
            prev?.Show();
            // curr may become null here, in which case Default is reported.
            curr = prev;
            OnChangeActiveWindows(curr ? curr.Name : CommonEnums.NavigationButtonType.Default);
            prev = null;
        }
    }

    public static void HideAll() {
        All.ForEach(p => p.gameObject.SetActive(false));
    }

    public static Windows ShowWindows(Enum en, Action onShowAction = null) {
        return ShowWindows(en.ToString(), onShowAction);
    }

    /// <summary>
    /// Returns null when no window matches, and returns curr without rerunning onShowAction when
    /// the window is already in front. For example, passing NavigationButtonType.Main searches for
    /// the string "Main".
    /// </summary>
    public static Windows ShowWindows(String winName, Action onShowAction = null) {
        var currentWindows = All
                             .Where(p => p.winName.ToString() == winName)
                             .FirstOrDefault();
        if (!currentWindows) {
            return null;
        }

        if (curr == currentWindows ) {
            return curr;
        }

        // A popup leaves the current window visible beneath it, while a full window hides it
        // through HideTree.
        if (currentWindows.type == CommonEnums.WindowsTypePopup.popup) {
            currentWindows.prev = curr;
        }
        else if (currentWindows.type == CommonEnums.WindowsTypePopup.full && curr){
            currentWindows.prev = HideTree(curr);
        }

        Sequence seq = DOTween.Sequence();

        seq.Append(currentWindows.Show());
        seq.AppendCallback(() => { onShowAction?.Invoke(); });
        // curr changes at once, before the show animation finishes; onShowAction runs only after
        // it.
        curr = currentWindows;
        OnChangeActiveWindows(curr.Name);
        curr.onShow.Invoke();
        return currentWindows;
    }

    /// <summary>
    /// Walks the prev chain, hiding popups instantly, and fades out the first full window it
    /// reaches, which it returns. Example: full A under popup B under popup C, opening full D hides
    /// C and B at once, fades A, and sets D.prev to A; a chain of only popups returns null.
    /// </summary>
    static Windows HideTree(Windows wind) {
        if (wind.type == CommonEnums.WindowsTypePopup.full) {
            wind.Hide();
            return wind;
        }

        if (wind.type == CommonEnums.WindowsTypePopup.popup) {
            wind.Hide(0);
            if (wind.prev) return HideTree(wind.prev);
        }

        return null;
    }

    Tween Hide(float? overrideTime = null) {
        Initialize();
        onHide.Invoke();
        var timer = overrideTime.HasValue ? overrideTime.Value : fadeOut;
        // Zero or negative durations take the instant path and deactivate without a tween.
        if (timer <= float.Epsilon) {
            _canvasG.alpha = 0;
            gameObject.SetActive(false);
            return null;
        }

        _canvasG.interactable = false;
        Sequence seq = DOTween.Sequence();
        seq.Append(_canvasG.DOFade(0, fadeOut));

        if (scaling == true)
            seq.Join(item.DOScale(scaleVector, fadeOut))
               .SetUpdate(true);
        if (moveing == true)
            seq.Join(item.DOAnchorPos(_startPos + moveVector, fadeOut))
               .SetUpdate(true);

        seq.AppendCallback(() => { gameObject.SetActive(false); });
        return seq;
    }

    Tween Show(float? overrideTime = null) {
        isAnimated = true;
        Initialize();
        gameObject.SetActive(true);
        var timer = overrideTime.HasValue ? overrideTime.Value : fadeIn;

        if (timer <= float.Epsilon) {
            _canvasG.alpha = 1;
            return null;
        }

        _canvasG.alpha = 0;
        Sequence seq = DOTween.Sequence();
        seq.AppendCallback(() => { gameObject.SetActive(true); });
        seq.Append(_canvasG.DOFade(1, fadeIn));

        if (scaling == true) {
            // A zero-length insert at time 0 snaps the item to its shrunken scale when the
            // sequence starts, before it grows back to one.
            seq.Insert(0, item.DOScale(scaleVector, 0))
               .SetUpdate(true);
            seq.Join(item.DOScale(Vector3.one, fadeIn))
               .SetUpdate(true);
        }

        if (moveing == true) {
            // The offset is applied immediately so the panel never shows a frame at its resting
            // position before sliding in.
            item.anchoredPosition =_startPos + moveVector;
            seq.Join(item.DOAnchorPos(_startPos, fadeIn))
               .SetUpdate(true);
        }

        // Interaction is re-enabled only once the animation has finished.
        seq.AppendCallback(() => {
            _canvasG.interactable = true;
            isAnimated = false;
        });
        return seq;
    }

    /// <summary>
    /// Runs at most once; Hide and Show call it too because Unity does not run Awake on an object
    /// that has never been active.
    /// </summary>
    void Initialize() {
        if (_inited) {
            return;
        }

        _canvasG = GetComponent<CanvasGroup>();
        _startPos = item.anchoredPosition;
        _canvasG.interactable = false;
        _inited = true;
    }
}
