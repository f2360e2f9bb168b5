using System.Collections;
using UnityEngine;

/// <summary>
/// The titan's final battle. Each click of a task button runs that action for its time; the titan
/// fights with the armor and sword levels raised at the temple, and the victory screen shows once
/// the enemy's health is gone.
/// </summary>
public class FinalBattleController : MonoBehaviour
{
    /// <summary>
    /// Values double as indices into taskButtons.
    /// </summary>
    public enum FinalBattleActions
    {
        Attack = 0
    }

    private static FinalBattleController mInstance = null;

    public FinalBattleButton[] taskButtons = new FinalBattleButton[System.Enum.GetNames(typeof(FinalBattleActions)).Length];
    public VictoryUI victoryUI;

    // Health the enemy has left; set in the inspector to what it starts with.
    public int enemyHealth;
    public int baseDamage;
    public float attackTime;

    private void Awake()
    {
        mInstance = this;
    }

    public static FinalBattleController GetInstance()
    {
        return mInstance;
    }

    public void OnTaskButtonClicked(FinalBattleActions action)
    {
        Debug.Log("final battle action " + action);
        StartCoroutine(runAction(action));
    }

    /// <summary>
    /// Each armor level wards off more of the enemy's blows, so a strike takes less time: level 1
    /// halves it. Each sword level adds the base damage once more: level 2 strikes three times as
    /// hard as level 0.
    /// </summary>
    private IEnumerator runAction(FinalBattleActions action)
    {
        SaveData save = SaveLoadUtility.GetInstance().GetCurrentSaveSlot();
        FinalBattleButton button = taskButtons[(int)action];

        float duration = attackTime / (1 + save.titanArmorUpgradeLevel);
        button.Activate(duration);
        yield return new WaitForSeconds(duration);

        enemyHealth -= baseDamage * (1 + save.titanSwordUpgradeLevel);
        Debug.Log("titan strikes, enemy health " + enemyHealth);

        button.Deactivate(enemyHealth > 0);
        if (enemyHealth <= 0)
        {
            victoryUI.gameObject.SetActive(true);
        }
    }
}
