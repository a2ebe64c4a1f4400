/*
 * Turns a clicked UI Button into a named event. At Start, a BUTTON-type object hooks the click of
 * its own Button. Each click then fires the EventManager action named after the ButtonType value,
 * if that action is registered. The action key strings are plain stored values with getters and
 * setters.
 */
using UnityEngine;
using UnityEngine.UI;
using CommonEnums;

[SelectionBase]
public class SmartButton : MonoBehaviour 
{
    [SerializeField]
    private ButtonObjectType _typeObject;
    public ButtonObjectType ObjectType => _typeObject;
    [SerializeField]
    private ButtonType _buttonType;
    public ButtonType buttonType => _buttonType;
    
    private string _actionKey = string.Empty;
    public string actionKey
    {
        get => _actionKey;
        set => _actionKey = value;
    }
    private string _backActionKey = string.Empty;
    public string backActionKey
    {
        get => _backActionKey;
        set => _backActionKey = value;
    }
    private string _defaultActionKey = string.Empty;
    public string defaultActionKey
    {
        get => _defaultActionKey;
        set => _defaultActionKey = value;
    }
    private string _defaultBackActionKey = string.Empty;
    public string defaultBackActionKey
    {
        get => _defaultBackActionKey;
        set => _defaultBackActionKey = value;
    }

    private string _defaultToggleActionKey = string.Empty;
    public string defaultToggleActionKey
    {
        get => _defaultToggleActionKey;
        set => _defaultToggleActionKey = value;
    }
     
    [SerializeField]
    private Toggle _targetToggle;

    [SerializeField]
    private Button _targetButton;

    [SerializeField]
    private Toggle _targetOpenToggle;

    [SerializeField]
    private Toggle _targetCloseToggle;

    public void Start()
    {
        SetupSmartButton();
    }

    public void SetupSmartButton()
    {
        switch (ObjectType)
        {
            case ButtonObjectType.BUTTON:
                // Replaces any Inspector-assigned button with the Button on this same GameObject;
                // if there is none, no listener is attached.
                _targetButton = GetComponent<Button>();
                if (_targetButton != null)
                {
                    // Each call adds another listener, so calling this again after Start makes one
                    // click trigger the event twice.
                    _targetButton.onClick.AddListener(() => OnClick(true));
                }
                break;
        }
    }

    private void OnClick(bool value)
    {
        // The key is the enum member's name as text, and the bool argument plays no part in the
        // result.
        if(EventManager.IsContainEvents(buttonType.ToString()))
        { 
            EventManager.TriggerAction(buttonType.ToString());
        }
    }
}
