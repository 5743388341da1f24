/*
 * Exercises the plug-in against the stubs. Each test gets a fresh Plugin, resets the card list to
 * the nine BaalMod_ cards and invokes the private Start by reflection. It then plays one-ability
 * cards through a helper and checks the registered ability texts, the summon-or-learn behaviour of
 * ST0NE and what the altar does on death. AbilityManager.AllAbilities, AbilityBehaviour.Learned
 * and the PlayerHand singleton are static, so whatever earlier tests added to them remains visible
 * to later ones.
 */
using System.Linq;
using System.Reflection;
using DiskCardGame;
using InscryptionAPI.Card;
using totemtop;
using Xunit;

public class PluginTests
{
    private readonly Plugin plugin = new Plugin();

    public PluginTests()
    {
        ScriptableObjectLoader<CardInfo>.AllData = "crusader pitchfork lawman Wanderer Human Baalite Baal_Wisp Acolyte Penance".Split(' ').Select(name => new CardInfo { name = "BaalMod_" + name }).ToList();
        typeof(Plugin).GetMethod("Start", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(plugin, null);
    }

    /// <summary>
    /// The card gets a new slot whose opposingSlot is across. StartCoroutine runs the creation to
    /// the end, so slot.Card is set by the time it is returned.
    /// </summary>
    private PlayableCard Play(Ability ability, CardSlot across)
    {
        CardSlot slot = new CardSlot { opposingSlot = across };
        plugin.StartCoroutine(Singleton<BoardManager>.Instance.CreateCardInSlot(new CardInfo().AddAbilities(ability), slot, 0f, true));
        return slot.Card;
    }

    [Fact]
    public void StartRegistersAltarAndStone()
    {
        AbilityInfo altar = AbilityManager.AllAbilities.Find(full => full.Info.ability == totemtop_DrawAltar.ability).Info;
        AbilityInfo stone = AbilityManager.AllAbilities.Find(full => full.Info.ability == totemtop_leaveStone.ability).Info;
        Assert.NotEqual(altar.ability, stone.ability);
        Assert.Equal(("Altar", "Carry the Weight", "Broken."), (altar.rulebookName, altar.rulebookDescription, altar.abilityLearnedDialogue.lines[0].text));
        Assert.Equal(("ST0NE", "0", "Oh deer."), (stone.rulebookName, stone.rulebookDescription, stone.abilityLearnedDialogue.lines[0].text));
    }

    [Fact]
    public void StoneSummonsAcrossAnEmptySlotAndIsLearnedAgainstATakenOne()
    {
        CardSlot across = new CardSlot();
        Play(totemtop_leaveStone.ability, across);
        PlayableCard summoned = across.Card;
        // Only the first three names in the card list are accepted as the summoned card.
        Assert.Contains(summoned.Info.name, new[] { "BaalMod_crusader", "BaalMod_pitchfork", "BaalMod_lawman" });
        Play(totemtop_leaveStone.ability, across);
        // Assert.Same checks identity rather than the name, so a second summon that replaced the
        // card would fail here even with a matching name.
        Assert.Same(summoned, across.Card);
        Assert.Contains(totemtop_leaveStone.ability, AbilityBehaviour.Learned);
    }

    [Fact]
    public void AltarDrawsAWCardAndGivesStoneToTheBaalCardsWhenItDies()
    {
        plugin.StartCoroutine(Play(totemtop_DrawAltar.ability, null).Die(false, null));
        Assert.Contains(CardLoader.GetCardByName("BaalMod_Wanderer"), Singleton<PlayerHand>.Instance.CardsInHand);
        // Skip(4) leaves the five cards from Human onward, and each of them must now carry ST0NE.
        Assert.All(ScriptableObjectLoader<CardInfo>.AllData.Skip(4), card => Assert.Contains(totemtop_leaveStone.ability, card.abilities));
        plugin.StartCoroutine(Play(totemtop_DrawAltar.ability, null).Die(false, null));
        // After a second altar death, Human holds two abilities and the other four cards hold one
        // each.
        Assert.Equal(new[] { 2, 1, 1, 1, 1 }, ScriptableObjectLoader<CardInfo>.AllData.Skip(4).Select(card => card.abilities.Count));
    }
}
