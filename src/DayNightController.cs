using UnityEngine;

/// <summary>
/// Runs the day: one cycle of dayCycleLength seconds of game time in four equal phases, Dawn, Day,
/// Dusk and Night, raising OnDayPhaseChange as each begins. Each new dawn counts a day and saves the
/// slot before the event goes out.
/// </summary>
public class DayNightController : MonoBehaviour
{
    private static DayNightController mInstance;

    public static event DayPhaseChangeHandler OnDayPhaseChange;

    //length of a whole day in seconds
    public float dayCycleLength = 240f;
    //seconds passed since the current day's dawn
    public float currentCycleTime;

    // The slot is saved as the night ends, so the scene starts in that night: loaded villagers
    // take up their night's state, and the first dawn counts for them as it does in play.
    private DayPhase mCurrentPhase = DayPhase.Night;
    private bool mHasStarted;

    void Awake()
    {
        mInstance = this;
    }

    public static DayNightController GetInstance()
    {
        return mInstance;
    }

    public DayPhase GetCurrentDayPhase()
    {
        return mCurrentPhase;
    }

    void Update()
    {
        // The slot is saved at dawn, before the dawn's events, and keeps no time of day; so the
        // scene begins that dawn on the first frame, once every Start has run, without counting a
        // day or saving.
        if (!mHasStarted)
        {
            mHasStarted = true;
            mCurrentPhase = DayPhase.Dawn;
            if (OnDayPhaseChange != null)
            {
                OnDayPhaseChange(mCurrentPhase);
            }
        }

        currentCycleTime += Time.deltaTime;
        if (currentCycleTime < ((int)mCurrentPhase + 1) * dayCycleLength / 4f)
        {
            return;
        }

        if (mCurrentPhase == DayPhase.Night)
        {
            currentCycleTime -= dayCycleLength;
            mCurrentPhase = DayPhase.Dawn;

            // A new day: counted and stored before anyone reacts to the dawn.
            SaveLoadUtility.GetInstance().GetCurrentSaveSlot().gameDays++;
            SaveLoadUtility.GetInstance().UpdateWorkerData();
            SaveLoadUtility.GetInstance().SaveCurrentSlot();
        }
        else
        {
            mCurrentPhase++;
        }

        Debug.Log("day phase: " + mCurrentPhase);
        if (OnDayPhaseChange != null)
        {
            OnDayPhaseChange(mCurrentPhase);
        }
    }
}
