/*
 * Runs the timed boosters and the purchase buttons of the booster shop. Start pairs each shop item
 * with its data entry in order, wires its buy button, and then restores every timer from
 * PlayerPrefs. Each BoosterTimer counts down in one-second steps, writes its time left to its
 * labels, and saves its own running flag and start time so that CheckReturn can rebuild the
 * remaining time after a pause or a restart. GetValue gives other code the active multiplier of a
 * booster type, and OnCompleteTimer asks TeamController to refresh when a discount or grow booster
 * ends.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;


public class BoosterController : MonoSingleton<BoosterController>
{
    public ScrollRect scroll;
    public List<iShowObject> boosters;
    public List<iShowObject> dublones;
    public List<iShowObject> golds;
    public List<IParam> dataParam;
    [Header("TIMERS")]
    public List<BoosterTimer> timers;

    private float timerTemp;

    public void OpenShopBooster(int num)
    {
        if (scroll)
        {
            // The scroll position grows with the item number and is capped at the top: num 2 with
            // the default 0.4 gives 0.8, while num 3 gives 1.2, which is clamped to 1.
            scroll.verticalNormalizedPosition = Mathf.Min(1, num * buyDuplonValue);
        }
    }

    public void OnCompleteTimer(CommonEnums.BoosterType type)
    {
        if (type == CommonEnums.BoosterType.discount || type == CommonEnums.BoosterType.growDouble)
        {
            TeamController.Instance.UpdateAll();
        }
    }

    public float GetValue(CommonEnums.BoosterType type)
    {
        // Takes the first timer of that type. It yields 1 when no timer matches or the timer is
        // not running, so callers can always multiply by the result.
        return timers.FirstOrDefault(p => p.type == type)?.GetValue() ?? 1;
    }


    void Update()
    {
         // Time is collected until at least one second has passed, and then the whole amount is
         // handed to every timer at once. The labels therefore change about once a second instead
         // of every frame.
         if(timerTemp < 1)
        {
            timerTemp += Time.deltaTime;
        }
        else
        {
            timers.ForEach(p => p.DecreaseTimer(timerTemp));
            timerTemp = 0;
        }
    }

    private void Start()
    {
        Initialize();

        timers.ForEach(p => p.CheckReturn());
    }

    private void Initialize()
    {
        // The order boosters, then dublones, then golds must match the order of dataParam, because
        // index i pairs an item with its data.
        var list = boosters.Concat(dublones).Concat(golds).ToList();
        // When the counts differ, nothing is wired and the method stops.
        if(list?.Count != dataParam?.Count  || boosters == null)
        {
            Debug.LogError("Not setting  booster and data param", this);
            return;
        }

        for(int i = 0, n = list.Count; i < n; i++)
        {
            var ob = list[i];
            var param = dataParam[i]; 
            ob.mainImage.sprite = param.imageParam;
            ob.discriptions[0].text = param.GetDiscription()[0];
            ob.discriptions[1].text = param.GetDiscription()[1];
            // ob and param are declared inside the loop, so each listener keeps its own pair.
            ob.actionButton[0].onClick.AddListener(() => BoosterClick(ob, param));
            ob.costText[0].text = param.GetCost().cost.ToString();
            }
    }

    [Serializable]
    public class BoosterTimer
    {
        public CommonEnums.BoosterType type;
        public int startTimer;
        public float timer;
        public bool enable;
        public float enableValue;

        public List<Text> targetText;


        const string TIME = "StartBoosterTime";
        const string ENABLE = "BoosterEnable";

        /// <summary>
        /// An empty delegate by default, so Invoke needs no null check.
        /// </summary>
        public Action onFinish = ()=> { };

        public void DecreaseTimer(float delta)
        {
            if (enable)
            {
                if (timer > 0)
                {
                    timer -= delta;

                    var span = TimeSpan.FromSeconds(timer);

                    // span.Hours is only the hours part of the span, so any whole days are not
                    // shown.
                    targetText.ForEach(p => p.text = span.Hours.ToString("00") + ":" + span.Minutes.ToString("00") + ":" + span.Seconds.ToString("00"));
                }
                else
                {
                    enable = false;
                    // Once the timer has reached zero, the label goes back to the full duration in
                    // hours; startTimer 7200 gives "2h". The saved flag is cleared so that a
                    // restart does not restore the booster.
                    targetText.ForEach(p => p.text = TimeSpan.FromSeconds(startTimer).TotalHours + "h");

                    onFinish.Invoke();
                    BoosterController.Instance.OnCompleteTimer(type);
                    PlayerPrefs.SetInt(ENABLE + type.ToString(), 0);
                }
            }
        }

        public void CheckReturn()
        {
            bool activeTimer = PlayerPrefs.GetInt(ENABLE + type.ToString(), 0) == 1;

            targetText.ForEach(p => p.text = TimeSpan.FromSeconds(startTimer).TotalHours + "h");

            if (!activeTimer)
            {
                return;
            }
            if (!PlayerPrefs.HasKey(TIME + type.ToString()))
            {
                return;
            }

            var binaryTime = Convert.ToInt64(PlayerPrefs.GetString(TIME + type.ToString()));
            DateTime lastTimeExit = DateTime.FromBinary(binaryTime);
            TimeSpan timeSpan = DateTime.Now.Subtract(lastTimeExit);
            // The time left is the full duration minus the time since purchase: startTimer 3600
            // with 600 seconds gone gives 3000.
            int timer = startTimer - (int)timeSpan.TotalSeconds;

            if(timer <= 0 && enable)
            {
                // Setting zero leaves enable on, so the next DecreaseTimer tick takes its finish
                // branch and fires the callbacks.
                this.timer = 0;
                Debug.Log("Booster Time ending " + type);
            }else if(timer > 0 && !enable)
            {
                Debug.Log("Restart booster"+ type);
                StartTimer(timer);
            } else if(timer > 0 && enable)
            {
                this.timer = timer;
            }
        }

        public float GetValue()
        {
            return enable ? enableValue : 1;
        }

        private bool StartTimer(int timerSt)
        {
            // A running timer is left as it is.
            if (enable)
            {
                return false;
            }

            timer = timerSt;
            enable = true;
            return false;
        }

        //Fuction if u need timer right now when u buy it
        public void StartTimerAfterBuy()
        {
            // The start time and the flag are saved before the timer starts, so CheckReturn can
            // measure the elapsed time later.
            PlayerPrefs.SetString(TIME + type.ToString(), DateTime.Now.ToBinary().ToString());
            PlayerPrefs.SetInt(ENABLE + type.ToString(), 1);
            StartTimer(startTimer);
        }
    }

    [Tooltip("Slider value then open bublon shop")]
    public float buyDuplonValue = 0.4f;

    /// <summary>
    /// Three coin amounts, indexed by the position of the clicked item in golds.
    /// </summary>
    bigint[] goldReward = new bigint[] { new bigint(50, CommonEnums.BigItemEnum.MM), new bigint(5, CommonEnums.BigItemEnum.T), new bigint(1, CommonEnums.BigItemEnum.KV) };

    public void OnApplicationPause(bool pause)
    {
        if (!pause)
        {
            // On resume, every timer is synced again with the wall clock.
            timers.ForEach(p => p.CheckReturn());
        }
    }

    public void OnApplicationFocus(bool focus)
    {
    }

    public void BoosterClick(iShowObject ob, IParam param)
    {

        int n = 0;
        if (boosters.Contains(ob))
        {
            // This index is also used on timers, so timers must keep the same order as boosters.
            n = boosters.IndexOf(ob); 

            // A running booster is not sold again, as a second purchase would not extend it.
            if (timers != null && timers.Count > n && timers[n].enable) return;
            
            // The cost is deducted before the timer is checked.
            if (GameController.Instance.Buy(param.GetCost()))
            {
                Debug.Log("BoosterBuy " + n);

                if (timers == null || timers.Count <= n)
                {
                    Debug.Log("Timer do not set", this);
                    return;
                }
                timers[n].StartTimerAfterBuy();
                TeamController.Instance.UpdateAll();
            }
            return;
        }

        if (golds.Contains(ob))
        {
            n = golds.IndexOf(ob);

            if (GameController.Instance.Buy(param.GetCost()))
            {
                Debug.Log("Gold Buy");
                // The reward comes from goldReward at the same index as the clicked item.
                GameController.Instance.AddMoney(goldReward[n], CommonEnums.MoneyType.coin);
            }
            return;
        }
    }
}
