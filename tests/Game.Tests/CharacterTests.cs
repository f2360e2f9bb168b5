// The villager template at work in the world scene. Villagers come from the save, as a continued game
// spawns them (WorkerManager.Start → AI.InitFromLoadedData).
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class CharacterTests
{
    internal static WorkerData Woodcutter(string name, Traits trait, params Item[] items)
    {
        WorkerData w = new WorkerData
        {
            mName = name, mJob = Job.Woodcutter, mHunger = Hunger.WellFed, mEnergy = Energy.WellRested, mTrait = trait,
            xPos = -3.75f, hasSlotItems = new bool[4], slotItems = new Item[4],
        };
        foreach (Item item in items)
        {
            ItemSlot slot = item == Item.Cart ? ItemSlot.CarryItem : ItemSlot.RightHand;
            w.hasSlotItems[(int)slot] = true;
            w.slotItems[(int)slot] = item;
        }
        return w;
    }

    // A saved game with these villagers, continued in a new run of the world scene.
    internal static List<AI> Continue(params WorkerData[] villagers)
    {
        Play.Continue(save => save.workerSaveData.AddRange(villagers));
        return WorkerManager.GetInstance().workersList.ToList();
    }

    static int Carried(AI ai) { return ai.GetComponent<CharacterResources>().GetResourceQuantity(); }
    static int WoodInStock() { return Play.Save.resourceQuantity[(int)Resource.Wood]; }

    [Fact]
    public void TakeDamageTakesArmorOffNeverHealsAndAKillingBlowKillsWithoutKnockBack()
    {
        AI brave = Continue(Woodcutter("Brave", Traits.Brave))[0];   // armor 2, health 60

        brave.TakeDamage(5);
        Assert.Equal(57, brave.GetHealth());
        Assert.Equal(CharacterState.TakeDamage, brave.currentState);
        brave.TakeDamage(1);
        Assert.Equal(57, brave.GetHealth());

        brave.CanBeKnockedBack = false;
        brave.TakeDamage(100);
        Assert.Equal(CharacterState.Dead, brave.currentState);
        Assert.False(brave.IsAlive());
        Play.Run("wait 1.5");
        Assert.Equal("A villager was killed by monsters.", Play.Text("Messages/MessageText"));
        Assert.Empty(WorkerManager.GetInstance().workersList);
        Assert.Equal(1, SaveLoadUtility.GetInstance().GetCurrentSaveSlot().workersDied);
    }

    // The hit's action replaces the gathering at once (no more wood while hit) and runs to its end, after which the
    // villager carries the one log it had to the shelter.
    [Fact]
    public void ChangeStateEndsTheOldActionBeforeTheNewOneStarts()
    {
        AI woodcutter = Continue(Woodcutter("Hit", Traits.Hardworking, Item.Cart))[0];
        for (int i = 0; i < 600 && Carried(woodcutter) == 0; i++) StandIn.Step();
        Assert.Equal(1, Carried(woodcutter));

        woodcutter.TakeDamage(5);
        Assert.Equal(CharacterState.TakeDamage, woodcutter.currentState);
        Play.Run("wait 2");
        Assert.Equal(1, Carried(woodcutter) + WoodInStock());
        Assert.NotEqual(CharacterState.TakeDamage, woodcutter.currentState);
        Play.Run("wait 3.5");
        Assert.Equal(1, WoodInStock());
    }

    // Two woodcutters with a cart (capacity 1 + 2): each fills its load, one unit a second by hand, two with an
    // iron axe; the loads reach the stock.
    [Fact]
    public void CollectingWoodFillsTheCarryCapacityAndAnIronAxeHalvesTheTimePerUnit()
    {
        List<AI> villagers = Continue(Woodcutter("Hands", Traits.Hardworking, Item.Cart), Woodcutter("Axe", Traits.Hardworking, Item.Cart, Item.IronAxe));
        AI hands = villagers.Single(v => v.mName == "Hands");
        AI axe = villagers.Single(v => v.mName == "Axe");

        // When each unit of the first load was gathered; the run ends once the slower one has unloaded.
        var unitTimes = new Dictionary<AI, List<float>> { [hands] = new List<float>(), [axe] = new List<float>() };
        for (int i = 0; i < 900 && (unitTimes[hands].Count < 3 || Carried(hands) > 0); i++)
        {
            StandIn.Step();
            foreach (var v in unitTimes)
                if (v.Value.Count < 3 && Carried(v.Key) > v.Value.Count) v.Value.Add(Time.time);
        }

        Assert.InRange(unitTimes[hands][2] - unitTimes[hands][0], 1.9f, 2.1f);
        Assert.InRange(unitTimes[axe][2] - unitTimes[axe][0], 0.9f, 1.1f);
        Assert.Equal(6, WoodInStock());
    }
}
