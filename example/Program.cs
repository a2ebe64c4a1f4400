// The example host: it does the engine's part for the game's scripts. It builds the scene in
// code as the game's scene would hold it (art is blank placeholders), runs the frames and takes
// typed commands on standard input, one a line. README lists the commands.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using CommonEnums;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Each simulated frame advances game time by a thirtieth of a second, and the wait command
    /// divides its seconds by this, so "wait 2" runs 60 frames.
    /// </summary>
    private const float FrameTime = 1f / 30;

    /// <summary>
    /// This is the scene's root. Window() parents every window here, so Main must set it before the
    /// first Window call.
    /// </summary>
    private static Transform canvas;

    public static void Main()
    {
        var root = new GameObject("Canvas");
        // The root stays inactive while every field, list and listener below is wired. It is
        // switched on in one step once the scene is complete.
        root.SetActive(false);
        canvas = root.transform;
        var canvasRect = (RectTransform)canvas;
        // The tap command puts the pointer at 540, 960, which is the centre of this 1080 by 1920
        // area.
        canvasRect.sizeDelta = new Vector2(1080, 1920);

        // The tutorial starts before the windows manager, so it hears Main being shown.
        var game = Make<GameController>("GameController", canvas);
        // Two members earn 1 and 5. TeamController.GetGrow sums them, so the income it announces
        // is 6.
        Make<TeamController>("TeamController", canvas).teamIncome.AddRange(new[] { 1, 5 });
        // GetCurrentValue(UpgradeType.chest) returns this 2, which UpgradeController reads as
        // hours.
        Make<UpgradeController>("UpgradeController", canvas).upgrades.Add(new UpgradeController.Upgrade { type = UpgradeType.chest, value = 2 });
        Make<LevelController>("LevelController", canvas);
        var booster = Make<BoosterController>("BoosterController", canvas);
        var tutorial = Make<TutorialController>("TutorialController", canvas);
        var windows = Make<WindowsManager>("WindowsManager", canvas);
        // PlaySound looks clips up by name, so here only "clickCoin" makes a sound and any other
        // name plays nothing.
        Make<SoundManager>("SoundManager", canvas).clips.Add(new AudioClip { name = "clickCoin" });

        var main = Window("Main", NavigationButtonType.Main, WindowsTypePopup.full).transform;
        game.canvas = canvasRect;
        game.piratRtansform = (RectTransform)Make("pirat", main).transform;
        var coinText = Make<Text>("coinText", main);
        var coinPerSecText = Make<Text>("coinPerSecText", main);
        var skullText = Make<Text>("skullText", main);
        var doubleReward = Make<AdRewardButton>("doubleButton", main);
        // AdRewardButton's Start wires a click to AdShowManager.Show with the "rewarded"
        // placement. The watched callback invokes onShow, which calls RewardTimer2x.
        doubleReward.onShow.AddListener(game.RewardTimer2x);
        game.doubleRewardButton = doubleReward.GetComponent<Button>();
        game.doubleTimerText = Make<Text>("doubleTimerText", main);
        game.doubleStartTimer = 60;
        NavigationButton("shopButton", main, NavigationButtonType.Shop);
        NavigationButton("mapButton", main, NavigationButtonType.Map);
        NavigationButton("settingButton", main, NavigationButtonType.Setting);
        ActionButton("cheatButton", main, game.CheatMultyMoney);
        ActionButton("pauseButton", main, () => windows.Pause(true));
        ActionButton("missionButton", main, () => game.SendPushMisson(60));
        // The button is typed as a ShopButton to match the EventManager listener that Main adds
        // for ButtonType.ShopButton once the scene is active.
        var smartButton = Make("smartShopButton", main, typeof(Button), typeof(SmartButton)).GetComponent<SmartButton>();
        Set(smartButton, "_typeObject", ButtonObjectType.BUTTON);
        Set(smartButton, "_buttonType", ButtonType.ShopButton);
        game.coinFly = Make<CoinFly>("coinFly", main);
        // It stays hidden until CoinFly.Init activates it. Init's tween turns it off again when
        // the flight ends, so the same object can be shown again.
        game.coinFly.gameObject.SetActive(false);
        // There is one finger per tutorial step type, kept in that step's list. Screen reports a
        // step whenever any of its fingers is active in the hierarchy.
        foreach (TutorialController.TutorStepType step in Enum.GetValues(typeof(TutorialController.TutorStepType)))
        {
            var finger = (RectTransform)Make("finger" + step, main).transform;
            tutorial.tutorStep.Add(new TutorialController.TutorStep { type = step, fingers = new List<RectTransform> { finger } });
        }

        var shop = Window("Shop", NavigationButtonType.Shop, WindowsTypePopup.full).transform;
        booster.scroll = Make<ScrollRect>("shopScroll", shop);
        var growDouble = ShopItem("growDouble", shop);
        var discount = ShopItem("discount", shop);
        booster.boosters.AddRange(new[] { growDouble, discount });
        booster.dublones.Add(ShopItem("dublon", shop));
        booster.golds.Add(ShopItem("gold", shop));
        // The four params follow the order in which the items were added above: the two boosters,
        // then the dublon item, then the gold item.
        booster.dataParam.AddRange(new[]
        {
            Param("Income x2", "Doubles the income", 100, MoneyType.coin),
            Param("Discount", "Cheaper upgrades", 200, MoneyType.coin),
            Param("Dublons", "A chest of dublons", 1, MoneyType.skull),
            Param("Gold", "50MM coins", 5, MoneyType.skull),
        });
        // growDouble runs 3600 seconds at 2, and discount runs 7200 seconds at 0.8. Each timer's
        // Text is a child of its own shop item.
        booster.timers.Add(Timer(BoosterType.growDouble, 3600, 2, Make<Text>("growDoubleTimer", growDouble.transform)));
        booster.timers.Add(Timer(BoosterType.discount, 7200, 0.8f, Make<Text>("discountTimer", discount.transform)));
        ActionButton("toGoldsButton", shop, () => booster.OpenShopBooster(2));
        NavigationButton("shopClose", shop, NavigationButtonType.CloseWindows);

        NavigationButton("mapClose", Window("Map", NavigationButtonType.Map, WindowsTypePopup.full).transform, NavigationButtonType.CloseWindows);
        NavigationButton("settingClose", Window("Setting", NavigationButtonType.Setting, WindowsTypePopup.popup).transform, NavigationButtonType.CloseWindows);

        var chest = Window("ToChest", NavigationButtonType.ToChest, WindowsTypePopup.popup).transform;
        game.minutesForChest = 30;
        game.chestRewardText = Make<Text>("chestRewardText", chest);
        game.collectChest = NavigationButton("collectButton", chest, NavigationButtonType.CloseWindows);
        game.doubleChest = Make<AdRewardButton>("doubleChestButton", chest);

        // The pause popup fades on unscaled time, so it finishes while game time is frozen.
        var pause = Window("Pause", NavigationButtonType.pause, WindowsTypePopup.popup);
        pause.scaling = true;
        // One click does two things: its NavigationButton closes the window, and this extra
        // listener lifts the pause.
        NavigationButton("resumeButton", pause.transform, NavigationButtonType.CloseWindows).onClick.AddListener(() => windows.Pause(false));

        root.SetActive(true);
        // Each ChangeTextType is routed to its own Text, so the three counters show whatever
        // string GameController sends for them.
        game.AddTextListener(ChangeTextType.coin, p => coinText.text = p);
        game.AddTextListener(ChangeTextType.coinPerSec, p => coinPerSecText.text = p);
        game.AddTextListener(ChangeTextType.skull, p => skullText.text = p);
        EventManager.AddListener(ButtonType.ShopButton, windows.OpenShop);
        // One frame runs before the first command is read, so the first screen command shows the
        // scene after that frame.
        EngineLoop.Frame(FrameTime);

        // Commands returns on "quit" or at the end of standard input, and either way the engine
        // loop is then shut down.
        Commands(game.piratRtansform.GetComponent<EventTrigger>());
        EngineLoop.Quit();
    }

    private static void Commands(EventTrigger pirat)
    {
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            // Only the first space splits the line. The first word is the command and the rest
            // stays whole, so "click shopButton" gives the argument "shopButton". An empty line
            // gives the command "", which does nothing.
            var words = line.Trim().Split(' ', 2);
            var argument = words.Length > 1 ? words[1] : "";
            switch (words[0])
            {
                case "tap":
                    Input.mousePosition = new Vector3(540, 960);
                    // Down and up are sent back to back, with no frame between them.
                    pirat.Execute(EventTriggerType.PointerDown);
                    pirat.Execute(EventTriggerType.PointerUp);
                    break;
                case "click":
                    // The search covers every Button, inactive ones too, and takes the first whose
                    // name matches exactly.
                    var button = Resources.FindObjectsOfTypeAll<Button>().FirstOrDefault(p => p.name == argument);
                    // A non-null string from Press is printed in place of the "Clicked" line.
                    Console.WriteLine(button == null ? "No button " + argument : button.Press() ?? "Clicked " + argument);
                    break;
                case "key":
                    // Enum.Parse throws on a name that is not a KeyCode member, and nothing here
                    // catches it. The frame that follows lets the scripts read the pressed key.
                    Input.PressKey(Enum.Parse<KeyCode>(argument));
                    EngineLoop.Frame(FrameTime);
                    break;
                case "wait":
                    // Seconds are turned into whole frames by rounding. "wait 1.5" runs 45 frames,
                    // while "wait 0.01" rounds to 0 and runs none. An argument that is not a
                    // number makes float.Parse throw.
                    for (int i = (int)Math.Round(float.Parse(argument) / FrameTime); i > 0; i--)
                    {
                        EngineLoop.Frame(FrameTime);
                    }
                    break;
                case "pause":
                case "resume":
                    EngineLoop.SendAll("OnApplicationPause", words[0] == "pause");
                    break;
                case "screen":
                    Screen();
                    break;
                case "quit":
                    return;
                case "":
                    break;
                default:
                    Console.WriteLine("Unknown command " + words[0]);
                    break;
            }
        }
    }

    /// <summary>The open windows, the active texts, the buttons not interactable and the fingers shown.</summary>
    private static void Screen()
    {
        // When Windows.curr is null, nothing is printed after "current".
        Console.WriteLine("windows: " + string.Join(", ", Active<Windows>().Select(p => p.Name)) + "; current " + Windows.curr?.Name);
        foreach (var text in Active<Text>())
        {
            Console.WriteLine($"{text.name}: {text.text}");
        }
        Console.WriteLine("not interactable: " + string.Join(", ", Active<Button>().Where(p => !p.interactable).Select(p => p.name)));
        Console.WriteLine("fingers: " + string.Join(", ", TutorialController.Instance.tutorStep
            .Where(p => p.fingers.Any(f => f.gameObject.activeInHierarchy)).Select(p => p.type)));
        Console.WriteLine("shop scroll: " + BoosterController.Instance.scroll.verticalNormalizedPosition);
    }

    private static IEnumerable<T> Active<T>() where T : Component
    {
        // The search reaches components under inactive parents, but this keeps only those whose
        // whole chain of parents is active.
        return Resources.FindObjectsOfTypeAll<T>().Where(p => p.gameObject.activeInHierarchy);
    }

    /// <summary>
    /// With no types the object has only its transform. The parent is set before any component is
    /// added.
    /// </summary>
    private static GameObject Make(string name, Transform parent, params Type[] types)
    {
        var gameObject = new GameObject(name);
        gameObject.transform.parent = parent;
        foreach (var type in types)
        {
            gameObject.AddComponent(type);
        }
        return gameObject;
    }

    private static T Make<T>(string name, Transform parent) where T : Component
    {
        return Make(name, parent, typeof(T)).GetComponent<T>();
    }

    /// <summary>Sets a private [SerializeField] field, as the inspector does.</summary>
    private static void Set(object target, string field, object value)
    {
        // A wrong field name makes GetField return null, and this line then throws. A value whose
        // type does not fit the field makes SetValue throw.
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
    }

    private static Windows Window(string name, NavigationButtonType winName, WindowsTypePopup type)
    {
        var window = Make<Windows>(name, canvas);
        window.type = type;
        window.item = window.GetComponent<RectTransform>();
        Set(window, "winName", winName);
        return window;
    }

    private static Button NavigationButton(string name, Transform parent, NavigationButtonType type)
    {
        var navigation = Make<NavigationButton>(name, parent);
        Set(navigation, "_type", type);
        return navigation.GetComponent<Button>();
    }

    private static Button ActionButton(string name, Transform parent, UnityAction action)
    {
        var button = Make<Button>(name, parent);
        button.onClick.AddListener(action);
        return button;
    }

    private static iShowObject ShopItem(string name, Transform parent)
    {
        // The children are made in a fixed order: image, title, info, buy button, cost. The title
        // and info texts line up with the two strings that Param puts in discriptions.
        var item = Make<iShowObject>(name, parent);
        item.mainImage = Make<Image>(name + "Image", item.transform);
        item.discriptions.Add(Make<Text>(name + "Title", item.transform));
        item.discriptions.Add(Make<Text>(name + "Info", item.transform));
        item.actionButton.Add(Make<Button>(name + "Buy", item.transform));
        item.costText.Add(Make<Text>(name + "Cost", item.transform));
        return item;
    }

    private static IParam Param(string title, string info, int cost, MoneyType type)
    {
        // pow None keeps the cost in units, so a cost of 200 here is 200, whereas with K it would
        // be 200 000.
        var costItem = new CostItem { cost = cost, pow = BigItemEnum.None, type = type };
        return new IParam { imageParam = new Sprite(), discriptions = new[] { title, info }, cost = costItem };
    }

    private static BoosterController.BoosterTimer Timer(BoosterType type, int seconds, float value, Text text)
    {
        return new BoosterController.BoosterTimer { type = type, startTimer = seconds, enableValue = value, targetText = new List<Text> { text } };
    }
}
