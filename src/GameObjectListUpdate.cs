using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Called with the current list when a list of objects changes (EnemyManager.OnEnemiesListUpdate).
/// </summary>
public delegate void GameObjectListUpdate(List<GameObject> list);
