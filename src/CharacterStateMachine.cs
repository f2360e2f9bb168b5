// PlayerStateManager imports this namespace. The state machine's types (CharacterState, IAction,
// AIInterface) stay global, since AI, EnemyAI and the actions use them without the import.
namespace CharacterStateMachine
{
}
