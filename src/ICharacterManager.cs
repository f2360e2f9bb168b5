using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The manager a character reports to (GameController, WorkerManager, EnemyManager, NPCManager and
/// the dungeon's DungeonManager): deaths, messages, started and finished tasks, and who may be attacked.
/// </summary>
public interface ICharacterManager
{
    void OnActorDeath(GameObject dead);
    void ShowMessage(MessageNames type);
    GameObject GetPlayer();
    void CanAttack();
    void CannotAttack();
    void ResetActions();
    void TaskStarted(CharacterState action, float time, AI ai);
    void TaskFinished(CharacterState state, AI ai);
    List<AI> GetAllWorkers();
}
