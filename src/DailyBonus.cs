/*
 * Runs a seven-day login reward panel. Each time the object is enabled, it fetches the current
 * time from a web service, or falls back to the device clock, and counts each new date as one more
 * login day, up to seven. It then marks each reached day as claimed or highlighted. Tapping a
 * reached, unclaimed day stores its index in current_number and opens a prompt offering an ad.
 * Declining leads to a confirmation that grants the single reward, accepting calls into Android to
 * play a video, and Dailycallback grants doubled amounts for the same index. Progress lives in
 * PlayerPrefs, and rewards are added to the save slot that SaveLoadUtility returns.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System.Collections;
using System;

public class DailyBonus : MonoBehaviour {
    public GameObject[] AwardPre;
    public GameObject Tip;

    /// <summary>
    /// True only from when the give-up confirmation (OpenTip type 3) opens until the next reward or
    /// ad choice; onNoWatchTheAds grants the single reward only while this is set.
    /// </summary>
    private bool isGet;
    /// <summary>
    /// Result text handed to OpenTip type 2; every case of both reward switches sets it before it
    /// is used.
    /// </summary>
    private string tip = string.Empty;
    /// <summary>
    /// Zero-based day chosen by onGetAward and read by both reward methods; it stays -1 until a day
    /// has been chosen.
    /// </summary>
    private int current_number = -1;
    /// <summary>
    /// Set by GetTime in yyyyMMdd form and compared with the stored date to detect a new login day.
    /// </summary>
    private string todayDate = string.Empty;

    void Start () {
    }

    /// <summary>
    /// Runs on every enable, not just once, so reopening the panel refetches the time and refreshes
    /// the day marks; the isDaily flag lets Update's Escape handler close the panel while it is
    /// open.
    /// </summary>
    void OnEnable() {
        Debug.Log("sam test");
        PlayerPrefs.SetString("isDaily", "true");
        updateDailyBonus();
    }

    //点击手机返回键
    void Update() {
        // In Unity, Escape is the Android back key; the isDaily check keeps this handler idle
        // after onReturn sets the flag to false.
        if (Input.GetKeyDown(KeyCode.Escape) && PlayerPrefs.GetString("isDaily") == "true") {
            onReturn();
        }
    }

    #region LoginDay
    /// <summary>
    /// Date of the last counted login in yyyyMMdd form. With no stored value it returns
    /// DateTime.MinValue in the same format, which differs from any current date, so a first run
    /// counts as a new day.
    /// </summary>
    public string GetAgoDate() {
        if (PlayerPrefs.HasKey("AgoDate")) {
            return PlayerPrefs.GetString("AgoDate");
        } else {
            return DateTime.MinValue.ToString("yyyyMMdd");
        }
    }

    public void SetAgoDate(string data) {
        PlayerPrefs.SetString("AgoDate", todayDate);
    }

    /// <summary>
    /// Number of distinct days counted so far: 0 before the first count, and GetTime raises it by
    /// at most one per date and stops at 7.
    /// </summary>
    public int GetLoginDay() {
        if (PlayerPrefs.HasKey("LoginDay")) {
            return PlayerPrefs.GetInt("LoginDay");
        } else {
            return 0;
        }
    }

    public void SetLoginDay(int day) {
        PlayerPrefs.SetInt("LoginDay", day);
    }
    #endregion

    #region Got
    /// <summary>
    /// Claim state is kept per zero-based day under its own key, e.g. day 3 under isDayGot3; 1
    /// means claimed, and a missing key reads as 0.
    /// </summary>
    public int GetIsGot(int day) {
        if (PlayerPrefs.HasKey("isDayGot" + day)) {
            return PlayerPrefs.GetInt("isDayGot" + day);
        } else {
            return 0;
        }
    }

    public void SetIsGot(int day) {
        PlayerPrefs.SetInt("isDayGot" + day, 1);
    }
    #endregion

    void updateDailyBonus()
    {
        // The refresh runs as a coroutine because GetTime must yield until the web request
        // finishes.
        StartCoroutine(GetTime());
    }

    IEnumerator GetTime() {
        WWW www = new WWW("http://www.hko.gov.hk/cgi-bin/gts/time5a.pr?a=1");
        // Yielding a WWW suspends the coroutine until the download completes, so the checks below
        // see the full reply.
        yield return www;

        // An empty or whitespace reply, e.g. on a network error, or one that is not a time in
        // milliseconds after its two-character prefix, e.g. an error page, falls back to the
        // device's local date.
        if (www.text.Length <= 2 || !double.TryParse(www.text.Substring(2), out _))
        {
            todayDate = DateTime.Now.ToString("yyyyMMdd");
        }
        else
        {
            string str = www.text.Substring(2);
            
            DateTime date = DateTime.MinValue;
            // The reply after its two-character prefix is read as milliseconds since the Unix
            // epoch. The epoch is first shifted by the device's time zone, so the sum is local
            // wall-clock time and the date below changes at local midnight.
            date = System.TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1)).AddMilliseconds(Convert.ToDouble(str));
            str = date.ToString();
            todayDate = date.ToString("yyyyMMdd");
        }

        // A login day is counted once per change of date and capped at 7. Example: with LoginDay 2
        // and a stored date different from today, LoginDay becomes 3 and today is stored;
        // reopening later the same day leaves it at 3. At 7, neither value changes again.
        if (GetLoginDay() < 7 && todayDate != GetAgoDate()) {
            SetLoginDay(GetLoginDay() + 1);
            SetAgoDate(todayDate);
        }

        // Only reached days 0 to LoginDay-1 are refreshed, and later days keep their prefab state.
        // AwardPre needs at least 7 entries, since LoginDay can reach 7. Example: LoginDay 3 with
        // day 1 claimed shows day 1 as Got and highlights days 0 and 2.
        for (int i = 0; i < GetLoginDay(); i++) {
            if (GetIsGot(i) == 1) {
                //已领取
                AwardPre[i].transform.Find("Got").GetComponent<Image>().enabled = true;
                AwardPre[i].transform.Find("NumberText").GetComponent<Text>().enabled = false;
                AwardPre[i].transform.Find("Image").GetComponent<Image>().enabled = false;
                AwardPre[i].transform.Find("HighLights").GetComponent<Image>().enabled = false;
            } else {
                //更新已领取天数高亮
                AwardPre[i].transform.Find("HighLights").GetComponent<Image>().enabled = true;
                AwardPre[i].transform.Find("Got").GetComponent<Image>().enabled = false;
            }
        }
        // The prompt is hidden after every refresh, so a reopened panel starts with no dialog
        // showing.
        Tip.SetActive(false);
    }

    /// <summary>
    /// Called from a day's button with its zero-based index; for a day reached and not yet claimed
    /// it records the index and asks whether to watch an ad.
    /// </summary>
    public void onGetAward(int index) {
        // Example: with LoginDay 3, indices 0 to 2 pass, while index 3 returns without opening
        // anything.
        if (GetIsGot(index) == 1 || index >= GetLoginDay()) {
            return;
        }
        // Kept for the later reward call, which comes one or two prompt button presses after this
        // one.
        current_number = index;
        OpenTip(1, true, string.Empty);
    }

    public void onReturn() {
        // Clearing the flag stops Update from reacting to Escape until OnEnable sets it again.
        PlayerPrefs.SetString("isDaily", "false");
        gameObject.SetActive(false);
    }

    public void onWatchTheAds() {
        print("去观看广告");
        OpenTip(1, false, string.Empty);
        // Watching instead of giving up disarms the give-up prompt's single reward.
        isGet = false;
        // The ad is requested by calling PlayVideo on the current Unity Android activity. Nothing
        // is granted here; in this class only Dailycallback grants the doubled amounts.
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("PlayVideo");
    }
    /// <summary>
    ///  放弃观看
    /// </summary>
    public void  onNoWatchTheAds()
    {
        print("放弃观看广告");
        OpenTip(1, false, string.Empty);
        // The first call comes from the first prompt's No button with isGet false; it only hides
        // the prompt and schedules the give-up confirmation. The second call comes from that
        // confirmation's Yes button with isGet true, and it grants the single reward.
        if (isGet)
        {
            // Rewards per zero-based day are half of Dailycallback's; e.g. day 0 adds 50 wood, 50
            // food and 2 carts, where Dailycallback adds 100, 100 and 4.
            switch (current_number)
            {
                case 0:
                    SaveLoadUtility.GetInstance().GetCurrentSaveSlot().resourceQuantity[(int)Resource.Wood] += 50;
                    SaveLoadUtility.GetInstance().GetCurrentSaveSlot().resourceQuantity[(int)Resource.Food] += 50;
                    SaveLoadUtility.GetInstance().GetCurrentSaveSlot().itemQuantity[(int)Item.Cart] += 2;
                    tip = "恭喜领取成功";
                    break;
                case 1:
                    SaveLoadUtility.GetInstance().GetCurrentSaveSlot().resourceQuantity[(int)Resource.Wood] += 50;
                    SaveLoadUtility.GetInstance().GetCurrentSaveSlot().resourceQuantity[(int)Resource.Food] += 50;
                    SaveLoadUtility.GetInstance().GetCurrentSaveSlot().resourceQuantity[(int)Resource.Iron] += 50;
                    SaveLoadUtility.GetInstance().GetCurrentSaveSlot().itemQuantity[(int)Item.Sickle]++;
                    SaveLoadUtility.GetInstance().GetCurrentSaveSlot().itemQuantity[(int)Item.IronArmor]++;
                    tip = "恭喜领取成功";
                    break;
                case 2:
                    SaveLoadUtility.GetInstance().GetCurrentSaveSlot().resourceQuantity[(int)Resource.Wood] += 100;
                    SaveLoadUtility.GetInstance().GetCurrentSaveSlot().resourceQuantity[(int)Resource.Food] += 100;
                    SaveLoadUtility.GetInstance().GetCurrentSaveSlot().resourceQuantity[(int)Resource.Iron] += 100;
                    SaveLoadUtility.GetInstance().GetCurrentSaveSlot().resourceQuantity[(int)Resource.MeteorShards] += 100;
                    SaveLoadUtility.GetInstance().GetCurrentSaveSlot().itemQuantity[(int)Item.Pickaxe]++;
                    SaveLoadUtility.GetInstance().GetCurrentSaveSlot().itemQuantity[(int)Item.SteelArmor]++;
                    SaveLoadUtility.GetInstance().GetCurrentSaveSlot().itemQuantity[(int)Item.WoodenShip]++;
                    tip = "恭喜领取成功";
                    break;
                case 3:
                    SaveLoadUtility.GetInstance().GetCurrentSaveSlot().resourceQuantity[(int)Resource.Wood] += 150;
                    SaveLoadUtility.GetInstance().GetCurrentSaveSlot().resourceQuantity[(int)Resource.Food] += 150;
                    SaveLoadUtility.GetInstance().GetCurrentSaveSlot().resourceQuantity[(int)Resource.Iron] += 150;
                    SaveLoadUtility.GetInstance().GetCurrentSaveSlot().resourceQuantity[(int)Resource.Coal] += 150;
                    SaveLoadUtility.GetInstance().GetCurrentSaveSlot().resourceQuantity[(int)Resource.MeteorShards] += 150;
                    SaveLoadUtility.GetInstance().GetCurrentSaveSlot().itemQuantity[(int)Item.Shield] += 2;
                    SaveLoadUtility.GetInstance().GetCurrentSaveSlot().itemQuantity[(int)Item.SteelSword] += 2;
                    tip = "恭喜领取成功";
                    break;
                case 4:
                    SaveLoadUtility.GetInstance().GetCurrentSaveSlot().resourceQuantity[(int)Resource.Wood] += 200;
                    SaveLoadUtility.GetInstance().GetCurrentSaveSlot().resourceQuantity[(int)Resource.Food] += 200;
                    SaveLoadUtility.GetInstance().GetCurrentSaveSlot().resourceQuantity[(int)Resource.Iron] += 200;
                    SaveLoadUtility.GetInstance().GetCurrentSaveSlot().resourceQuantity[(int)Resource.Coal] += 200;
                    SaveLoadUtility.GetInstance().GetCurrentSaveSlot().resourceQuantity[(int)Resource.Herbs] += 200;
                    SaveLoadUtility.GetInstance().GetCurrentSaveSlot().resourceQuantity[(int)Resource.MeteorShards] += 200;
                    tip = "恭喜领取成功";
                    break;
                case 5:
                    SaveLoadUtility.GetInstance().GetCurrentSaveSlot().resourceQuantity[(int)Resource.Wood] += 250;
                    SaveLoadUtility.GetInstance().GetCurrentSaveSlot().resourceQuantity[(int)Resource.Food] += 250;
                    SaveLoadUtility.GetInstance().GetCurrentSaveSlot().resourceQuantity[(int)Resource.Iron] += 250;
                    SaveLoadUtility.GetInstance().GetCurrentSaveSlot().resourceQuantity[(int)Resource.Coal] += 250;
                    SaveLoadUtility.GetInstance().GetCurrentSaveSlot().resourceQuantity[(int)Resource.Herbs] += 250;
                    SaveLoadUtility.GetInstance().GetCurrentSaveSlot().resourceQuantity[(int)Resource.MeteorShards] += 250;
                    SaveLoadUtility.GetInstance().GetCurrentSaveSlot().itemQuantity[(int)Item.FlamingSword]++;
                    tip = "恭喜领取成功";
                    break;
                case 6:
                    SaveLoadUtility.GetInstance().GetCurrentSaveSlot().resourceQuantity[(int)Resource.Wood] += 300;
                    SaveLoadUtility.GetInstance().GetCurrentSaveSlot().resourceQuantity[(int)Resource.Food] += 300;
                    SaveLoadUtility.GetInstance().GetCurrentSaveSlot().resourceQuantity[(int)Resource.Iron] += 300;
                    SaveLoadUtility.GetInstance().GetCurrentSaveSlot().resourceQuantity[(int)Resource.Coal] += 300;
                    SaveLoadUtility.GetInstance().GetCurrentSaveSlot().resourceQuantity[(int)Resource.Herbs] += 300;
                    SaveLoadUtility.GetInstance().GetCurrentSaveSlot().resourceQuantity[(int)Resource.MeteorShards] += 300;
                    SaveLoadUtility.GetInstance().GetCurrentSaveSlot().itemQuantity[(int)Item.IronAxe] += 2;
                    tip = "恭喜领取成功";
                    break;
            }
            // Persisting the claim makes onGetAward reject this day from now on, and the lines
            // below give the card the same look that GetTime's loop gives a claimed day.
            SetIsGot(current_number);
            AwardPre[current_number].transform.Find("NumberText").GetComponent<Text>().enabled = false;
            AwardPre[current_number].transform.Find("Image").GetComponent<Image>().enabled = false;
            AwardPre[current_number].transform.Find("HighLights").GetComponent<Image>().enabled = false;
            AwardPre[current_number].transform.Find("Got").GetComponent<Image>().enabled = true;
            // Shows the result text with only the confirm button visible.
            OpenTip(2, true, tip);
            // Clearing isGet means a later No on the first prompt goes through the confirmation
            // again instead of granting at once.
            isGet = false;
        }
        else
        {
            // Invoke finds the method by its string name, so renaming delay stops the confirmation
            // from appearing without any compile error. The prompt hidden above reopens as type 3
            // after 0.1 seconds.
            Invoke("delay", 0.1f);
        }
    }

    void delay()
    {
        // Type 3 also sets isGet, which arms the single reward for the next onNoWatchTheAds call.
        OpenTip(3, true, string.Empty);
    }

    /// <summary>
    ///  领取双倍奖励
    /// </summary>
    public void Dailycallback()
    {
        print("领取双倍奖励");
        OpenTip(1, false, string.Empty);
        // Unlike onNoWatchTheAds, nothing here checks isGet or the claim state, so current_number
        // must already have passed onGetAward's check. Each amount is twice the single reward;
        // e.g. day 6 adds 600 of each listed resource and 4 iron axes.
        switch (current_number)
        {
            case 0:
                SaveLoadUtility.GetInstance().GetCurrentSaveSlot().resourceQuantity[(int)Resource.Wood] += 100;
                SaveLoadUtility.GetInstance().GetCurrentSaveSlot().resourceQuantity[(int)Resource.Food] += 100;
                SaveLoadUtility.GetInstance().GetCurrentSaveSlot().itemQuantity[(int)Item.Cart] += 4;
                tip = "恭喜领取成功";
                break;
            case 1:
                SaveLoadUtility.GetInstance().GetCurrentSaveSlot().resourceQuantity[(int)Resource.Wood] += 100;
                SaveLoadUtility.GetInstance().GetCurrentSaveSlot().resourceQuantity[(int)Resource.Food] += 100;
                SaveLoadUtility.GetInstance().GetCurrentSaveSlot().resourceQuantity[(int)Resource.Iron] += 100;
                SaveLoadUtility.GetInstance().GetCurrentSaveSlot().itemQuantity[(int)Item.Sickle] += 2;
                SaveLoadUtility.GetInstance().GetCurrentSaveSlot().itemQuantity[(int)Item.IronArmor] += 2;
                tip = "恭喜领取成功";
                break;
            case 2:
                SaveLoadUtility.GetInstance().GetCurrentSaveSlot().resourceQuantity[(int)Resource.Wood] += 200;
                SaveLoadUtility.GetInstance().GetCurrentSaveSlot().resourceQuantity[(int)Resource.Food] += 200;
                SaveLoadUtility.GetInstance().GetCurrentSaveSlot().resourceQuantity[(int)Resource.Iron] += 200;
                SaveLoadUtility.GetInstance().GetCurrentSaveSlot().resourceQuantity[(int)Resource.MeteorShards] += 200;
                SaveLoadUtility.GetInstance().GetCurrentSaveSlot().itemQuantity[(int)Item.Pickaxe] += 2;
                SaveLoadUtility.GetInstance().GetCurrentSaveSlot().itemQuantity[(int)Item.SteelArmor] += 2;
                SaveLoadUtility.GetInstance().GetCurrentSaveSlot().itemQuantity[(int)Item.WoodenShip] += 2;
                tip = "恭喜领取成功";
                break;
            case 3:
                SaveLoadUtility.GetInstance().GetCurrentSaveSlot().resourceQuantity[(int)Resource.Wood] += 300;
                SaveLoadUtility.GetInstance().GetCurrentSaveSlot().resourceQuantity[(int)Resource.Food] += 300;
                SaveLoadUtility.GetInstance().GetCurrentSaveSlot().resourceQuantity[(int)Resource.Iron] += 300;
                SaveLoadUtility.GetInstance().GetCurrentSaveSlot().resourceQuantity[(int)Resource.Coal] += 300;
                SaveLoadUtility.GetInstance().GetCurrentSaveSlot().resourceQuantity[(int)Resource.MeteorShards] += 300;
                SaveLoadUtility.GetInstance().GetCurrentSaveSlot().itemQuantity[(int)Item.Shield] += 4;
                SaveLoadUtility.GetInstance().GetCurrentSaveSlot().itemQuantity[(int)Item.SteelSword] += 4;
                tip = "恭喜领取成功";
                break;
            case 4:
                SaveLoadUtility.GetInstance().GetCurrentSaveSlot().resourceQuantity[(int)Resource.Wood] += 400;
                SaveLoadUtility.GetInstance().GetCurrentSaveSlot().resourceQuantity[(int)Resource.Food] += 400;
                SaveLoadUtility.GetInstance().GetCurrentSaveSlot().resourceQuantity[(int)Resource.Iron] += 400;
                SaveLoadUtility.GetInstance().GetCurrentSaveSlot().resourceQuantity[(int)Resource.Coal] += 400;
                SaveLoadUtility.GetInstance().GetCurrentSaveSlot().resourceQuantity[(int)Resource.Herbs] += 400;
                SaveLoadUtility.GetInstance().GetCurrentSaveSlot().resourceQuantity[(int)Resource.MeteorShards] += 400;
                tip = "恭喜领取成功";
                break;
            case 5:
                SaveLoadUtility.GetInstance().GetCurrentSaveSlot().resourceQuantity[(int)Resource.Wood] += 500;
                SaveLoadUtility.GetInstance().GetCurrentSaveSlot().resourceQuantity[(int)Resource.Food] += 500;
                SaveLoadUtility.GetInstance().GetCurrentSaveSlot().resourceQuantity[(int)Resource.Iron] += 500;
                SaveLoadUtility.GetInstance().GetCurrentSaveSlot().resourceQuantity[(int)Resource.Coal] += 500;
                SaveLoadUtility.GetInstance().GetCurrentSaveSlot().resourceQuantity[(int)Resource.Herbs] += 500;
                SaveLoadUtility.GetInstance().GetCurrentSaveSlot().resourceQuantity[(int)Resource.MeteorShards] += 500;
                SaveLoadUtility.GetInstance().GetCurrentSaveSlot().itemQuantity[(int)Item.FlamingSword] += 2;
                tip = "恭喜领取成功";
                break;
            case 6:
                SaveLoadUtility.GetInstance().GetCurrentSaveSlot().resourceQuantity[(int)Resource.Wood] += 600;
                SaveLoadUtility.GetInstance().GetCurrentSaveSlot().resourceQuantity[(int)Resource.Food] += 600;
                SaveLoadUtility.GetInstance().GetCurrentSaveSlot().resourceQuantity[(int)Resource.Iron] += 600;
                SaveLoadUtility.GetInstance().GetCurrentSaveSlot().resourceQuantity[(int)Resource.Coal] += 600;
                SaveLoadUtility.GetInstance().GetCurrentSaveSlot().resourceQuantity[(int)Resource.Herbs] += 600;
                SaveLoadUtility.GetInstance().GetCurrentSaveSlot().resourceQuantity[(int)Resource.MeteorShards] += 600;
                SaveLoadUtility.GetInstance().GetCurrentSaveSlot().itemQuantity[(int)Item.IronAxe] += 4;
                tip = "恭喜领取成功";
                break;
        }
        // Same claim bookkeeping as the single reward, so either path leaves the day marked as
        // claimed in PlayerPrefs and on its card.
        SetIsGot(current_number);
        AwardPre[current_number].transform.Find("NumberText").GetComponent<Text>().enabled = false;
        AwardPre[current_number].transform.Find("Image").GetComponent<Image>().enabled = false;
        AwardPre[current_number].transform.Find("HighLights").GetComponent<Image>().enabled = false;
        AwardPre[current_number].transform.Find("Got").GetComponent<Image>().enabled = true;
        OpenTip(2, true, tip);
    }

    /// <summary>
    /// Type picks the prompt layout: 1 offers the ad, 2 shows text with a confirm button, and 3
    /// asks the player to confirm giving up the ad. Only type 2 uses text. With isOpen false, type
    /// and text are ignored and the prompt is simply hidden.
    /// </summary>
    void OpenTip(int type, bool isOpen, string text)
    {
        if (isOpen)
        {
            switch (type)
            {
                case 1:
                    Tip.transform.Find("Tip").Find("TipText").GetComponent<Text>().text = "　　观看广告即可获得双倍奖励，是否观看广告视频？";
                    Tip.transform.Find("Tip").Find("BtnConfirm").gameObject.SetActive(false);
                    Tip.transform.Find("Tip").Find("BtnYes").gameObject.SetActive(true);
                    Tip.transform.Find("Tip").Find("BtnNo").gameObject.SetActive(true);
                    // Listeners are cleared before adding because the same buttons are rewired on
                    // every open; without this, one click would run every handler added so far.
                    Tip.transform.Find("Tip").Find("BtnYes").GetComponent<Button>().onClick.RemoveAllListeners();
                    Tip.transform.Find("Tip").Find("BtnYes").GetComponent<Button>().onClick.AddListener(() =>
                    {
                        onWatchTheAds();
                    });
                    Tip.transform.Find("Tip").Find("BtnNo").GetComponent<Button>().onClick.RemoveAllListeners();
                    Tip.transform.Find("Tip").Find("BtnNo").GetComponent<Button>().onClick.AddListener(() =>
                    {
                        onNoWatchTheAds();
                    });
                    break;
                case 2:
                    // A fixed indent string is put before the caller's text.
                    Tip.transform.Find("Tip").Find("TipText").GetComponent<Text>().text = "　　　" + text;
                    Tip.transform.Find("Tip").Find("BtnConfirm").gameObject.SetActive(true);
                    Tip.transform.Find("Tip").Find("BtnYes").gameObject.SetActive(false);
                    Tip.transform.Find("Tip").Find("BtnNo").gameObject.SetActive(false);
                    break;
                case 3:
                    Tip.transform.Find("Tip").Find("TipText").GetComponent<Text>().text = "　　是否确定放弃观看广告获得双倍奖励?";
                    Tip.transform.Find("Tip").Find("BtnConfirm").gameObject.SetActive(false);
                    Tip.transform.Find("Tip").Find("BtnYes").gameObject.SetActive(true);
                    // The buttons are wired the opposite way from type 1: Yes here gives up the ad
                    // and takes the single reward, while No goes to the ad.
                    Tip.transform.Find("Tip").Find("BtnYes").GetComponent<Button>().onClick.RemoveAllListeners();
                    Tip.transform.Find("Tip").Find("BtnYes").GetComponent<Button>().onClick.AddListener(() =>
                    {
                        onNoWatchTheAds();
                    });
                    Tip.transform.Find("Tip").Find("BtnNo").gameObject.SetActive(true);
                    Tip.transform.Find("Tip").Find("BtnNo").GetComponent<Button>().onClick.RemoveAllListeners();
                    Tip.transform.Find("Tip").Find("BtnNo").GetComponent<Button>().onClick.AddListener(() =>
                    {
                        onWatchTheAds();
                    });
                    // Arms onNoWatchTheAds to grant on its next call; onWatchTheAds and a granted
                    // single reward both clear it.
                    isGet = true;
                    break;
            }
            // The prompt's contents are set up before it is activated.
            Tip.SetActive(true);
        }
        else
        {
            Tip.SetActive(false);
        }
    }
}
