// In the world scene: a night wave and the Attack task, an area unlock and the camera's bounds,
// the titan armor upgrade and the release. Each starts from a save set up as play would have left it.
using System;
using UnityEngine;
using Xunit;

public class NightTests
{
    // Runs a second at a time until the task's button shows, for at most seconds.
    static bool WaitForTask(string task, int seconds)
    {
        for (int i = 0; i < seconds && Play.Find("Tasks/" + task) == null; i++) Play.Run("wait 1");
        return Play.Find("Tasks/" + task) != null;
    }

    static float CameraX()
    {
        return Play.Find("Main Camera").transform.position.x;
    }

    [Fact]
    public void ANightWolfInTheSettlementEnablesAttackAndItsKillIsCountedInTheSave()
    {
        // A new game's first night (180 s into the day) sends one wolf; no villager comes before a Bonfire is built.
        Play.Start("world");
        // The quiet day passes in longer frames, to keep the test short.
        float frame = StandIn.FrameStep;
        StandIn.FrameStep = 0.2f;
        try { Play.Run("wait 179"); }
        finally { StandIn.FrameStep = frame; }
        Assert.Null(Play.Find("Tasks/Attack"));

        Assert.True(WaitForTask("Attack", 40));
        for (int i = 0; i < 20 && Play.Save.wolvesKilled == 0; i++)
        {
            if (Play.Find("Tasks/Attack") != null) Play.Run("click Tasks/Attack");
            Play.Run("wait 1");
        }

        Assert.Equal(1, Play.Save.wolvesKilled);
        Assert.Null(Play.Find("Tasks/Attack"));
    }

    // Hit as it runs off at dawn, the night's wolf keeps running and goes back to the pool, uncounted.
    [Fact]
    public void AWolfHitWhileEscapingAtDawnStillLeaves()
    {
        Play.Start("world");
        DayNightController.GetInstance().dayCycleLength = 40f;
        EnemyAI wolf = null;
        for (int i = 0; i < 3000 && (wolf == null || wolf.currentState != CharacterState.Escape); i++)
        {
            StandIn.Step();
            if (wolf == null && EnemyManager.GetInstance().liveActorsList.Count > 0) wolf = EnemyManager.GetInstance().liveActorsList[0].GetComponent<EnemyAI>();
        }
        Assert.Equal(CharacterState.Escape, wolf.currentState);

        wolf.TakeDamage(1);
        Assert.Equal(CharacterState.Escape, wolf.currentState);
        Play.Run("wait 15");
        Assert.False(wolf.gameObject.activeSelf);
        Assert.Equal(0, Play.Save.wolvesKilled);
    }

    [Fact]
    public void ClearingThePathWidensTheCameraBoundsToTheRiver()
    {
        // An iron axe was crafted, which offers the clear-path task.
        Play.Continue(s =>
        {
            s.itemQuantity[(int)Item.IronAxe] = 1;
            s.hasItemBeenDiscovered[(int)Item.IronAxe] = true;
            s.taskButtonAvailable[(int)TasksUI.Tasks.ClearPath] = true;
        });
        Play.Run("drag -2000", "wait 1");
        Assert.Equal(0f, CameraX(), 2);

        Play.Run("click Tasks/ClearPath", "wait 8");
        Assert.True(Play.Save.capturedAreas[(int)GameArea.River]);
        Assert.Null(Play.Find("Tasks/ClearPath"));

        Play.Run("drag -2000", "wait 1");
        Assert.Equal(10f, CameraX(), 2);
        Play.Run("drag 2000", "wait 1");
        Assert.Equal(0f, CameraX(), 2);
    }

    // The SolarForge and the restored temple stand in the Temple area, opened before them.
    static void TempleBuilt(SaveData s, int sunStone)
    {
        for (int i = 0; i < s.capturedAreas.Length; i++) s.capturedAreas[i] = true;
        s.isBuilt[(int)Building.SolarForge] = true;
        s.isBuilt[(int)Building.RestoreTemple] = true;
        s.taskButtonAvailable[(int)TasksUI.Tasks.ImproveTitanArmor] = true;
        s.taskButtonAvailable[(int)TasksUI.Tasks.ImproveTitanSword] = true;
        s.taskButtonAvailable[(int)TasksUI.Tasks.ReleaseTheTitan] = true;
        s.resourceQuantity[(int)Resource.SunStone] = sunStone;
    }

    [Fact]
    public void TenSunStonesRaiseTheTitanArmorLevelInTheSaveAndOnTheTasksTab()
    {
        Play.Continue(s => TempleBuilt(s, 10));
        Assert.Equal("( 0 )", Play.Text("Tasks/ImproveTitanArmor/Level"));

        Play.Run("click Tasks/ImproveTitanArmor", "wait 25");

        Assert.Equal(1, Play.Save.titanArmorUpgradeLevel);
        Assert.Equal(0, Play.Save.resourceQuantity[(int)Resource.SunStone]);
        Assert.Equal("( 1 )", Play.Text("Tasks/ImproveTitanArmor/Level"));
    }

    [Fact]
    public void FewerThanTenSunStonesLeaveTheTitanArmorLevel()
    {
        Play.Continue(s => TempleBuilt(s, 9));

        Play.Run("click Tasks/ImproveTitanArmor", "wait 25");

        Assert.Equal(0, Play.Save.titanArmorUpgradeLevel);
        Assert.Equal("( 0 )", Play.Text("Tasks/ImproveTitanArmor/Level"));
    }

    [Fact]
    public void ReleasingTheTitanLoadsTheCutscene()
    {
        Play.Continue(s => TempleBuilt(s, 0));

        Play.Run("click Tasks/ReleaseTheTitan", "wait 25");

        Assert.Contains("GodsRiseCutscene", StandIn.SceneLog);
    }
}
