// The prefabs of the settlement and the dungeon, built as the prefab data would hold them: the player, the
// villager (WorkerManager's and NPCManager's characterPrefab), the four monsters, the props (bones, ships) and the
// floating text. Each method builds one object under parent and returns its main component; a template goes
// under Holder() (an inactive root, so Instantiate gives active clones while Find skips the templates), the
// player goes into the scene: with no parent it is a new inactive root, for the caller to activate.
using UnityEngine;
using UnityEngine.UI;

public static class Templates
{
    static GameObject mHolder;

    // The inactive "Templates" root of the current scene, made on first use.
    public static Transform Holder()
    {
        if (mHolder == null) mHolder = Build.Obj("Templates", null, false);
        return mHolder.transform;
    }

    static GameObject Body(string name, Transform parent, float width, float height)
    {
        GameObject go = Build.Obj(name, parent, parent != null);
        BoxCollider body = go.AddComponent<BoxCollider>();
        body.size = new Vector3(width, height, 1f);
        go.AddComponent<Animator>();
        go.AddComponent<Renderer>();
        return go;
    }

    static Character Character(GameObject go, int health, int damage)
    {
        Character c = go.AddComponent<Character>();
        c.maxHealth = health;
        c.currentHealth = health;
        c.baseDamage = damage;
        c.mAnimator = go.GetComponent<Animator>();
        c.renderers = new[] { go.GetComponent<Renderer>() };
        return c;
    }

    static CharacterAudio Audio(GameObject go, string kind)
    {
        CharacterAudio a = go.AddComponent<CharacterAudio>();
        a.hit = "event:/" + kind + "/Hit";
        a.attack = "event:/" + kind + "/Attack";
        a.attack2Sound = "event:/" + kind + "/Attack2";
        a.cheer = "event:/" + kind + "/Cheer";
        a.attractAttention = "event:/" + kind + "/Hello";
        a.loot = "event:/" + kind + "/Loot";
        a.jobChange = "event:/" + kind + "/JobChange";
        return a;
    }

    // The player: PlayerStateManager with its body, items, carried resources, sounds and the hit flash.
    public static PlayerStateManager Player(Transform parent)
    {
        GameObject go = Body("Player", parent, 0.6f, 1.8f);
        PlayerTakesDamageIndicator flash = go.AddComponent<PlayerTakesDamageIndicator>();
        flash.flashImage = Build.Add<Image>("DamageFlash", go.transform);
        flash.flashImage.color = new Color(1f, 0f, 0f, 0f);
        PlayerStateManager p = go.AddComponent<PlayerStateManager>();
        p.playerCharacter = Character(go, 100, 10);
        p.playerItems = go.AddComponent<CharacterItems>();
        p.playerResources = go.AddComponent<CharacterResources>();
        p.mAudio = Audio(go, "Human");
        p.damageIndicator = flash;
        return p;
    }

    // The villager: AI with its body, a trait's stats per Traits value, items, carried resources, outfits and
    // the selection mark.
    public static AI Villager(Transform parent)
    {
        GameObject go = Body("Villager", parent, 0.6f, 1.8f);
        Character c = Character(go, 60, 5);
        c.traitStats = new[]
        {
            new Character.TraitStats { damage = 5, armor = 0, attackDuration = 0.5f, attackRecovery = 0.5f, damageRecovery = 0.5f },  // Hardworking
            new Character.TraitStats { damage = 8, armor = 2, attackDuration = 0.4f, attackRecovery = 0.4f, damageRecovery = 0.3f },  // Brave
            new Character.TraitStats { damage = 4, armor = 0, attackDuration = 0.6f, attackRecovery = 0.6f, damageRecovery = 0.5f },  // Wise
        };
        CharacterOutfits outfits = go.AddComponent<CharacterOutfits>();
        outfits.hats = Pieces("Hat", go.transform);
        outfits.bodies = Pieces("Body", go.transform);
        outfits.shoulders = Pieces("Shoulder", go.transform);
        AI ai = go.AddComponent<AI>();
        ai.mCharacter = c;
        ai.mCharacterResources = go.AddComponent<CharacterResources>();
        ai.mCharacterItems = go.AddComponent<CharacterItems>();
        ai.mAudio = Audio(go, "Human");
        ai.mOutfits = outfits;
        ai.selectionIndicator = Build.Obj("Selection", go.transform, false);
        return ai;
    }

    static GameObject[] Pieces(string name, Transform parent)
    {
        var pieces = new GameObject[3];
        for (int i = 0; i < pieces.Length; i++) pieces[i] = Build.Obj(name + i, parent);
        return pieces;
    }

    // A monster: EnemyAI on a body collider plus a wider sight trigger (same object, so the trigger's messages
    // reach EnemyAI), its loot and its type.
    static EnemyAI Monster(string name, Transform parent, EnemyType type, int health, int damage, Resource common, Resource rare, bool areaAttack)
    {
        GameObject go = Body(name, parent, 1f, 1f);
        BoxCollider sight = go.AddComponent<BoxCollider>();
        sight.isTrigger = true;
        sight.size = new Vector3(3f, 2f, 1f);
        Character(go, health, damage);
        go.AddComponent<CharacterResources>();
        go.AddComponent<CharacterItems>();
        Audio(go, "Monster");
        EnemyAI e = go.AddComponent<EnemyAI>();
        e.myType = type;
        e.commonLoot = common;
        e.rareLoot = rare;
        e.CanUseAreaAttack = areaAttack;
        e.eye = Build.Obj("Eye", go.transform);
        return e;
    }

    // A blow a second: one wolf (1 a blow) cannot kill an idle player (100) in a 60 s night.
    public static EnemyAI Wolf(Transform parent) { return Monster("Wolf", parent, EnemyType.Wolf, 30, 1, Resource.Skin, Resource.Food, false); }
    public static EnemyAI Chupacabra(Transform parent) { return Monster("Chupacabra", parent, EnemyType.Chupacabra, 60, 3, Resource.Skin, Resource.Gems, false); }
    public static EnemyAI TribalWarrior(Transform parent) { return Monster("TribalWarrior", parent, EnemyType.Tribe, 50, 2, Resource.Leather, Resource.Iron, false); }
    public static EnemyAI Spider(Transform parent) { return Monster("Spider", parent, EnemyType.Spider, 120, 5, Resource.Skin, Resource.MeteorShards, true); }

    // A thing that is only seen: the bones, a ship.
    public static GameObject Prop(string name, Transform parent)
    {
        GameObject go = Build.Obj(name, parent);
        go.AddComponent<Renderer>();
        return go;
    }

    public static FloatingText FloatingText(Transform parent)
    {
        GameObject go = Build.Obj("FloatingText", parent);
        FloatingText ft = go.AddComponent<FloatingText>();
        ft.txt = go.AddComponent<Text>();
        return ft;
    }
}
