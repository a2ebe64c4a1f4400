using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A shop item's view, filled from its IParam by BoosterController.
/// </summary>
public class iShowObject : MonoBehaviour
{
    public Image mainImage;
    public List<Text> discriptions;
    public List<Button> actionButton;
    public List<Text> costText;
}
