// Stand-in for Inscryption's own code (DiskCardGame): cards, slots, board, hand and ability triggers.
using System;
using System.Collections;
using System.Collections.Generic;
using InscryptionAPI.Card;
using UnityEngine;

namespace DiskCardGame
{
    public enum Ability { }
    public enum Tribe { }
    public enum CardTemple { }
    public enum View { Board }
    public enum AbilityMetaCategory { Part1Rulebook, Part1Modular }

    public class CardInfo : ScriptableObject
    {
        public List<Ability> abilities = new List<Ability>();
    }

    public class AbilityInfo : ScriptableObject
    {
        public Ability ability;
        public string rulebookName;
        public string rulebookDescription;
        public int powerLevel;
        public List<AbilityMetaCategory> metaCategories;
        public DialogueEvent.LineSet abilityLearnedDialogue;
    }

    public class DialogueEvent
    {
        public class Line
        {
            public string text;
        }

        public class LineSet
        {
            public List<Line> lines;

            public LineSet(List<Line> lines) => this.lines = lines;
        }
    }

    public class EncounterBlueprintData : ScriptableObject
    {
        public class CardBlueprint { }

        public List<List<CardBlueprint>> turns;
    }

    public class Singleton<T> where T : new()
    {
        public static readonly T Instance = new T();
    }

    public class ViewManager
    {
        public void SwitchToView(View view) { }
    }

    public class PlayerHand
    {
        public readonly List<CardInfo> CardsInHand = new List<CardInfo>();
    }

    public class CardSlot
    {
        public PlayableCard Card;
        public CardSlot opposingSlot;
    }

    public class CardAnimationController
    {
        public void StrongNegationEffect() { }
    }

    public class PlayableCard
    {
        public CardInfo Info;
        public CardSlot Slot;
        public readonly CardAnimationController Anim = new CardAnimationController();
        public readonly List<AbilityBehaviour> Behaviours = new List<AbilityBehaviour>();

        public IEnumerator Die(bool wasSacrifice, PlayableCard killer)
        {
            Slot.Card = null;
            foreach (AbilityBehaviour behaviour in Behaviours)
            {
                if (behaviour.RespondsToDie(wasSacrifice, killer))
                {
                    yield return behaviour.OnDie(wasSacrifice, killer);
                }
            }
        }
    }

    public static class ScriptableObjectLoader<T>
    {
        public static List<T> AllData = new List<T>();
    }

    public static class CardLoader
    {
        public static CardInfo GetCardByName(string name) => ScriptableObjectLoader<CardInfo>.AllData.Find(card => card.name == name);
    }

    public static class SeededRandom
    {
        public static int Range(int min, int max, int seed) => new System.Random(seed).Next(min, max);
    }

    public class BoardManager
    {
        /// <summary>
        /// The stub creates the card at once and ignores transitionLength, while the game animates
        /// the card into its slot.
        /// </summary>
        public IEnumerator CreateCardInSlot(CardInfo info, CardSlot slot, float transitionLength, bool resolveTriggers)
        {
            PlayableCard card = new PlayableCard { Info = info, Slot = slot };
            slot.Card = card;
            foreach (Ability ability in info.abilities)
            {
                AbilityBehaviour behaviour = (AbilityBehaviour)Activator.CreateInstance(AbilityManager.AllAbilities.Find(full => full.Info.ability == ability).Behaviour);
                behaviour.Card = card;
                card.Behaviours.Add(behaviour);
                if (resolveTriggers && behaviour.RespondsToResolveOnBoard())
                {
                    yield return behaviour.OnResolveOnBoard();
                }
            }
        }
    }

    public abstract class AbilityBehaviour
    {
        public static readonly List<Ability> Learned = new List<Ability>();
        private static int seed = Environment.TickCount;

        public PlayableCard Card;

        public abstract Ability Ability { get; }

        public virtual bool RespondsToResolveOnBoard() => false;

        public virtual IEnumerator OnResolveOnBoard() { yield break; }

        public virtual bool RespondsToDie(bool wasSacrifice, PlayableCard killer) => false;

        public virtual IEnumerator OnDie(bool wasSacrifice, PlayableCard killer) { yield break; }

        protected IEnumerator PreSuccessfulTriggerSequence() { yield break; }

        /// <summary>
        /// The stub only records the ability in Learned and ignores startDelay, while the game
        /// shows the ability's learned dialogue.
        /// </summary>
        protected IEnumerator LearnAbility(float startDelay)
        {
            Learned.Add(Ability);
            yield break;
        }

        protected int GetRandomSeed() => seed++;
    }

    public abstract class DrawCreatedCard : AbilityBehaviour
    {
        protected abstract CardInfo CardToDraw { get; }

        protected IEnumerator CreateDrawnCard()
        {
            Singleton<PlayerHand>.Instance.CardsInHand.Add(CardToDraw);
            yield break;
        }
    }
}
