/*
 * Tests the shop screens: weapon levels bought and activated, stones bought, upgraded and put on
 * abilities, generator energy, and the bank. Helpers build each screen from Wired components plus
 * their buttons, and a button is found again by the item it points at. Prices are given only as
 * price label text, and the asserted costs match that text.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ShopTests : SceneTest
{
	/// <summary>
	/// Builds one level of a MachineGun2 item. It is appended to group.items and gets its own buy
	/// and activate buttons.
	/// </summary>
	static ShopItem Item(ShopItemGroup group, ShopItem.Level level, string price, ShopItem.PriceType priceType)
	{
		var item = Wired<ShopItem>();
		item.item = Add<Leveling>();
		item.item.type = ShopItem.Type.MachineGun2;
		item.item.level = level;
		item.allItemsInType = group;
		item.priceLabel.text = price;
		item.priceType = priceType;
		group.items = group.items.Concat(new[] { item }).ToArray();
		Add<ShopItemBuyBtn>().item = item;
		Add<ShopItemActivateBtn>().item = item;
		return item;
	}

	/// <summary>
	/// Reads the state saved in PlayerData rather than the item's own field.
	/// </summary>
	static ShopItem.State State(ShopItem item)
	{
		return PlayerData.GetAbilityState(item.type, item.level);
	}

	static ShopItemBuyBtn BuyBtn(ShopItem item)
	{
		return Object.FindObjectsOfType<ShopItemBuyBtn>().Single(b => b.item == item);
	}

	[Fact]
	public void ShopItemsAreBoughtActivatedAndSaved()
	{
		var group = Add<ShopItemGroup>();
		var panel = Add<ShopPanelController>();
		panel.itemGroupes = new[] { group };
		// Level 1 is free and the default, level 2 costs 100 coins and level 3 costs 10 cash. Each
		// item points to the next level.
		var items = new[] { Item(group, ShopItem.Level.Level1, "0", ShopItem.PriceType.Coins),
			Item(group, ShopItem.Level.Level2, "100", ShopItem.PriceType.Coins),
			Item(group, ShopItem.Level.Level3, "10", ShopItem.PriceType.Cash) };
		foreach (var item in items) {
			item.shopPanel = panel;
		}
		items[0].isDefault = true;
		items[0].nextLevelItem = items[1];
		items[1].nextLevelItem = items[2];
		PlayerLoop.Frame();
		Assert.Equal(ShopItem.State.Active, items[0].state);
		Assert.True(Shown(items[0].activeSprite));
		Assert.False(Shown(items[1].closeSprite));
		Assert.True(Shown(items[2].closeSprite));

		// Activating an unbought item only shows its buy button, and buying it with no coins
		// leaves it Inactive.
		Click(Object.FindObjectsOfType<ShopItemActivateBtn>().Single(b => b.item == items[1]));
		Assert.True(Shown(items[1].buyBtn));
		Click(BuyBtn(items[1]));
		Assert.Equal(ShopItem.State.Inactive, State(items[1]));

		// 150 - 100 = 50. The bought level becomes Active and the old one drops to Buyed, and
		// level 3 opens.
		PlayerData.SetCoins(150);
		Click(BuyBtn(items[1]));
		Assert.Equal(50, PlayerData.GetCoins());
		Assert.Equal(new[] { ShopItem.State.Buyed, ShopItem.State.Active, ShopItem.State.Inactive }, items.Select(State));
		Assert.False(Shown(items[2].closeSprite));

		PlayerData.SetCash(10);
		Click(BuyBtn(items[2]));
		Assert.Equal(0, PlayerData.GetCash());
		Click(Object.FindObjectsOfType<ShopItemActivateBtn>().Single(b => b.item == items[0]));
		Assert.Equal(new[] { ShopItem.State.Active, ShopItem.State.Buyed, ShopItem.State.Buyed }, items.Select(State));

		// The purchases are still there after a reboot on the same prefs.
		PlayerLoop.Boot(prefs);
		Assert.Equal(ShopItem.State.Buyed, State(items[2]));
	}

	// the stones screen: a pack of maxStones, blue upgrading to red, two abilities and the selector
	StonesController stones;
	StoneItem[] kinds;
	StoneAbilityItem[] abilities;
	StoneUpgradeItem upgrade;
	Generator generator;

	/// <summary>
	/// Three stone kinds at 100 coins each, two abilities sharing one selector and generator, and a
	/// blue-to-red upgrade at 50. The final frame starts everything up.
	/// </summary>
	void StonesScreen(int maxStones)
	{
		generator = GeneratorRig();
		stones = Add<StonesController>();
		stones.maxStones = maxStones;
		kinds = new[] { StoneItem.Type.Blue, StoneItem.Type.Red, StoneItem.Type.Black }.Select(t => {
			var kind = Wired<StoneItem>();
			kind.type = t;
			kind.stonesController = stones;
			kind.priceLabel.text = "100";
			Add<StoneItemBuyBtn>().item = kind;
			return kind;
		}).ToArray();
		var selector = Wired<StoneSelector>();
		selector.stoneController = stones;
		abilities = new[] { ShopItem.Type.MachineGun1, ShopItem.Type.Heal }.Select(t => {
			var ability = Wired<StoneAbilityItem>();
			ability.type = t;
			ability.stoneSelector = selector;
			ability.generator = generator;
			return ability;
		}).ToArray();
		stones.stones = kinds;
		stones.stoneAbilityItems = abilities;
		upgrade = Wired<StoneUpgradeItem>();
		upgrade.stonesController = stones;
		upgrade.low = kinds[0];
		upgrade.high = kinds[1];
		upgrade.priceLabel.text = "50";
		Add<StoneUpgradeBtn>().item = upgrade;
		PlayerLoop.Frame();
	}

	/// <summary>
	/// One purchase attempt per click.
	/// </summary>
	static void Buy(StoneItem kind, int times)
	{
		for (int i = 0; i < times; i++) {
			Click(Object.FindObjectsOfType<StoneItemBuyBtn>().Single(b => b.item == kind));
		}
	}

	/// <summary>
	/// Opens the ability's selector, then picks the type through a new button bound to that
	/// selector.
	/// </summary>
	void Select(StoneAbilityItem ability, StoneItem.Type type)
	{
		Click(ability);
		var button = Add<StoneSelectBtn>();
		button.stoneSelector = ability.stoneSelector;
		button.type = type;
		Click(button);
	}

	[Fact]
	public void StonesAreBoughtUpgradedAndPutOnAbilities()
	{
		// 1000 - 2 × 100 - 50 = 750. Two blue stones are bought and one is upgraded, so the counts
		// are 1, 1, 0.
		PlayerData.SetCoins(1000);
		StonesScreen(3);
		Buy(kinds[0], 2);
		Click(Find<StoneUpgradeBtn>());
		Assert.Equal(750, PlayerData.GetCoins());
		Assert.Equal(new[] { 1, 1, 0 }, kinds.Select(k => PlayerData.GetStoneCount(k.type)));

		Click(abilities[0]);
		Assert.True(Shown(abilities[0].stoneSelector.panel));
		Assert.Equal("1", abilities[0].stoneSelector.redCount.text);
		// After Red is chosen the selector closes, the red stone shows, and the first parameter
		// reads 150%.
		Select(abilities[0], StoneItem.Type.Red);
		PlayerLoop.Frame();
		Assert.False(Shown(abilities[0].stoneSelector.panel));
		Assert.Equal(StoneItem.Type.Red, PlayerData.GetAbilityStone(ShopItem.Type.MachineGun1));
		Assert.True(Shown(abilities[0].redStone));
		Assert.Equal("150%", abilities[0].firstParam.text);
	}

	[Fact]
	public void StonePackLimitAndFreeCounts()
	{
		// With a pack of 3, the second black stone doesn't fit. Counts are 2, 0, 1 and 3 × 100
		// coins are spent, and blue shows its max mask without a buy button.
		PlayerData.SetCoins(1000);
		StonesScreen(3);
		Buy(kinds[0], 2);
		Buy(kinds[2], 2);
		PlayerLoop.Frame();
		Assert.Equal(new[] { 2, 0, 1 }, kinds.Select(k => k.count));
		Assert.Equal(700, PlayerData.GetCoins());
		Assert.True(kinds[0].maxMask.activeSelf);
		Assert.False(Shown(kinds[0].buyBtn));

		// Stones on abilities are no longer free, so two blue on two abilities leave 0. Red, of
		// which none is owned, is masked.
		Select(abilities[0], StoneItem.Type.Blue);
		Assert.Equal(1, stones.GetAvailableCount(StoneItem.Type.Blue));
		Select(abilities[1], StoneItem.Type.Blue);
		Assert.Equal(0, stones.GetAvailableCount(StoneItem.Type.Blue));
		Click(abilities[1]);
		Assert.Equal("1", abilities[1].stoneSelector.blueCount.text);
		Assert.Equal("1", abilities[1].stoneSelector.blackCount.text);
		Assert.True(abilities[1].stoneSelector.redMask.activeSelf);

		// The upgrade turns MachineGun1's blue stone into red, so the new red stone is already
		// taken.
		Click(Find<StoneUpgradeBtn>());
		Assert.Equal(StoneItem.Type.Red, PlayerData.GetAbilityStone(ShopItem.Type.MachineGun1));
		Assert.Equal(0, stones.GetAvailableCount(StoneItem.Type.Red));
	}

	/// <summary>
	/// Each energy purchase adds 20 for 100 coins. The light's effect gets an Animator.
	/// </summary>
	static Generator GeneratorRig()
	{
		var effect = Wired<StoneEffectController>();
		var light = Wired<StoneLight>();
		light.lightEffect.AddComponent<Animator>();
		effect.lights = new[] { light };
		var generator = Wired<Generator>();
		generator.stoneEffect = effect;
		generator.addEnergy.text = "20";
		generator.priceLabel.text = "100";
		return generator;
	}

	[Fact]
	public void GeneratorEnergyIsBoughtAndClimbsWhileTheStoneGlows()
	{
		// The first buy leaves 250 coins and saves 120 energy while the label still shows 100.
		// After 1.5 s it reads between 105 and 115, with the glow ping-ponging and the energy
		// effect playing. By 3.5 s it rests at 120 with the effects stopped.
		PlayerData.SetCoins(350);
		var generator = GeneratorRig();
		var button = Add<GeneratorBtn>();
		button.generator = generator;
		PlayerLoop.Frame();
		Assert.Equal("100", generator.curentEnergy.text);

		Click(button);
		Assert.Equal(250, PlayerData.GetCoins());
		Assert.Equal(120, PlayerData.GetGeneratorEnergy());
		Run(1.5f);
		var effect = generator.stoneEffect;
		Assert.InRange(int.Parse(generator.curentEnergy.text), 105, 115);
		Assert.Equal(UITweener.Style.PingPong, effect.glowTween.style);
		Assert.True(effect.energy.isPlaying);
		Assert.NotEmpty(Object.FindObjectsOfType<Animator>());

		Run(2);
		Assert.Equal("120", generator.curentEnergy.text);
		Assert.Equal(UITweener.Style.Once, effect.glowTween.style);
		Assert.False(effect.energy.isPlaying);
		Assert.False(effect.lights[0].isActive);

		// Two more buys cost 200 coins, leaving 50, but energy ends at 150, not 160.
		Click(button);
		Click(button);
		Assert.Equal(150, PlayerData.GetGeneratorEnergy());
		Assert.Equal(50, PlayerData.GetCoins());
	}

	[Fact]
	public void BankShowsTheStoreAndPaysOnlyWhatWasPaid()
	{
		// The catalogue entry fills the item's price and bounty labels. Until its id is in paid, a
		// click gives no coins and the bank stays open.
		GoogleIAB.catalogue["coins_100"] = new GoogleSkuInfo { productId = "coins_100", price = "$0.99", description = "100" };
		var box = Add<DragBoxController>();
		box.gameObject.AddComponent<Collider>();
		var bank = Add<BankController>(false);
		bank.dragBoxes = new[] { box };
		var item = Wired<BankItem>();
		item.bank = bank;
		item.androidItemId = "coins_100";
		bank.bankItems = new[] { item };
		Add<BankItemBtn>().item = item;
		Add<BankBtn>().bank = bank;
		Add<BankBackBtn>().bank = bank;

		// Opening the bank disables the drag box collider. A paid purchase and the back button
		// each close the bank and enable the collider again.
		Click(Find<BankBtn>());
		Assert.True(Shown(bank));
		Assert.False(box.collider.enabled);
		Assert.Equal("$0.99", item.price.text);
		Assert.Equal("100", item.bounty.text);
		Assert.False(Shown(item.inactiveMask));

		Click(Find<BankItemBtn>());
		Assert.Equal(0, PlayerData.GetCoins());
		Assert.True(Shown(bank));

		GoogleIAB.paid.Add("coins_100");
		Click(Find<BankItemBtn>());
		Assert.Equal(100, PlayerData.GetCoins());
		Assert.False(Shown(bank));
		Assert.True(box.collider.enabled);

		Click(Find<BankBtn>());
		Click(Find<BankBackBtn>());
		Assert.False(Shown(bank));
		Assert.True(box.collider.enabled);
	}
}
