using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// A button that shows a rewarded ad and invokes onShow once the ad is watched.
/// </summary>
[RequireComponent(typeof(Button))]
public class AdRewardButton : MonoBehaviour
{
    public UnityEvent onShow;

    private void Start()
    {
        GetComponent<Button>().onClick.AddListener(() => AdShowManager.Instance.Show("rewarded", onShow.Invoke));
    }
}
