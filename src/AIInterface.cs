using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A character that acts and fights: a villager (AI), the player (PlayerStateManager) or a monster
/// (EnemyAI). Actions report to it and managers command it; found with GetComponent.
/// </summary>
public interface AIInterface
{
    void OnSpawn(ICharacterManager manager, Hunger status, bool isInDungeon, float leftMaxX, float rightMaxX);
    bool IsAlive();
    void TakeDamage(int damage);
    void ProcessStarted(CharacterState state, float processDuration);
    void ProcessEnded(CharacterState state);
    void OnStateExit();
    List<GameObject> GetAllTargets();
    void RecieveCommand(CharacterState action, GameObject go);
    int GetHealth();
    int GetMaxHealth();
    void AddHealth(int i);
    void ResetHealth();
    void OnIdle();
}
