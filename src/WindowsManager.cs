/*
 * Acts as the scene's entry point for the window system. On Start it deactivates every Windows
 * panel, shows the Main one and registers EventManager listeners so that each navigation button
 * name opens the window of the same name. The Home or Escape keys and the CloseWindows event all
 * route to Windows.CloseCurrentWindows. The Open methods pass enum values or strings straight to
 * Windows.ShowWindows.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Serialization;
using UnityEngine.UI;

public class WindowsManager : MonoBehaviour
{
    public Windows shop;
    public Windows mainmenu;
    public Windows popupShow;
    /// <summary>
    /// Starts as an empty delegate so the listeners can invoke it without a null check.
    /// </summary>
    public static  Action onNavigationButtonClick = () => {};

    public void Start() {
        Windows.HideAll();
        Windows.ShowWindows(CommonEnums.NavigationButtonType.Main);

        InitAction();
    }

    private void OnGUI() {
        if (Input.GetKeyUp(KeyCode.Home) || Input.GetKeyDown(KeyCode.Escape)) {
            CloseCurrentWindows();
        }
    }

    public void InitAction() {
        EventManager.AddListener(CommonEnums.NavigationButtonType.CloseWindows,CloseCurrentWindows);
        var names = Enum.GetNames(typeof(CommonEnums.NavigationButtonType));
        for (var i = 0; i < names.Length; i++) {
            // Declared inside the loop, so each lambda captures its own name rather than a shared
            // variable.
            var winName = names[i];
            // CloseWindows already has its own listener above and is not a window name.
            if (winName != CommonEnums.NavigationButtonType.CloseWindows.ToString()){
                EventManager.AddListener(winName, () => {
                    Windows.ShowWindows(winName);
                    onNavigationButtonClick();
                });
            }
        }
    }

    public void CloseCurrentWindows() {
        Windows.CloseCurrentWindows();
    }

    public static void CloseCurrentWindowsStatic() {
        Windows.CloseCurrentWindows();
    }

    public void OpenShop() {
        Windows.ShowWindows(CommonEnums.WindowsType.Shop, () => { Debug.Log("OpenShop"); });
    }

    public void OpenMap() {
        Windows.ShowWindows(CommonEnums.WindowsType.Map, () => { Debug.Log("OpenMap"); });
    }

    public void OpenSetting() {
        Windows.ShowWindows(CommonEnums.WindowsType.Setting);
    }

    public void OpenWindows(CommonEnums.WindowsType type) {
        Windows.ShowWindows(type);
    }    
    public void OpenWindows(string windows) {
        Windows.ShowWindows(windows);
    }

    public void Pause(bool open) {
        if (open)
            Windows.ShowWindows("pause", () => { Debug.Log("Pause"); });

        // Stopping scaled time does not freeze the pause window's tween, which runs on unscaled
        // time; Pause(false) restores time but does not close the window.
        Time.timeScale = open ? 0 : 1;
    }

    private void Update() {
    }
}
