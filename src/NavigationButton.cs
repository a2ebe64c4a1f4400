/*
 * On Start, wires the Button's click to fire the EventManager event named after the serialized
 * enum value, so listeners registered with that same enum member receive it.
 */
using UnityEngine;
using UnityEngine.UI;
[RequireComponent(typeof(Image))]
[RequireComponent(typeof(Button))]
public class NavigationButton : MonoBehaviour
{
    [SerializeField] private CommonEnums.NavigationButtonType _type;
    private Button _targetButton;
    private bool init;
    public CommonEnums.NavigationButtonType type
    {
        get
        {
            return _type;
        }
    }
    private void Start()
    {
        SetupButton();
    }

    private void SetupButton()
    {
        _targetButton = GetComponent<Button>();
        _targetButton.onClick.AddListener(OnClick);
    }

    private void OnClick()
    {
        EventManager.TriggerAction(_type);
    }
}
