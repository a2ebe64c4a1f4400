/*
 * Keeps the player's coin and skull balances in PlayerPrefs and pays the current grow rate as
 * coins each second. It also handles pirate clicks, a rewarded double-grow timer and the offline
 * chest. Awake initializes once and then runs OnEnter. Each resume runs OnEnter again, which
 * restores the double timer and, one second later, pays or offers coins for the time spent away.
 * Each pause or quit runs OnExit, which saves the exit time that the chest check reads and
 * schedules a notification. UI text subscribes through AddTextListener, and BoosterController
 * spends balances through Buy.
 */
using Assets.SimpleAndroidNotifications;
using DG.Tweening;
using Facebook.Unity;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;


public class GameController : MonoSingleton<GameController>
{
    public RectTransform piratRtansform;
    

    /// <summary>
    /// Not used in this file.
    /// </summary>
    private System.Action<bool> Click;

    [Header("Coin")]
    public CoinFly coinFly;
    public List<CoinFly> coins;

    private bool inited = false;

    /// <summary>
    /// These are empty delegates by default, so they can be invoked before any listener subscribes.
    /// </summary>
    private System.Action<string> onCoinChange = (string a) => { };
    private System.Action<string> onSkullChange = (string a) => { };
    private System.Action<string> onGrowChange = (string a) => { };

    private float currentTimer;

    private bigint skulls = 0;
    private bigint growValue = 0;
    private bigint coinsValue = 0;

    public bigint Coin => coinsValue;

    [Header("Double reward")]
    public Button doubleRewardButton;
    private bool doubleActive;
    private float timeDouble;
    public Text doubleTimerText;
    public float doubleStartTimer; 

    private void Update()
    {
        if (!inited) { return; }

        // currentTimer holds the next payout time, so growValue coins are added once per second of
        // game time.
        if(Time.time > currentTimer)
        {
            currentTimer = Time.time + 1;
            AddMoney(growValue, CommonEnums.MoneyType.coin);
        }

        if (doubleActive)
        {
            if(timeDouble > 0)
            {
                timeDouble -= Time.deltaTime;

                var span = TimeSpan.FromSeconds(timeDouble);

                doubleTimerText.text = span.Hours.ToString("00") + " : " + span.Minutes.ToString("00") + " : " + span.Seconds.ToString("00");
            }
            else
            {
                doubleActive = false;
                doubleRewardButton.interactable = true;
                doubleTimerText.text = "00:00:00";
                // GetGrow is called after doubleActive changes. SetGrow, which is subscribed to
                // TeamController's onGrowChange, reads doubleActive when it works out the rate.
                TeamController.Instance.GetGrow();
            }
        }
    }

    public void CheckReturn()
    {
        if (!PlayerPrefs.HasKey(TIMER))
            return;

        var binaryTime = Convert.ToInt64(PlayerPrefs.GetString(TIMER));
        DateTime lastTimeExit = DateTime.FromBinary(binaryTime);
        TimeSpan timeSpan = DateTime.Now.Subtract(lastTimeExit);
        // The TIMER key holds the start time of the double reward. With doubleStartTimer 1800 and
        // 300 seconds away, 1500 seconds remain.
        int timer = (int)doubleStartTimer - (int)timeSpan.TotalSeconds;
        
        if (timer <= 0 && doubleActive)
        {
            // The timer is set to zero, and the next Update takes the finish branch.
            timeDouble = 0;
        }
        else if (timer > 0 && !doubleActive)
        {
            ActivateDoubleGrow(timer);
        }
        else if (timer > 0 && doubleActive)
        {
            timeDouble = timer;
        }
    }

    public void RewardTimer2x()
    {
        ActivateDoubleGrow(doubleStartTimer);
        // The start time is saved after activation, so CheckReturn can measure from it.
        PlayerPrefs.SetString(TIMER, DateTime.Now.ToBinary().ToString());
    }

    public void ActivateDoubleGrow(float timer)
    {   
        doubleActive = true;

        doubleRewardButton.interactable = false;
        // Any time still left is added to, not replaced.
        timeDouble += timer;

        TeamController.Instance.GetGrow();
    }

    private void SetupPirat()
    {
        // The trigger is added at runtime. Pointer down reaches OnClick(true), and OnClick ignores
        // the pointer-up call.
        var trigger = piratRtansform.gameObject.AddComponent(typeof(EventTrigger)) as EventTrigger;

        trigger.AddListener(EventTriggerType.PointerDown, () => OnClick(true));
        trigger.AddListener(EventTriggerType.PointerUp, () => OnClick(false));
    }

    public void AddTextListener(CommonEnums.ChangeTextType type, System.Action<string> val)
    {
        switch (type)
        {
            case CommonEnums.ChangeTextType.coin:
                onCoinChange += val;
                // The new listener gets the current value at once, without waiting for the next
                // change.
                val(coinsValue.ToString());
                break;
            case CommonEnums.ChangeTextType.coinPerSec:
                onGrowChange += val;
                val(growValue.ToString());
                break;
            case CommonEnums.ChangeTextType.skull:
                onSkullChange += val;
                val(skulls.ToString());
                break;
        }
    }


    void Initialize()
    {
        // Awake is the only caller in this file, and the flag stops a second run.
        if (inited)
        {
            return;
        }
        inited = true;
        // When nothing is saved, the balances default to zero.
        skulls = new bigint(PlayerPrefs.GetString("skullsValue", new bigint(0).ToSaveString()));
        coinsValue = new bigint(PlayerPrefs.GetString("coinsValue", new bigint(0).ToSaveString()));
        currentTimer = Time.time + 1f;
        

        // The subscription is made before GetGrow is called below.
        TeamController.Instance.onGrowChange += SetGrow;

        SetupPirat();

        onCoinChange(coinsValue.ToString());
        onSkullChange(skulls.ToString());
        TeamController.Instance.GetGrow();

        collectChest.onClick.AddListener(CollectChestReward);
        doubleChest.onShow.AddListener(DoubleChestReward);

        WindowsManager.onNavigationButtonClick += () => AdShowManager.Instance.Show("buttonClick");

        FB.Init(); 

        doubleRewardButton.onClick.AddListener(()=> { TutorialController.Instance.CompleteStep(TutorialController.TutorStepType.TimerClick);
            TutorialController.Instance.BrokeTutorStep(TutorialController.TutorStepType.TimerClick);
        });
        // This replaces any list assigned in the Inspector with an empty pool for flying coins.
        coins = new List<CoinFly>(10);
    }

  
    void SaveCurrency()
    {
        PlayerPrefs.SetString("skullsValue", skulls.ToSaveString());
        PlayerPrefs.SetString("coinsValue", coinsValue.ToSaveString());
    }



    public void AddMoney(bigint value, CommonEnums.MoneyType type)
    {
        if(type == CommonEnums.MoneyType.coin)
        {
            coinsValue += value;
            onCoinChange(coinsValue.ToString());
            // The tutorial thresholds are checked on every coin gain, including each per-second
            // payout, so TryShow is called again and again once the balance is past them.
            if (coinsValue.MoreOrEqual(new bigint(1200)))
            {
                TutorialController.Instance.TryShow(TutorialController.TutorStepType.StarPomClick);
            }
            if (coinsValue.MoreOrEqual(new bigint(1, CommonEnums.BigItemEnum.K)))
            {
                TutorialController.Instance.TryShow(TutorialController.TutorStepType.BuyUpgrade);
            }
        }
        if (type == CommonEnums.MoneyType.skull)
        {
            skulls += value;
            onSkullChange(skulls.ToString());
        }
        // Both balances are written on every call, including the payout each second.
        SaveCurrency();
    }

    public void CheatMultyMoney()
    {
        // Adds the balance to itself, which doubles it.
        AddMoney(coinsValue, CommonEnums.MoneyType.coin);
    }

    public bool Buy(CostItem cost)
    {
        // The two-part cost is turned into a bigint before the check.
        return Buy(new bigint(cost.cost, cost.pow), cost.type);
    }

    /// <summary>
    /// The value is subtracted from the balance and saved, and the method returns true; a balance
    /// short of the value is left as it is and the method returns false.
    /// </summary>
    public bool Buy(bigint value, CommonEnums.MoneyType type)
    {
        // The value is normalized before the comparison.
        value.Normalize();

        if(type == CommonEnums.MoneyType.coin)
        {
            if (!coinsValue.MoreOrEqual(value)) return false;
            coinsValue = coinsValue - value;
            onCoinChange(coinsValue.ToString());
            SaveCurrency();
            return true;
        }

        if (type == CommonEnums.MoneyType.skull)
        {
            if (!skulls.MoreOrEqual(value)) return false;
            skulls = skulls - value;
            onSkullChange(skulls.ToString());
            SaveCurrency();
            return true;
        }

        // Any other money type is refused.
        Debug.LogWarning("Can' check buy Item");
        return false;
    }

    void SetGrow(bigint newgrow)
    {
        float growMul = BoosterController.Instance.GetValue(CommonEnums.BoosterType.growDouble);

        // The booster multiplier is cast to int, so 1.5 becomes 1. With a growDouble value of 2
        // and the double reward active, newgrow is multiplied by 4.
        growValue = newgrow *(int)growMul*(doubleActive ? 2:1);
        onGrowChange(growValue.ToString());
    }

    public void OnClick(bool click)
    {
        if (!click)
            return;

        int reward = 1;

        // Range gives 0 to 9. The values 0 to 2 pay double (30%), 3 and 4 pay triple (20%), and 5
        // to 9 pay single (50%).
        int rand = UnityEngine.Random.Range(0, 10);

        if (rand <= 2) reward = 2;
        else if (rand <= 4) reward = 3;
       

        AddMoney(reward * growValue, CommonEnums.MoneyType.coin);

        Achiv.Send(CommonEnums.AchivType.clickPirat);

        // A new shake starts only when the pirate is not already moving.
        if (!DOTween.IsTweening(piratRtansform))
        {
            piratRtansform.DOShakePosition(0.5f, 5, 4, 90, true, false);
        }

        SoundManager.PlaySound("clickCoin");

        // An inactive coin is reused; a new one is made only when every coin is in use.
        var animeCoin = coins.FirstOrDefault(p => !p.gameObject.activeSelf);

        if (!animeCoin)
        {
            animeCoin = Instantiate(coinFly, piratRtansform);
            coins.Add(animeCoin);
        }
        float scale = canvas.localScale.x;
        // The pointer position is divided by the canvas scale to get canvas units. It is then
        // shifted by half the canvas size and by the pirate's anchored position, so the coin
        // appears where the pirate was clicked.
        Vector2 addedValue = canvas.sizeDelta/ 2 + piratRtansform.anchoredPosition;

        animeCoin.GetComponent<RectTransform>().anchoredPosition = new Vector2(Input.mousePosition.x, Input.mousePosition.y) / scale - addedValue;
        // The second argument is 0, 1 or 2, which matches the chosen multiplier.
        animeCoin.Init(reward * growValue, reward- 1);

        TutorialController.Instance.CompleteStep(TutorialController.TutorStepType.PiratClick);
        TutorialController.Instance.BrokeTutorStep(TutorialController.TutorStepType.PiratClick);
    }


    private void Awake()
    {
        Initialize();
        OnEnter();
    }

    IEnumerator CheckingChestCoroutine(float timer)
    {
        // OnEnter passes one second before the chest is checked.
        yield return new WaitForSeconds(timer);

        CheckChest();
        TeamController.Instance.AddTeamAfterBack();
    }

    #region Chest

    [Header("Chest Param")]
    public float minutesForChest;
    private bool showChest;
    private bigint chestReward;
    public Text chestRewardText;
    public Button collectChest;
    public AdRewardButton doubleChest;
    public RectTransform canvas;

    public void DoubleChestReward()
    {
        doubleChest.gameObject.SetActive(false);
        // The shown amount is doubled once, and the ad button is hidden so it cannot double again.
        chestReward = chestReward * 2;

        chestRewardText.text = chestReward.ToString();
    }
    public void CollectChestReward()
    {
        showChest = false;

        AddMoney(chestReward, CommonEnums.MoneyType.coin);
        Achiv.Send(CommonEnums.AchivType.collectMoney);
    }
    #endregion
    public const string TIMER = "TimerExit";
    public const string ENABLE = "TimerEnable";
    private void CheckChest()
    {
        if (!PlayerPrefs.HasKey("lastGameOpening"))
            return;

        // lastGameOpening is written by OnExit, so this measures the time spent away.
        var binaryTime = Convert.ToInt64(PlayerPrefs.GetString("lastGameOpening"));
        DateTime lastTimeExit = DateTime.FromBinary(binaryTime);
        TimeSpan timeSpan = DateTime.Now.Subtract(lastTimeExit);
        int secondTotal = (int)timeSpan.TotalSeconds;
        
        Debug.Log($"<color=cyan>Second total = {secondTotal}</color> ");


        if (showChest)
        {
            // An uncollected chest from an earlier return is paid out before a new one is worked
            // out.
            CollectChestReward();
        }

        // With minutesForChest 5, a chest opens only after more than 300 seconds away.
        showChest = secondTotal > minutesForChest *60;

        if (showChest)
        {
            doubleChest.gameObject.SetActive(true);
            Achiv.Send(CommonEnums.AchivType.returnGame);
            Windows.ShowWindows(CommonEnums.NavigationButtonType.ToChest);
            int maxSeconds = (int)(UpgradeController.Instance.GetCurrentValue(CommonEnums.UpgradeType.chest)*3600);
            // The upgrade value is in hours. A value of 2 caps the time at 7200 seconds, so 10000
            // seconds away pays 7200 times growValue.
            chestReward = growValue * Mathf.Min(secondTotal, maxSeconds);
            chestRewardText.text = chestReward.ToString();
        }
        else
        {
            if (!growValue.MoreOrEqual(1))
            {
                Debug.LogError("No Value for collect chest", this);
            }
            // A short absence is paid directly with no cap, even when the rate is below one and
            // the error above is logged.
            AddMoney(growValue * secondTotal, CommonEnums.MoneyType.coin);
            Debug.Log("ADD MOney For Chest = " + (growValue * secondTotal).ToString());
        }
    }


    /// <summary>
    /// Send Push
    /// </summary>
    /// 

    public void SendPushMisson(float tempTimer)
    {
        // Schedules an Android notification tempTimer seconds from now.
        NotificationManager.SendWithAppIcon(TimeSpan.FromSeconds(tempTimer), "Миссия выполнена", "Забрать награду", new Color(0, 0.6f, 1), Assets.SimpleAndroidNotifications.Enums.NotificationIcon.Star);
    }

    #region SaveEnterExit
    public void OnApplicationPause(bool pause)
    {
        if(pause == false)
        {
            OnEnter();
        }
        else
        {
            OnExit();
        }
    }

    void OnEnter()
    {
        CheckReturn();
        StartCoroutine(CheckingChestCoroutine(1));
        // Pending notifications are dropped once the player is back.
        NotificationManager.CancelAll();
    }
    void OnExit()
    {
        PlayerPrefs.SetString("lastGameOpening", DateTime.Now.ToBinary().ToString());
        // Save writes the exit time to disk at once, because the app may be closed after pausing.
        PlayerPrefs.Save();

        int maxSeconds = (int)(UpgradeController.Instance.GetCurrentValue(CommonEnums.UpgradeType.chest) * 3600);

        // The notification fires when the chest cap would be reached, scaled by cheatReduseCheat.
        NotificationManager.SendWithAppIcon(TimeSpan.FromSeconds(maxSeconds*cheatReduseCheat),
            "Ваш сундук полон","", new Color(0, 0.6f, 1), Assets.SimpleAndroidNotifications.Enums.NotificationIcon.Bell);
    }

    private void OnApplicationQuit()
    {
        // Quitting also saves the exit time and schedules the notification.
        OnExit();
    }



    /// <summary>
    /// A multiplier on the notification delay; 1 leaves the delay unchanged.
    /// </summary>
    public static float cheatReduseCheat = 1;
    #endregion
}
