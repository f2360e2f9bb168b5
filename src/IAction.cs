using UnityEngine;

/// <summary>
/// One action of a character's state machine. OnStart begins it on the character, OnExit stops it
/// before the next action starts.
/// </summary>
public interface IAction
{
    void OnStart(GameObject target, Character character, CharacterItems items, CharacterResources resources, CharacterAudio audio, AIInterface caller);
    void OnExit();
}
