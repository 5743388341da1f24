// The host's part: lays out the Baal cards, starts the plug-in as the loader would and plays its abilities.
using System;
using System.Linq;
using System.Reflection;
using DiskCardGame;
using InscryptionAPI.Card;
using totemtop;

// Each card name gets the "BaalMod_" prefix. The Skip(4) further down passes over crusader,
// pitchfork, lawman and Wanderer, so the five cards it lists are Human, Baalite, Baal_Wisp,
// Acolyte and Penance.
ScriptableObjectLoader<CardInfo>.AllData = "crusader pitchfork lawman Wanderer Human Baalite Baal_Wisp Acolyte Penance".Split(' ').Select(name => new CardInfo { name = "BaalMod_" + name }).ToList();
Plugin plugin = new Plugin();
// Start is private, so it is found by reflection with NonPublic and Instance flags. It must run
// before any card is played, because CreateCardInSlot looks up each ability's behaviour type in
// AbilityManager.AllAbilities.
typeof(Plugin).GetMethod("Start", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(plugin, null);
foreach ((AbilityInfo info, _, _) in AbilityManager.AllAbilities)
{
    Console.WriteLine($"Ability {(int)info.ability}: {info.rulebookName}, \"{info.rulebookDescription}\", learned: \"{info.abilityLearnedDialogue.lines[0].text}\"");
}

// StartCoroutine drains the whole creation coroutine before it returns, so the card and any
// resolve-on-board triggers are already in place when the slot is handed back.
CardSlot Play(CardInfo info, CardSlot across)
{
    CardSlot slot = new CardSlot { opposingSlot = across };
    plugin.StartCoroutine(Singleton<BoardManager>.Instance.CreateCardInSlot(info, slot, 0f, true));
    return slot;
}
CardSlot across = new CardSlot();
// Both plays face the same slot: the first finds it empty, and the second finds it holding
// whatever the first put there.
for (int i = 0; i < 2; i++)
{
    Play(new CardInfo().AddAbilities(totemtop_leaveStone.ability), across);
    Console.WriteLine($"ST0NE played: across stands {across.Card.Info.name}; ST0NE learned: {AbilityBehaviour.Learned.Contains(totemtop_leaveStone.ability)}");
}
// Passing null gives the altar no slot across, and Die runs through StartCoroutine so its death
// triggers finish before the hand is read.
plugin.StartCoroutine(Play(new CardInfo().AddAbilities(totemtop_DrawAltar.ability), null).Card.Die(false, null));
Console.WriteLine($"Altar died: drew {Singleton<PlayerHand>.Instance.CardsInHand[0].name}");
foreach (CardInfo card in ScriptableObjectLoader<CardInfo>.AllData.Skip(4))
{
    Console.WriteLine($"{card.name}: abilities {string.Join(", ", card.abilities.Select(ability => (int)ability))}");
}
// A fresh, empty slot gives the Human card room to put a card across from itself.
across = new CardSlot();
Play(CardLoader.GetCardByName("BaalMod_Human"), across);
Console.WriteLine($"BaalMod_Human played: across stands {across.Card.Info.name}");
