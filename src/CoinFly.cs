using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The coin that flies up from a tap showing what it paid. It deactivates when done, so
/// GameController can reuse it.
/// </summary>
[RequireComponent(typeof(Text))]
public class CoinFly : MonoBehaviour
{
    /// <summary>
    /// bonus 0, 1 and 2 are the x1, x2 and x3 taps.
    /// </summary>
    public void Init(bigint amount, int bonus)
    {
        gameObject.SetActive(true);
        GetComponent<Text>().text = "+" + amount + (bonus > 0 ? " x" + (bonus + 1) : "");
        GetComponent<RectTransform>().DOAnchorPos(new Vector2(0, 150), 1f).SetRelative()
            .OnComplete(() => gameObject.SetActive(false));
    }
}
