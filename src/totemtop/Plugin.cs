/*
 * Registers two card abilities with the game and defines what they do. The first fills the empty
 * slot facing its card with a random pick from three named cards, or shows a negation effect if
 * that slot is taken. The second, when its card dies, draws a random card whose name contains
 * "BaalMod_W". It then grants the first ability to five named cards, unless the human card already
 * has it. Start runs the registration, which fills each behaviour's static ability field with the
 * id the game assigns, and then resyncs encounters. A helper also builds a seven-turn encounter
 * plan from two card blueprints.
 */
using BepInEx;
using DiskCardGame;
using InscryptionAPI.Encounters;
using System.Collections.Generic;
using UnityEngine;
using totemtop;
using System;
using InscryptionAPI.Card;
using InscryptionAPI.Guid;
using Random = System.Random;
using System.Collections;




namespace totemtop
{
    public class totemtop_leaveStone : AbilityBehaviour
    {

        /// <summary>
        /// Returns the id stored by Plugin.AddLeaveStone; until that runs it holds the enum's
        /// default value.
        /// </summary>
        public override Ability Ability => ability;

        private System.Type cardtochoose;

        /// <summary>
        /// Accepts every death, by sacrifice or not, whatever the killer.
        /// </summary>
        public override bool RespondsToDie(bool wasSacrifice, PlayableCard killer)
        {
            return true;
        }

        // Activate on resolve
        public override bool RespondsToResolveOnBoard()
        {
            return true;
        }

        public override System.Collections.IEnumerator OnResolveOnBoard()
        {
            // Moves the camera to the board and waits briefly, so the player sees the summon or
            // the negation.
            Singleton<DiskCardGame.ViewManager>.Instance.SwitchToView(DiskCardGame.View.Board);
            yield return new WaitForSeconds(0.1f);
            CardSlot slot = base.Card.Slot.opposingSlot;

            if (slot.Card == null)
            {
                // Your NEW favourite card IDs
                List<string> cardIds = new List<string>
                 {
                     "BaalMod_crusader",
                     "BaalMod_pitchfork",
                     "BaalMod_lawman"
                 };

                // Pick a random card ID
                Random random = new Random();
                // Next(3) returns 0, 1 or 2, so each ID is equally likely; for example 1 picks
                // "BaalMod_pitchfork". This unseeded Random is not tied to the run seed, unlike
                // CardToDraw below.
                int randomIndex = random.Next(cardIds.Count);
                string cardId = cardIds[randomIndex];
                // The trigger sequence plays before the card is created, so the sigil's activation
                // shows first.
                yield return base.PreSuccessfulTriggerSequence();
                yield return Singleton<BoardManager>.Instance.CreateCardInSlot(CardLoader.GetCardByName(cardId), slot, 0.15f, true);
            }
            else
            {
                // The facing slot is occupied: nothing is created, the card plays its negation
                // animation and the ability is marked as learned.
                base.Card.Anim.StrongNegationEffect();
                yield return base.LearnAbility(0f);
            }

            yield break;
        }
        /// <summary>
        /// Assigned once at plugin start and shared by every instance; totemtop_DrawAltar reads it
        /// when granting this ability to other cards.
        /// </summary>
        public static Ability ability;

    }
    /// <summary>
    /// Builds on the game's created-card draw; CardToDraw decides which card CreateDrawnCard hands
    /// to the player.
    /// </summary>
    public class totemtop_DrawAltar : DrawCreatedCard
    {
        public override Ability Ability => ability;
        public override bool RespondsToDie(bool wasSacrifice, PlayableCard killer)
        {
            return true;
        }

        // Choose a random card whose name contains "BaalMod_W"
        protected override CardInfo CardToDraw
        {
            get
            {
                // Scans all loaded CardInfo each time the property is read; at least one name must
                // contain "BaalMod_W" for the index below to be valid.
                List<CardInfo> baalWCards = ScriptableObjectLoader<CardInfo>.AllData.FindAll(delegate (CardInfo x)
                {
                    return x.name.Contains("BaalMod_W");
                });
                // Seeding from the ability's random seed ties the pick to the run's seed instead
                // of a fresh random source.
                return baalWCards[SeededRandom.Range(0, baalWCards.Count, base.GetRandomSeed())];
            }
        }

        public override bool RespondsToResolveOnBoard()
        {
            return true;
        }

        /// <summary>
        /// Order: trigger effect, draw the card, mark the ability learned, then try the grant.
        /// </summary>
        public override System.Collections.IEnumerator OnDie(bool wasSacrifice, PlayableCard killer)
        {
            yield return base.PreSuccessfulTriggerSequence();
            yield return base.CreateDrawnCard();
            yield return base.LearnAbility(0.5f);
            CardInfo human = CardLoader.GetCardByName("BaalMod_Human");
            CardInfo baalite = CardLoader.GetCardByName("BaalMod_Baalite");
            CardInfo baalWisp = CardLoader.GetCardByName("BaalMod_Baal_Wisp");
            CardInfo acolyte = CardLoader.GetCardByName("BaalMod_Acolyte");
            CardInfo penance = CardLoader.GetCardByName("BaalMod_Penance");
            // This guard checks only the human card, so once it lists the leaveStone ability,
            // later deaths just draw a card and grant nothing.
            if (human.abilities.Contains(totemtop_leaveStone.ability))
            {
                yield break;
            }
            yield return human.AddAbilities(totemtop_leaveStone.ability);
            yield return human.AddAbilities(totemtop_leaveStone.ability);
            yield return baalite.AddAbilities(totemtop_leaveStone.ability);
            yield return baalWisp.AddAbilities(totemtop_leaveStone.ability);
            yield return acolyte.AddAbilities(totemtop_leaveStone.ability);
            yield return penance.AddAbilities(totemtop_leaveStone.ability);

        }

        public static Ability ability;
    }
}



[BepInPlugin("Torrador.inscryption.baaltotemtop", PluginName, PluginVersion)]
[BepInDependency("cyantist.inscryption.api", BepInDependency.DependencyFlags.HardDependency)]
public class Plugin : BaseUnityPlugin
{
    // Define BALM's mod structure
    public const string PluginGuid = "torrador.inscryption.baaltotemtop";
    public const string PluginName = "Baal Totem Top Mod";
    public const string PluginVersion = "1.2.3.0";
    public static string PluginDirectory;

    public static Tribe BaalTribe;

    /// <summary>
    /// GuidManager derives an enum value from the mod id and name, so Resha and Pious act as extra
    /// CardTemple values.
    /// </summary>
    public static readonly CardTemple Resha = GuidManager.GetEnumValue<CardTemple>("torrador.inscryption.baaltotemtop", "Resha");
    public static readonly CardTemple Pious = GuidManager.GetEnumValue<CardTemple>("torrador.inscryption.baaltotemtop", "Pious");



    /// <summary>
    /// DrawAltar's death handler reads the leaveStone id only when it runs, not here, so this order
    /// does not affect it.
    /// </summary>
    private void RegisterModElements()
    {
        AddDrawAltar();
        AddLeaveStone();
    }
    /// <summary>
    /// Unity calls Start once the plugin object is active; registration happens there, before the
    /// encounter sync.
    /// </summary>
    private void Start()
    {
        RegisterModElements();

        // Any mod tied to a deck needs to use this function to properly update the deck list
        EncounterManager.SyncEncounterList();
    }

    // Adding the ability
    private void AddDrawAltar()
    {
        // AbilityManager.New takes an id, a rulebook name, a description, the behaviour type and a
        // texture file. It returns the AbilityInfo that the next lines configure.
        AbilityInfo abilityInfo = AbilityManager.New("fenrelix.inscryption.baaltribemod.drawaltar", "Altar", "Carry the Weight", typeof(totemtop.totemtop_DrawAltar), "altarart.png");
        abilityInfo.powerLevel = 2;
        // Lists the ability in the Act 1 rulebook and marks it as modular in Act 1.
        abilityInfo.metaCategories = new List<AbilityMetaCategory>(2)
  {
  AbilityMetaCategory.Part1Rulebook,
  AbilityMetaCategory.Part1Modular,
  };
        List<DialogueEvent.Line> list = new List<DialogueEvent.Line>();
        DialogueEvent.Line item = new DialogueEvent.Line
        {
            text = "Broken."
        };
        list.Add(item);
        // The dialogue shown when LearnAbility first teaches the player this ability.
        abilityInfo.abilityLearnedDialogue = new DialogueEvent.LineSet(list);

        // Stores the assigned id so the behaviour's Ability property matches the registered
        // ability.
        totemtop_DrawAltar.ability = abilityInfo.ability;
    }
    private void AddLeaveStone()
    {
        AbilityInfo abilityInfo = AbilityManager.New("fenrelix.inscryption.baaltribemod.drawaltar", "ST0NE", "0", typeof(totemtop_leaveStone), "altarart.png");
        abilityInfo.powerLevel = 2;
        abilityInfo.metaCategories = new List<AbilityMetaCategory>(2)
  {
  AbilityMetaCategory.Part1Rulebook,
  AbilityMetaCategory.Part1Modular,
  };
        List<DialogueEvent.Line> list = new List<DialogueEvent.Line>();
        DialogueEvent.Line item = new DialogueEvent.Line
        {
            text = "Oh deer."
        };
        list.Add(item);
        abilityInfo.abilityLearnedDialogue = new DialogueEvent.LineSet(list);

        // Stores the assigned id, which the altar ability uses when granting this one to other
        // cards.
        totemtop_leaveStone.ability = abilityInfo.ability;
    }
    /// <summary>
    /// The two blueprints that CreateTurnPlan places into turns.
    /// </summary>
    private struct EncounterCards
    {

        public EncounterBlueprintData.CardBlueprint bp_crusader;

        public EncounterBlueprintData.CardBlueprint bp_pitchfork;
    }
    /// <summary>
    /// Yields seven turns: two crusaders on turn 1, nothing on turns 2 and 3, one pitchfork on
    /// turns 4 and 5, nothing on turn 6, and one pitchfork on turn 7. The struct is passed by ref
    /// but only read.
    /// </summary>
    private static EncounterBlueprintData CreateTurnPlan(ref Plugin.EncounterCards cards)
    {
        EncounterBlueprintData encounterBlueprintData = ScriptableObject.CreateInstance<EncounterBlueprintData>();
        encounterBlueprintData.name = "TurnPlan_2";
        encounterBlueprintData.turns = new List<List<EncounterBlueprintData.CardBlueprint>>
        {
            new List<EncounterBlueprintData.CardBlueprint>
            {
            cards.bp_crusader,cards.bp_crusader,
            },
            new List<EncounterBlueprintData.CardBlueprint>(),
            new List<EncounterBlueprintData.CardBlueprint>(),
            new List<EncounterBlueprintData.CardBlueprint>
            {
            cards.bp_pitchfork,
            },
            new List<EncounterBlueprintData.CardBlueprint>
            {
            cards.bp_pitchfork,
            },
            new List<EncounterBlueprintData.CardBlueprint>(),
            new List<EncounterBlueprintData.CardBlueprint>
            {
            cards.bp_pitchfork,
            }
        };
        return encounterBlueprintData;
    }

}
